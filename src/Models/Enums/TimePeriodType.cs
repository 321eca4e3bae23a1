/*
 * Tells periods split by days apart from periods split by months.
 */
namespace SelroTro.TabelaObrotow.Models.Enums
{
    internal enum TimePeriodType
    {
        Days,
        Months
    }
}
