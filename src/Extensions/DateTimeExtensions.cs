/*
 * Extension methods that give the last day of a value's year or month at midnight, by going to the
 * first day of the next period and stepping back one day.
 */
using System;

namespace SelroTro.TabelaObrotow.Extensions
{
    public static class DateTimeExtensions
    {
        public static DateTime GetLastDayOfYear(this DateTime value)
        {
            DateTime result = new DateTime(value.Year, 1, 1);
            result = result.AddYears(1);
            return result.AddDays(-1);
        }

        public static DateTime GetLastDayOfMonth(this DateTime value)
        {
            DateTime result = new DateTime(value.Year, value.Month, 1);
            // In February of a leap year, the first of March minus one day is the 29th, so no
            // leap-year rule is needed.
            result = result.AddMonths(1);
            return result.AddDays(-1);
        }
    }
}
