/*
 * Holds a contractor's id, supervisor and abbreviation, as parsed from repository rows.
 */
namespace SelroTro.TabelaObrotow.Models.Contractor
{
    internal class ContractorInfo
    {
        public int Id { get; set; }
        public string Supervisor { get; set; }
        public string Abbreviation { get; set; }
    }
}
