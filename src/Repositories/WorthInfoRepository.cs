using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.Zwrotnica;

namespace SelroTro.TabelaObrotow.Repositories
{
    /// <summary>
    /// Maps the first two elements of each service or regeneration query result to net and gross
    /// worth.
    /// </summary>
    internal class WorthInfoRepository : IWorthInfoRepository
    {
        private readonly ZWObroty _dataContext;

        public WorthInfoRepository()
        {
            _dataContext = new ZWObroty();
        }

        /// <summary>
        /// Query arguments come partly from basicParams and partly from separate parameters, so
        /// managerId and supervisorId must be given even when basicParams holds other filters.
        /// </summary>
        public WorthInfo GetWorthInfoForService(TurnoversBasicParams basicParams, int contractorId, string prefix, int managerId, int? supervisorId)
        {
            var worthInfo = _dataContext
                .ZwrocObrotyUslugiSzczegoly(basicParams.FromDate, basicParams.ToDate, contractorId, prefix, basicParams.BranchId, basicParams.DepotId, managerId, supervisorId);
            // Element 0 is taken as net and element 1 as gross; a result with fewer than two
            // elements throws.
            return new WorthInfo { NetWorth = worthInfo[0], GrossWorth = worthInfo[1] };
        }

        /// <summary>
        /// Same net and gross mapping for the summed service query, without contractor or prefix.
        /// </summary>
        public WorthInfo GetWorthInfoSumForService(TurnoversBasicParams basicParams, int managerId, int? supervisorId)
        {
            var worthInfo = _dataContext
               .ZwrocObrotyUslugiSuma(basicParams.FromDate, basicParams.ToDate, basicParams.BranchId, basicParams.DepotId, managerId, supervisorId);
            return new WorthInfo { NetWorth = worthInfo[0], GrossWorth = worthInfo[1] };
        }

        /// <summary>
        /// Summed regeneration query, mapped the same way as the service queries.
        /// </summary>
        public WorthInfo GetWorthInfoSumForRegenerations(TurnoversBasicParams basicParams, int managerId, int? supervisorId)
        {
            var worthInfo = _dataContext
               .ZwrocObrotyRegeneracjeSuma(basicParams.FromDate, basicParams.ToDate, basicParams.BranchId, basicParams.DepotId, managerId, supervisorId);
            return new WorthInfo { NetWorth = worthInfo[0], GrossWorth = worthInfo[1] };
        }

        public WorthInfo GetWorthInfoForRegenerations(TurnoversBasicParams basicParams, int contractorId, string prefix, int managerId, int? supervisorId)
        {
            var worthInfo = _dataContext
                .ZwrocObrotyRegeneracjeSzczegoly(basicParams.FromDate, basicParams.ToDate, contractorId, prefix, basicParams.BranchId, basicParams.DepotId, managerId, supervisorId);
            return new WorthInfo { NetWorth = worthInfo[0], GrossWorth = worthInfo[1] };
        }
    }
}
