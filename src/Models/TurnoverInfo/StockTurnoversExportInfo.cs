/*
 * One export row per prefix, with its quantity and its nested margin and worth.
 */
namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class StockTurnoversExportInfo
    {
        public string Prefix { get; set; }
        public decimal Quantity { get; set; }
        public TurnoverBasis BasicInfo { get; set; } = new TurnoverBasis();
    }
}
