/*
 * Describes one indexed period by its start and end dates; the internal constructor sets all three
 * properties, and they stay settable afterwards.
 */
using System;

namespace SelroTro.TabelaObrotow.Models
{
    internal class TimePeriod
    {
        public int Index { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }

        internal TimePeriod(int index, DateTime fromDate, DateTime toDate)
        {
            Index = index;
            FromDate = fromDate;
            ToDate = toDate;
        }
    }
}
