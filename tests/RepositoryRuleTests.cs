/*
 * Checks the turnover, worth and export repositories, the percentage calculator and the date
 * extensions against the fixed figures that TestData loads. Each test opens its own TestData and
 * then queries one repository with a period built by the helpers below. The expected values follow
 * from the fixture's rows. For example, the per-prefix and per-contractor sums add up across
 * queries, and every gross figure is 1.23 times its net. The boolean flag passed last to most
 * calls decides whether service margins are added, so most tests run each query twice: once
 * without that flag and once with it.
 */
using System;
using System.Globalization;
using System.Linq;
using SelroTro.Ogolne;
using SelroTro.TabelaObrotow.Extensions;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Repositories;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.TabelaObrotow.Services;
using SelroTro.TabelaObrotow.Utils;
using Xunit;

namespace SelroTro.TabelaObrotow.Tests
{
    /// <summary>
    /// The rules the repositories, the service margin and the calculators rest on, on the
    /// fixture's data (see TestData). The repositories are built as FmObroty's constructor
    /// builds them.
    /// </summary>
    public class RepositoryRuleTests
    {
        /// <summary>
        /// Builds a new repository per call, so no state carries over between tests apart from what
        /// the fixture holds.
        /// </summary>
        private static TurnoversRepository Turnovers() => new TurnoversRepository(new MarginAdjuster());

        /// <summary>
        /// Branch and depot default to 0, which the tests use for queries that are not limited to a
        /// branch or depot.
        /// </summary>
        private static TurnoversBasicParams Period(string from, string to, int branch = 0, int depot = 0)
        {
            return new TurnoversBasicParams(Day(from), Day(to), branch, depot);
        }

        /// <summary>
        /// An exact, culture-invariant format makes the dates parse the same way on any machine
        /// culture.
        /// </summary>
        private static DateTime Day(string text) => DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);

        /// <summary>
        /// Net and gross are read from the nested WorthInfo, while margin is read from the basis
        /// itself, so one call checks both levels.
        /// </summary>
        private static void AssertFigures(TurnoverBasis basis, decimal net, decimal gross, decimal margin)
        {
            Assert.Equal(net, basis.WorthInfo.NetWorth);
            Assert.Equal(gross, basis.WorthInfo.GrossWorth);
            Assert.Equal(margin, basis.Margin);
        }

        [Fact]
        public void CalendarTotalReadsNetGrossMarginQuantityAndAddsServiceSumOnlyWhenAskedAndNeverToEmptyPeriod()
        {
            // TestData is disposed when the test method ends.
            using var data = new TestData();
            TurnoversRepository repository = Turnovers();
            TurnoversBasicParams january = Period("2026-01-01", "2026-01-31", branch: 1);

            // The last argument set to false leaves out service margins. With it, the January
            // figures for branch 1 are 350 net, 430.5 gross (350 × 1.23) and 80 margin.
            TurnoversCalendarInfo plain = repository.GetTurnoverForCalendar(january, 0, null, false);
            AssertFigures(plain.BasicInfo, 350m, 430.5m, 80m);
            Assert.Equal(5m, plain.Quantity);

            // The service of 5 January (branch 1) adds 40.
            Assert.Equal(120m, repository.GetTurnoverForCalendar(january, 0, null, true).BasicInfo.Margin);

            // 10 February, branch 1, depot 1, manager 2: no sales (OLE is manager 1's) but a FIL
            // service of 20; an empty period stays all zero.
            TurnoversCalendarInfo empty = repository.GetTurnoverForCalendar(Period("2026-02-10", "2026-02-10", 1, 1), 2, null, true);
            // This shows that the service flag is not enough to create figures: with no sales
            // rows, net, gross and margin all stay zero.
            AssertFigures(empty.BasicInfo, 0m, 0m, 0m);
            Assert.Equal(0m, empty.Quantity);
        }

        [Fact]
        public void ContractorTurnoversByPrefixSplitTheKeyAndAddTheServiceOfTheirContractorAndPrefix()
        {
            using var data = new TestData();
            TurnoversRepository repository = Turnovers();
            TurnoversBasicParams period = Period("2026-01-01", "2026-03-31", branch: 1);
            int[] contractors = { 1, 2 };
            string[] prefixes = { "AKU", "FIL", "ZAR" };

            // Each row is keyed by contractor and prefix, and only pairs with sales come back.
            // Contractor 1 has no FIL or ZAR rows, and contractor 2 has no AKU rows.
            TurnoversDetailsByContractorInfo[] plain = repository.GetContractorTurnovers(period, contractors, prefixes, 0, null, false);
            Assert.Equal(new[] { "1_AKU", "2_FIL", "2_ZAR" }, plain.Select(x => x.ContractorId + "_" + x.Prefix).OrderBy(x => x));
            TurnoversDetailsByContractorInfo aku = plain.Single(x => x.Prefix == "AKU");
            AssertFigures(aku.BasicInfo, 300m, 369m, 70m);
            Assert.Equal(3m, aku.Quantity);
            TurnoversDetailsByContractorInfo zar = plain.Single(x => x.Prefix == "ZAR");
            // ZAR's gross of 12.3 is 10 × 1.23.
            AssertFigures(zar.BasicInfo, 10m, 12.3m, 1m);
            Assert.Equal(5m, zar.Quantity);

            // With services, AKU goes from 70 to 110 (+40). FIL reaches 30 because contractor 2's
            // FIL margin of 10 gets a service of 20. ZAR stays at 1 because no ZAR service exists.
            TurnoversDetailsByContractorInfo[] adjusted = repository.GetContractorTurnovers(period, contractors, prefixes, 0, null, true);
            Assert.Equal(110m, adjusted.Single(x => x.Prefix == "AKU").BasicInfo.Margin);
            Assert.Equal(30m, adjusted.Single(x => x.Prefix == "FIL").BasicInfo.Margin);
            Assert.Equal(1m, adjusted.Single(x => x.Prefix == "ZAR").BasicInfo.Margin);
        }

        [Fact]
        public void PrefixSumsTakeQuantityFromTheLastFieldAndAddTheServiceOfTheirPrefix()
        {
            using var data = new TestData();
            TurnoversRepository repository = Turnovers();
            TurnoversBasicParams period = Period("2026-01-01", "2026-03-31");

            // An empty prefix array with the flag off returns every prefix that has sales, ordered
            // alphabetically.
            TurnoversDetailsByPrefixInfo[] plain = repository.GetStockTurnoversSums(period, 0, null, new string[0], false);
            Assert.Equal(new[] { "AKU", "FIL", "OLE", "OPO", "ZAR" }, plain.Select(x => x.Prefix));
            TurnoversDetailsByPrefixInfo opo = plain.Single(x => x.Prefix == "OPO");
            // The OPO quantity of 4 is asserted separately, because the quantity comes from a
            // different field than the worth figures.
            AssertFigures(opo.BasicInfo, 400m, 492m, 80m);
            Assert.Equal(4m, opo.Quantity);

            // Only the listed prefixes come back, in the given order. OPO's margin of 80 gains its
            // 15 service to reach 95. OLE has no service, so it stays at 6.
            TurnoversDetailsByPrefixInfo[] adjusted = repository.GetStockTurnoversSums(period, 0, null, new[] { "AKU", "OLE", "OPO" }, true);
            Assert.Equal(new[] { 110m, 6m, 95m }, adjusted.Select(x => x.BasicInfo.Margin));
        }

        [Fact]
        public void ContractorSumsReadPotentialsFromTheirOwnFieldsInBothQueriesAndAddTheContractorsService()
        {
            using var data = new TestData();
            TurnoversRepository repository = Turnovers();
            TurnoversBasicParams period = Period("2026-01-01", "2026-03-31");
            int[] contractors = { 1, 2, 3 };

            // Manager 0: the per-contractor sums.
            TurnoversDetailsByContractorExtendedInfo[] all = repository.GetContractorExtendedTurnovers(period, contractors, 0, null, false);
            // Rows come back in the same order as the contractor ids passed in.
            Assert.Equal(contractors, all.Select(x => x.ContractorId));
            AssertFigures(all[0].BasicInfo, 300m, 369m, 70m);
            Assert.Equal(3m, all[0].Quantity);
            Assert.Equal(1000m, all[0].PotentialMp);
            Assert.Equal(12000m, all[0].PotentialTotal);
            // Contractor 2 combines FIL (50 net, 2 pieces, margin 10) and ZAR (10 net, 5 pieces,
            // margin 1). That gives 60 net, 7 quantity and 11 margin, with 73.8 gross = 61.5 +
            // 12.3.
            AssertFigures(all[1].BasicInfo, 60m, 73.8m, 11m);
            Assert.Equal(7m, all[1].Quantity);

            // Manager 1 (AKU, OLE): the contractor-and-prefix query, same layout; only K001 sold on them.
            TurnoversDetailsByContractorExtendedInfo managed = repository.GetContractorExtendedTurnovers(period, contractors, 1, null, false).Single();
            // Contractors with no sales on manager 1's prefixes drop out, so Single holds.
            Assert.Equal(1, managed.ContractorId);
            AssertFigures(managed.BasicInfo, 300m, 369m, 70m);
            // The potentials match the manager-0 row, so the second query must read them from the
            // same fields.
            Assert.Equal(1000m, managed.PotentialMp);
            Assert.Equal(12000m, managed.PotentialTotal);

            // Services: K001 AKU 40 (manager 1), K002 FIL 20, K003 OPO 15 (manager 2).
            Assert.Equal(new[] { 110m, 31m, 95m },
                repository.GetContractorExtendedTurnovers(period, contractors, 0, null, true).Select(x => x.BasicInfo.Margin));
            // For manager 2, contractor 1 drops out. Contractor 2 becomes 11 + 20 = 31, and
            // contractor 3 becomes 80 + 15 = 95.
            Assert.Equal(new[] { 31m, 95m },
                repository.GetContractorExtendedTurnovers(period, contractors, 2, null, true).Select(x => x.BasicInfo.Margin));
        }

        [Fact]
        public void ContractorListsReadAbbreviationIdAndSupervisorAndTheTurnoverListKeepsOnlyContractorsWithSales()
        {
            using var data = new TestData();
            TurnoversRepository repository = Turnovers();

            // Only contractors with sales between 1 and 31 January are listed, so K003 is absent.
            ContractorInfo[] withSales = repository.GetContractorsInfosForTurnover(TurnoversGrouping.Contractors, Day("2026-01-01"), Day("2026-01-31"), null);
            Assert.Equal(new[] { "K001|1|Adam Admin", "K002|2|Bogdan Bezpraw" },
                withSales.Select(x => x.Abbreviation + "|" + x.Id + "|" + x.Supervisor));

            ContractorInfo[] all = repository.GetContractorsInfos(TurnoversGrouping.Contractors, null);
            // Without a date range, every fixture contractor is listed, whether or not it has
            // sales.
            Assert.Equal(TestData.ContractorCount, all.Length);
            ContractorInfo third = all.Single(x => x.Id == 3);
            Assert.Equal("K003", third.Abbreviation);
            // A contractor without a supervisor gets an empty string rather than null.
            Assert.Equal(string.Empty, third.Supervisor);

            // Supervisor 1 supervises the contractors whose id gives 1 modulo 3.
            Assert.All(repository.GetContractorsInfos(TurnoversGrouping.Contractors, 1), x => Assert.Equal(1, x.Id % 3));
        }

        [Fact]
        public void DepotWorthReadsNetQuantityAndPzNetOfEachDepotsLatestStock()
        {
            using var data = new TestData();

            // Each depot contributes its latest stock on or before the given date. Depot 1's
            // January stock counts even though the date is in mid-February.
            DepotTurnoversInfo depot = Turnovers().GetDepotNetWorth(Day("2026-02-15"), 1, 0);

            // Depot 1 as of 31 January (1200/110/1000) and depot 2 as of 31 December (500/50/500).
            Assert.Equal(1700m, depot.NetWorth);
            // 110 + 50 pieces.
            Assert.Equal(160m, depot.Quantity);
            // 1000 + 500.
            Assert.Equal(1500m, depot.PzNetWorth);
        }

        [Fact]
        public void GraphPointsReadDateAndFiguresPerChildOfTheCalendarLevel()
        {
            using var data = new TestData();
            TurnoversRepository repository = Turnovers();
            TurnoversBasicParams year = Period("2026-01-01", "2026-12-31");

            // Although the period covers the whole year, the result has only three points. Months
            // without rows give no point, and each point's date is the first day of its month.
            TurnoversGraphInfo[] months = repository.GetTurnoversForGraph(year, -1, string.Empty, 2, 0, null, false);
            Assert.Equal(new[] { Day("2026-01-01"), Day("2026-02-01"), Day("2026-03-01") }, months.Select(x => x.TurnoverDate));
            // February: 430 net, 528.9 gross (430 × 1.23), 86 margin.
            AssertFigures(months[1].BasicInfo, 430m, 528.9m, 86m);
        }

        [Fact]
        public void WorthOfRegenerationsAndServicesReadsNetThenGrossFromItsOwnQuery()
        {
            using var data = new TestData();
            WorthInfoRepository repository = new WorthInfoRepository();
            TurnoversBasicParams period = Period("2026-01-01", "2026-03-31");

            // Repair figures are summed over all contractors and prefixes for the quarter.
            WorthInfo regenerations = repository.GetWorthInfoSumForRegenerations(period, 0, null);
            Assert.Equal(new[] { 30m, 36.9m }, new[] { regenerations.NetWorth, regenerations.GrossWorth });
            // Narrowing to contractor 2 and prefix ZAR leaves 5 net and 6.15 gross.
            WorthInfo regeneration = repository.GetWorthInfoForRegenerations(period, 2, "ZAR", 0, null);
            Assert.Equal(new[] { 5m, 6.15m }, new[] { regeneration.NetWorth, regeneration.GrossWorth });

            // Branch 1's service net of 60 equals the 40 and 20 that its two services add to
            // margin elsewhere.
            WorthInfo services = repository.GetWorthInfoSumForService(Period("2026-01-01", "2026-03-31", branch: 1), 0, null);
            Assert.Equal(new[] { 60m, 73.8m }, new[] { services.NetWorth, services.GrossWorth });
            // Contractor 3's OPO service gives 15 net, the same amount that raises OPO's margin
            // from 80 to 95.
            WorthInfo service = repository.GetWorthInfoForService(period, 3, "OPO", 0, null);
            Assert.Equal(new[] { 15m, 18.45m }, new[] { service.NetWorth, service.GrossWorth });
        }

        [Fact]
        public void ExportRowsReadEveryProfileFieldAndPrefixRowsAddTheirOwnServiceMargin()
        {
            using var data = new TestData();
            TurnoversExportRepository repository = new TurnoversExportRepository(new MarginAdjuster());
            TurnoversBasicParams period = Period("2026-01-01", "2026-03-31");

            // There is one export row per contractor with sales, ordered by abbreviation.
            ContractorTurnoversExportInfo[] contractors = repository.GetContractorTurnoversForExport(period, 0, null);
            Assert.Equal(new[] { "K001", "K002", "K003" }, contractors.Select(x => x.ContractorProfile.Abbreviation));
            ContractorTurnoversExportInfo first = contractors[0];
            Assert.Equal(300m, first.BasicInfo.WorthInfo.NetWorth);
            Assert.Equal(369m, first.BasicInfo.WorthInfo.GrossWorth);
            Assert.Equal(3m, first.Quantity);
            ContractorProfile profile = first.ContractorProfile;
            // The profile fields are checked in one array, so a wrong column mapping shows up as a
            // single mismatch.
            Assert.Equal(new[] { "Adam Admin", "1000000001", "Firma 001", "K", "Kraków", "T01" },
                new[] { profile.FullName, profile.VatNumber, profile.CompanyName, profile.Address.CountryType, profile.Address.City, profile.DeliveryInfo.RouteCode });

            StockTurnoversExportInfo[] prefixes = repository.GetStockTurnoversForExport(period, 0, null);
            Assert.Equal(new[] { "AKU", "FIL", "OLE", "OPO", "ZAR" }, prefixes.Select(x => x.Prefix));
            // These nets match the per-contractor and per-prefix figures above: 300 AKU, 50 FIL,
            // 30 OLE, 400 OPO and 10 ZAR.
            Assert.Equal(new[] { 300m, 50m, 30m, 400m, 10m }, prefixes.Select(x => x.BasicInfo.WorthInfo.NetWorth));
            Assert.Equal(new[] { 369m, 61.5m, 36.9m, 492m, 12.3m }, prefixes.Select(x => x.BasicInfo.WorthInfo.GrossWorth));
            Assert.Equal(new[] { 3m, 2m, 3m, 4m, 5m }, prefixes.Select(x => x.Quantity));
            // The export always includes service margins, with no flag: AKU 70 + 40, FIL 10 + 20,
            // OPO 80 + 15. OLE and ZAR keep their plain margins of 6 and 1.
            Assert.Equal(new[] { 110m, 30m, 6m, 95m, 1m }, prefixes.Select(x => x.BasicInfo.Margin));
        }

        [Fact]
        public void PercentagesOfAZeroDenominatorAreZeroAndOtherwiseTheRatioTimesHundred()
        {
            // The zero checks show which argument is the denominator: the first for margin and
            // depot difference, the second for share and both potential percentages.
            Assert.Equal(0m, PercentageCalculator.GetMarginPercentage(0m, 50m));
            Assert.Equal(0m, PercentageCalculator.GetDepotDifferencePercentage(0m, 150m));
            Assert.Equal(0m, PercentageCalculator.GetSharePercentage(50m, 0m));
            Assert.Equal(0m, PercentageCalculator.GetPotentialSelroTroPercentage(50m, 0m));
            Assert.Equal(0m, PercentageCalculator.GetTotalPotentialPercentage(50m, 0m));

            // Margin percentage: 50 / 200 × 100 = 25.
            Assert.Equal(25m, PercentageCalculator.GetMarginPercentage(200m, 50m));
            // The depot difference is measured against the first value: (200 − 150) / 200 × 100 =
            // 25. It turns negative when the second value is larger: (200 − 250) / 200 × 100 =
            // −25.
            Assert.Equal(25m, PercentageCalculator.GetDepotDifferencePercentage(200m, 150m));
            Assert.Equal(-25m, PercentageCalculator.GetDepotDifferencePercentage(200m, 250m));
            Assert.Equal(25m, PercentageCalculator.GetSharePercentage(50m, 200m));
            // 400 / 1000 × 100 = 40, and 1200 / 12000 × 100 = 10.
            Assert.Equal(40m, PercentageCalculator.GetPotentialSelroTroPercentage(400m, 1000m));
            Assert.Equal(10m, PercentageCalculator.GetTotalPotentialPercentage(1200m, 12000m));
        }

        [Fact]
        public void LastDayOfMonthAndYearDropTheTimeAndKnowLeapFebruary()
        {
            // The time of day is dropped, and February 2024 ends on the 29th.
            Assert.Equal(new DateTime(2024, 2, 29), new DateTime(2024, 2, 10, 13, 45, 0).GetLastDayOfMonth());
            // February 2023 ends on the 28th.
            Assert.Equal(new DateTime(2023, 2, 28), new DateTime(2023, 2, 1).GetLastDayOfMonth());
            // December already has 31 days, so only the time is removed.
            Assert.Equal(new DateTime(2026, 12, 31), new DateTime(2026, 12, 31, 23, 59, 0).GetLastDayOfMonth());
            // The last day of the year is 31 December of the same year, with no time part.
            Assert.Equal(new DateTime(2024, 12, 31), new DateTime(2024, 5, 10, 8, 0, 0).GetLastDayOfYear());
        }
    }
}
