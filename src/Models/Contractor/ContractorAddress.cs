/*
 * Holds a contractor's country type and city as settable strings.
 */
namespace SelroTro.TabelaObrotow.Models.Contractor
{
    internal class ContractorAddress
    {
        public string CountryType { get; set; }
        public string City { get; set; }
    }
}
