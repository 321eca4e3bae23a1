/*
 * Builds export rows of turnovers, one set per contractor and one per stock prefix, by parsing
 * pipe-delimited strings returned by ZWObroty and then replacing each row's margin with the value
 * returned by the injected IMarginAdjuster. Each method first materializes every row into an
 * array, then walks that array once, calling the adjuster per row with a parameters object built
 * once before the loop. The ZWObroty instance is created in the constructor and reused by both
 * methods for the repository's lifetime.
 */
using System;
using System.Linq;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.TabelaObrotow.Services.Abstraction;
using SelroTro.TabelaObrotow.Services.Parameters;
using SelroTro.Zwrotnica;

namespace SelroTro.TabelaObrotow.Repositories
{
    internal class TurnoversExportRepository : ITurnoversExportRepository
    {
        private readonly IMarginAdjuster _marginAdjuster;
        private readonly ZWObroty _zwObroty;

        public TurnoversExportRepository(IMarginAdjuster marginAdjuster)
        {
            _marginAdjuster = marginAdjuster;
            _zwObroty = new ZWObroty();
        }

        /// <summary>
        /// Expects at least 11 fields per row: 0 abbreviation, 1 net, 2 gross, 3 margin, 4
        /// quantity, 5 full name, 6 VAT number, 7 company name, 8 country type, 9 city, 10 route
        /// code. A shorter row throws IndexOutOfRangeException, and a non-numeric field throws
        /// FormatException, aborting the whole export.
        /// </summary>
        public ContractorTurnoversExportInfo[] GetContractorTurnoversForExport(TurnoversBasicParams basicParams,
            int managerId, int? supervisorId)
        {
            ContractorTurnoversExportInfo[] result = _zwObroty.ZwrocObrotyEksportNew(
                    basicParams.FromDate,
                    basicParams.ToDate,
                    basicParams.BranchId,
                    basicParams.DepotId,
                    managerId,
                    supervisorId)
                .Select(x =>
                {
                    // Fields are read by position only, so a pipe inside any text value would
                    // shift every later index.
                    string[] turnoverDetails = x.Split('|');

                    // The nested initializers without new set properties on objects that already
                    // exist, so BasicInfo, WorthInfo, ContractorProfile, Address and DeliveryInfo
                    // must be non-null after construction, or this throws NullReferenceException.
                    return new ContractorTurnoversExportInfo
                    {
                        Quantity = decimal.Parse(turnoverDetails[4]),
                        BasicInfo =
                        {
                            WorthInfo =
                            {
                                NetWorth = decimal.Parse(turnoverDetails[1]),
                                GrossWorth = decimal.Parse(turnoverDetails[2])
                            },
                            Margin = decimal.Parse(turnoverDetails[3])
                        },
                        ContractorProfile =
                        {
                            Abbreviation = turnoverDetails[0],
                            FullName = turnoverDetails[5],
                            VatNumber = turnoverDetails[6],
                            CompanyName = turnoverDetails[7],
                            Address =
                        {
                            CountryType = turnoverDetails[8],
                            City = turnoverDetails[9]
                        },
                            DeliveryInfo =
                        {
                            RouteCode = turnoverDetails[10]
                        }
                        }
                    };
                })
                .ToArray();

            // ContractorId is left at its default of 0 and Prefix is empty, and this one object is
            // passed unchanged for every row, so each row is adjusted with identical query
            // parameters.
            MarginAdjusterParams marginAdjusterParams = new MarginAdjusterParams
            {
                BranchId = basicParams.BranchId,
                DepotId = basicParams.DepotId,
                FromDate = basicParams.FromDate,
                ToDate = basicParams.ToDate,
                ManagerId = managerId,
                SupervisorId = supervisorId,
                Prefix = string.Empty
            };

            foreach (ContractorTurnoversExportInfo turnover in result)
            {
                // Overwrites the parsed margin in place on the array element; the returned array
                // holds the adjusted values.
                turnover.BasicInfo.Margin = _marginAdjuster.IncludeServiceMargin(
                    marginAdjusterParams,
                    turnover.BasicInfo.Margin);
            }

            return result;
        }

        /// <summary>
        /// Only the first five fields are read: 0 prefix, 1 net, 2 gross, 3 margin, 4 quantity; any
        /// later fields are ignored. For example, "P1|200|246|30|5" gives Prefix P1, NetWorth 200,
        /// GrossWorth 246, Margin 30 and Quantity 5 before adjustment.
        /// </summary>
        public StockTurnoversExportInfo[] GetStockTurnoversForExport(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId)
        {
            StockTurnoversExportInfo[] result = _zwObroty.ZwrocObrotySumaPrefiksyRozszerzone(
                    basicParams.FromDate,
                    basicParams.ToDate,
                    basicParams.BranchId,
                    basicParams.DepotId,
                    managerId,
                    supervisorId)
                .Select(x =>
                {
                    string[] turnoverDetails = x.Split('|');
                    return new StockTurnoversExportInfo
                    {
                        Prefix = turnoverDetails[0],
                        Quantity = decimal.Parse(turnoverDetails[4]),
                        BasicInfo =
                        {
                            WorthInfo =
                            {
                                NetWorth = decimal.Parse(turnoverDetails[1]),
                                GrossWorth = decimal.Parse(turnoverDetails[2])
                            },
                            Margin = decimal.Parse(turnoverDetails[3])
                        }
                    };
                })
                .ToArray();

            // Each row is one prefix, so the per-row variant of the adjuster is used, changing only
            // the prefix for each row. ContractorId stays at 0.
            MarginAdjusterParams marginAdjusterParams = new MarginAdjusterParams
            {
                BranchId = basicParams.BranchId,
                DepotId = basicParams.DepotId,
                FromDate = basicParams.FromDate,
                ToDate = basicParams.ToDate,
                ManagerId = managerId,
                SupervisorId = supervisorId,
                ContractorId = 0,
                Prefix = string.Empty
            };

            foreach (StockTurnoversExportInfo turnover in result)
            {
                // The shared object is mutated, so Prefix must be set before each call; after the
                // loop it holds the last row's prefix.
                marginAdjusterParams.Prefix = turnover.Prefix;
                turnover.BasicInfo.Margin = _marginAdjuster.IncludeServiceMargin(
                    marginAdjusterParams,
                    turnover.BasicInfo.Margin);
            }

            return result;
        }
    }
}
