/*
 * Adds a service margin read from ZWObroty to a given margin, either for one contractor and prefix
 * or summed over the scope. Only the first element of each returned array is used.
 */
using SelroTro.TabelaObrotow.Services.Abstraction;
using SelroTro.TabelaObrotow.Services.Parameters;
using SelroTro.Zwrotnica;

namespace SelroTro.TabelaObrotow.Services
{
    internal class MarginAdjuster : IMarginAdjuster
    {
        private readonly ZWObroty _dataContext;

        public MarginAdjuster()
        {
            _dataContext = new ZWObroty();
        }

        /// <summary>
        /// The result is marginToAdjust plus element 0 of the query result; for example, a margin
        /// of 30 and a first element of 5 give 35.
        /// </summary>
        public decimal IncludeServiceMargin(MarginAdjusterParams @params, decimal marginToAdjust)
        {
            var serviceMargin = _dataContext
                .ZwrocObrotyUslugiSzczegoly(@params.FromDate, @params.ToDate, @params.ContractorId, @params.Prefix, @params.BranchId, @params.DepotId, @params.ManagerId, @params.SupervisorId);
            return marginToAdjust + serviceMargin[0];
        }

        /// <summary>
        /// Uses the summed query, which has no contractor or prefix filter.
        /// </summary>
        public decimal IncludeServiceMarginSum(MarginSumAdjusterParams @params, decimal marginToAdjust)
        {
            var serviceMargin = _dataContext
               .ZwrocObrotyUslugiSuma(@params.FromDate, @params.ToDate, @params.BranchId, @params.DepotId, @params.ManagerId, @params.SupervisorId);
            return marginToAdjust + serviceMargin[0];
        }
    }
}
