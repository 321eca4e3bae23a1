/*
 * Turnovers calendar columns numbered from 1: sales figures first, then depot figures.
 */
namespace SelroTro.TabelaObrotow.Models.Enums
{
    internal enum TurnoversCalendarColumns
    {
        Net = 1,
        Gross,
        Margin,
        MarginPercent,
        Quantity,
        DepotNet,
        DepotQuantity,
        DepotNetPz,
        DepotDifference
    }
}
