/*
 * Groups a contractor's names, VAT number and company name with an address and delivery info, both
 * created up front so nested fields can be set directly.
 */
namespace SelroTro.TabelaObrotow.Models.Contractor
{
    internal class ContractorProfile
    {
        public string Abbreviation { get; set; }
        public string FullName { get; set; }
        public string VatNumber { get; set; }
        public string CompanyName { get; set; }
        public ContractorAddress Address { get; set; } = new ContractorAddress();
        public DeliveryInfo DeliveryInfo { get; set; } = new DeliveryInfo();
    }
}
