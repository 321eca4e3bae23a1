/*
 * Holds a depot's net worth, PZ net worth and quantity, as filled by GetDepotNetWorth.
 */
namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class DepotTurnoversInfo
    {
        public decimal NetWorth { get; set; }
        public decimal PzNetWorth { get; set; }
        public decimal Quantity { get; set; }
    }
}
