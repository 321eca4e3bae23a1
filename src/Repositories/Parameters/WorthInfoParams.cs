/*
 * An immutable set of worth query inputs: a date range, branch, depot and a reset province id. As
 * a readonly struct, its get-only properties can be set only through the constructor, which
 * requires all five values.
 */
using System;

namespace SelroTro.TabelaObrotow.Repositories.Parameters
{
    internal readonly struct WorthInfoParams
    {
        public DateTime FromDate { get; }
        public DateTime ToDate { get; }
        public int BranchId { get; }
        public int DepotId { get; }
        public int ResetProvinceId { get; }

        public WorthInfoParams(
            DateTime fromDate,
            DateTime toDate,
            int branchId,
            int depotId,
            int resetProvinceId)
        {
            FromDate = fromDate;
            ToDate = toDate;
            BranchId = branchId;
            DepotId = depotId;
            ResetProvinceId = resetProvinceId;
        }
    }
}
