/*
 * Net and gross worth as decimals, both zero by default.
 */
namespace SelroTro.TabelaObrotow.Models
{
    internal class WorthInfo
    {
        public decimal NetWorth { get; set; }
        public decimal GrossWorth { get; set; }
    }
}
