/*
 * An immutable value that bundles the date range, branch and depot shared by most turnover
 * queries; as a readonly struct, its get-only properties are set only by the constructor.
 */
using System;

namespace SelroTro.TabelaObrotow.Repositories.Parameters
{
    internal readonly struct TurnoversBasicParams
    {
        public DateTime FromDate { get; }
        public DateTime ToDate { get; }
        public int BranchId { get; }
        public int DepotId { get; }

        public TurnoversBasicParams(DateTime fromDate, DateTime toDate, int branchId, int depotId)
        {
            FromDate = fromDate;
            ToDate = toDate;
            BranchId = branchId;
            DepotId = depotId;
        }
    }
}
