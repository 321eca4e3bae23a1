/*
 * One contractor's summed turnover with two potential figures, parsed from fields 5 and 6 of a
 * repository row.
 */
namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class TurnoversDetailsByContractorExtendedInfo
    {
        public int ContractorId { get; set; }
        public decimal Quantity { get; set; }
        public decimal PotentialMp { get; set; }
        public decimal PotentialTotal { get; set; }
        public TurnoverBasis BasicInfo { get; set; } = new TurnoverBasis();
    }
}
