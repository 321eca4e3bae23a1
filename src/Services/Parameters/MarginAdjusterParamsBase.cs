/*
 * Holds the date range, branch, depot, manager and optional supervisor filters shared by the
 * margin-adjuster parameter types.
 */
using System;

namespace SelroTro.TabelaObrotow.Services.Parameters
{
    abstract class MarginAdjusterParamsBase
    {
        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public int BranchId { get; set; }

        public int DepotId { get; set; }

        public int ManagerId { get; set; }

        /// <summary>
        /// Passed to the queries as is, null included.
        /// </summary>
        public int? SupervisorId { get; set; }
    }
}
