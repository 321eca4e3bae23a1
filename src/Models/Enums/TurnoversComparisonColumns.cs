/*
 * Comparison table columns numbered from 1, ending with the supervisor column.
 */
namespace SelroTro.TabelaObrotow.Models.Enums
{
    internal enum TurnoversComparisonColumns
    {
        Net = 1,
        Gross,
        Margin,
        MarginPercent,
        Quantity,
        Supervisor
    }
}
