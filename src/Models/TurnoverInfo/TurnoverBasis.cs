/*
 * Margin plus net and gross worth, nested as BasicInfo in the turnover models.
 */
namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class TurnoverBasis
    {
        public decimal Margin { get; set; }
        public WorthInfo WorthInfo { get; set; } = new WorthInfo();
    }
}
