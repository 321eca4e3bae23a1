/*
 * Calendar totals, with quantity, margin and worth; all are zero when the query returns no data.
 */
namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class TurnoversCalendarInfo
    {
        public decimal Quantity { get; set; }
        public TurnoverBasis BasicInfo { get; set; } = new TurnoverBasis();
    }
}
