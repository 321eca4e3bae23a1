/*
 * Levels of a calendar view, from overall down to days, numbered from 1.
 */
namespace SelroTro.TabelaObrotow.Models.Enums
{
    internal enum CalendarHierarchy
    {
        Overall = 1,
        Years,
        Months,
        Days
    }
}
