/*
 * Reads net and gross worth from four ZWObroty queries, either summed over the whole scope or
 * narrowed to one contractor and prefix. Each method forwards the date range, branch, depot,
 * manager and optional supervisor to a single query and maps element 0 of the returned decimal
 * array to NetWorth and element 1 to GrossWorth. An array with fewer than two elements throws
 * IndexOutOfRangeException.
 */
using SelroTro.Ogolne;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.Zwrotnica;

namespace SelroTro.TabelaObrotow.Repositories
{
    internal class WorthInfoRepository : IWorthInfoRepository
    {
        private readonly ZWObroty _dataContext;

        public WorthInfoRepository()
        {
            _dataContext = new ZWObroty();
        }

        /// <summary>
        /// The summed query takes no contractor or prefix, and is passed two 'W' character
        /// arguments, while GetWorthInfoForRegenerations passes one.
        /// </summary>
        public WorthInfo GetWorthInfoSumForRegenerations(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId)
        {
            decimal[] result = _dataContext.ZwrocWartPrzerobienSuma(
                basicParams.FromDate,
                basicParams.ToDate,
                basicParams.BranchId,
                basicParams.DepotId,
                managerId,
                supervisorId,
                'W',
                'W');

            return new WorthInfo
            {
                NetWorth = result[0],
                GrossWorth = result[1]
            };
        }

        /// <summary>
        /// Same mapping as the summed variant, but contractorId and prefix narrow the query and go
        /// first in its argument list.
        /// </summary>
        public WorthInfo GetWorthInfoForRegenerations(
            TurnoversBasicParams basicParams,
            int contractorId,
            string prefix,
            int managerId,
            int? supervisorId)
        {
            decimal[] result = _dataContext.ZwrocWartPrzerobien(
                contractorId,
                prefix,
                basicParams.FromDate,
                basicParams.ToDate,
                basicParams.BranchId,
                basicParams.DepotId,
                managerId,
                supervisorId,
                'W');

            return new WorthInfo
            {
                NetWorth = result[0],
                GrossWorth = result[1]
            };
        }

        /// <summary>
        /// Unlike the regeneration queries, this one takes no character argument.
        /// </summary>
        public WorthInfo GetWorthInfoForService(
            TurnoversBasicParams basicParams,
            int contractorId,
            string prefix,
            int managerId,
            int? supervisorId)
        {
            decimal[] result = _dataContext.ZwrocWartSerwis(
                contractorId,
                prefix,
                basicParams.FromDate,
                basicParams.ToDate,
                basicParams.BranchId,
                basicParams.DepotId,
                managerId,
                supervisorId);

            return new WorthInfo
            {
                NetWorth = result[0],
                GrossWorth = result[1]
            };
        }

        /// <summary>
        /// Summed counterpart of GetWorthInfoForService, taking only the scope filters.
        /// </summary>
        public WorthInfo GetWorthInfoSumForService(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId)
        {
            decimal[] result = _dataContext.ZwrocWartSerwisSuma(
                basicParams.FromDate,
                basicParams.ToDate,
                basicParams.BranchId,
                basicParams.DepotId,
                managerId,
                supervisorId);

            return new WorthInfo
            {
                NetWorth = result[0],
                GrossWorth = result[1]
            };
        }
    }
}
