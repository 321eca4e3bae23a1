/*
 * Turnover sums for one prefix; the quantity is taken from the row's last field.
 */
namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class TurnoversDetailsByPrefixInfo
    {
        public string Prefix { get; set; }
        public decimal Quantity { get; set; }
        public TurnoverBasis BasicInfo { get; set; } = new TurnoverBasis();
    }
}
