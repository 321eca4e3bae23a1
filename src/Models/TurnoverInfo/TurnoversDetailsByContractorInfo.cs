/*
 * A turnover row keyed by contractor id and prefix, both split from the first field of a
 * repository row.
 */
namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class TurnoversDetailsByContractorInfo
    {
        public int ContractorId { get; set; }
        public string Prefix { get; set; }
        public decimal Quantity { get; set; }
        public TurnoverBasis BasicInfo { get; set; } = new TurnoverBasis();
    }
}
