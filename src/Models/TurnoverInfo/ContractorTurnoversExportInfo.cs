/*
 * One contractor row for export, holding quantity, margin and worth, and the contractor's profile,
 * with all nested objects created up front.
 */
using SelroTro.TabelaObrotow.Models.Contractor;

namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class ContractorTurnoversExportInfo
    {
        public decimal Quantity { get; set; }
        public TurnoverBasis BasicInfo { get; set; } = new TurnoverBasis();

        public ContractorProfile ContractorProfile { get; set; } = new ContractorProfile();
    }
}
