/*
 * Declares the turnover queries behind the details, calendar, graph and contractor lists. Most
 * take TurnoversBasicParams for the date range, branch and depot, plus a manager id, an optional
 * supervisor id and a flag that asks the implementation to fold service margin into the returned
 * margins. The two contractor lookups and the depot query take their own, smaller sets of inputs
 * and never adjust margins.
 */
using SelroTro.Ogolne;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using System;

namespace SelroTro.TabelaObrotow.Repositories.Abstraction
{
    internal interface ITurnoversRepository
    {
        TurnoversDetailsByContractorInfo[] GetContractorTurnovers(
            TurnoversBasicParams basicParams,
            int[] contractorsIds,
            string[] prefixes,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin);

        /// <summary>
        /// Returns one totals object for the whole range rather than an array of rows.
        /// </summary>
        TurnoversCalendarInfo GetTurnoverForCalendar(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin);

        TurnoversGraphInfo[] GetTurnoversForGraph(
            TurnoversBasicParams basicParams,
            int contractorId,
            string prefix,
            int level,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin);

        TurnoversDetailsByPrefixInfo[] GetStockTurnoversSums(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId,
            string[] prefixes,
            bool shouldIncludeServiceMargin);

        TurnoversDetailsByContractorExtendedInfo[] GetContractorExtendedTurnovers(
            TurnoversBasicParams basicParams,
            int[] contractorsIds,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin);

        /// <summary>
        /// Unlike GetContractorsInfos, this lookup is bounded by an explicit date range.
        /// </summary>
        ContractorInfo[] GetContractorsInfosForTurnover(
            TurnoversGrouping grouping,
            DateTime fromDate,
            DateTime toDate,
            int? supervisorId);

        ContractorInfo[] GetContractorsInfos(TurnoversGrouping grouping, int? supervisorId);

        /// <summary>
        /// Reads depot figures for a single date rather than a range.
        /// </summary>
        DepotTurnoversInfo GetDepotNetWorth(DateTime date, int branchId, int depotId);
    }
}
