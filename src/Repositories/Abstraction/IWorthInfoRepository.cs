/*
 * Declares worth lookups for regenerations and for service. Each comes in two forms: a sum over
 * the whole scope set by dates, branch, depot, manager and supervisor, and a value narrowed to one
 * contractor and prefix.
 */
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Repositories.Parameters;

namespace SelroTro.TabelaObrotow.Repositories.Abstraction
{
    internal interface IWorthInfoRepository
    {
        WorthInfo GetWorthInfoSumForRegenerations(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId);

        WorthInfo GetWorthInfoForRegenerations(
            TurnoversBasicParams basicParams,
            int contractorId,
            string prefix,
            int managerId,
            int? supervisorId);

        WorthInfo GetWorthInfoForService(
            TurnoversBasicParams basicParams,
            int contractorId,
            string prefix,
            int managerId,
            int? supervisorId);

        WorthInfo GetWorthInfoSumForService(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId);
    }
}
