/*
 * Implements the turnover queries over a ZWObroty data context, which returns either
 * pipe-separated strings or decimal arrays that each method maps into model objects. Row methods
 * split each string on '|' and read fixed field positions with int, decimal or DateTime parsing
 * under the current culture, so a changed layout or an unparsable value throws. When the caller
 * asks, the row and sum methods then pass each margin through IMarginAdjuster, filling one
 * parameter object and changing only the fields that vary per row. The constructor creates the
 * data context, and every call on the instance shares it.
 */
using System;
using System.Linq;
using SelroTro.Ogolne;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.TabelaObrotow.Services.Abstraction;
using SelroTro.TabelaObrotow.Services.Parameters;
using SelroTro.Zwrotnica;

namespace SelroTro.TabelaObrotow.Repositories
{
    internal class TurnoversRepository : ITurnoversRepository
    {
        private readonly IMarginAdjuster _marginAdjuster;
        /// <summary>
        /// The repository creates this itself instead of receiving it, so every query on one
        /// instance goes to the same ZWObroty object.
        /// </summary>
        private readonly ZWObroty _dataContext;

        /// <summary>
        /// The adjuster is used only by calls whose shouldIncludeServiceMargin argument is true.
        /// </summary>
        public TurnoversRepository(IMarginAdjuster marginAdjuster)
        {
            _marginAdjuster = marginAdjuster;
            _dataContext = new ZWObroty();
        }

        /// <summary>
        /// Returns one row per contractor and prefix in the range, limited to the given contractor
        /// ids and prefixes. Field 0 holds the id and the prefix joined by '_', and fields 1 to 4
        /// hold net, gross, margin and quantity. For example, the row "12_ABC|100|123|20|5" gives
        /// contractor 12, prefix ABC, net 100, gross 123, margin 20 and quantity 5.
        /// </summary>
        public TurnoversDetailsByContractorInfo[] GetContractorTurnovers(
            TurnoversBasicParams basicParams,
            int[] contractorsIds,
            string[] prefixes,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin)
        {
            // The trailing 'W' has the same value as TurnoversConsts.TurnoverType but is written
            // here as a literal; the data query gets the manager id but not the supervisor id.
            TurnoversDetailsByContractorInfo[] result = _dataContext.ZwrocObroty(
                    contractorsIds,
                    prefixes,
                    basicParams.FromDate,
                    basicParams.ToDate,
                    basicParams.BranchId,
                    basicParams.DepotId,
                    managerId,
                    'W')
                .Select(x =>
                {
                    // Fields up to index 4 are read by position, so a row with fewer than five
                    // fields throws IndexOutOfRangeException.
                    string[] turnoverDetails = x.Split('|');
                    // With several '_' only the text after the last one becomes the prefix, so
                    // "12_A_B" gives prefix B; with no '_' the prefix is the same text as the id.
                    string[] contractorDetails = turnoverDetails.First().Split('_');

                    return new TurnoversDetailsByContractorInfo
                    {
                        ContractorId = int.Parse(contractorDetails.First()),
                        Prefix = contractorDetails.Last(),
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

            // Margins are adjusted only after the whole array is built, with one adjuster call per
            // row.
            if (shouldIncludeServiceMargin)
            {
                // One params object carries the shared range and scope, and its contractor and
                // prefix are set from each row just before that row's call.
                MarginAdjusterParams marginAdjusterParams = new MarginAdjusterParams
                {
                    BranchId = basicParams.BranchId,
                    DepotId = basicParams.DepotId,
                    FromDate = basicParams.FromDate,
                    ToDate = basicParams.ToDate,
                    ManagerId = managerId,
                    SupervisorId = supervisorId
                };

                foreach (TurnoversDetailsByContractorInfo turnover in result)
                {
                    marginAdjusterParams.ContractorId = turnover.ContractorId;
                    marginAdjusterParams.Prefix = turnover.Prefix;
                    // The adjusted value replaces the parsed margin in place, so the returned
                    // array carries adjusted margins.
                    turnover.BasicInfo.Margin = _marginAdjuster.IncludeServiceMargin(
                        marginAdjusterParams,
                        turnover.BasicInfo.Margin);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns totals for the whole range as one object. The data context yields a decimal
        /// array that is read as net, gross, margin and quantity at indexes 0 to 3.
        /// </summary>
        public TurnoversCalendarInfo GetTurnoverForCalendar(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin)
        {
            // Unlike the row queries, this call receives both the manager and the supervisor id,
            // followed by two 'W' literals.
            decimal[] turnoverResults = _dataContext.ZwrocObroty(
                basicParams.FromDate,
                basicParams.ToDate,
                basicParams.BranchId,
                basicParams.DepotId,
                managerId,
                supervisorId,
                'W',
                'W');

            // An empty array gives an all-zero result and skips the margin adjustment; a non-empty
            // array must hold at least four values, or the indexing below throws.
            if (turnoverResults.Length == 0)
            {
                return new TurnoversCalendarInfo();
            }

            TurnoversCalendarInfo result = new TurnoversCalendarInfo
            {
                Quantity = turnoverResults[3],
                BasicInfo =
                {
                    Margin = turnoverResults[2],
                    WorthInfo =
                    {
                        NetWorth = turnoverResults[0],
                        GrossWorth = turnoverResults[1]
                    }
                }
            };

            // The total is adjusted through IncludeServiceMarginSum, with MarginSumAdjusterParams
            // filled from the range and scope only.
            if (shouldIncludeServiceMargin)
            {
                MarginSumAdjusterParams marginAdjusterParams = new MarginSumAdjusterParams
                {
                    BranchId = basicParams.BranchId,
                    DepotId = basicParams.DepotId,
                    FromDate = basicParams.FromDate,
                    ToDate = basicParams.ToDate,
                    ManagerId = managerId,
                    SupervisorId = supervisorId
                };

                result.BasicInfo.Margin = _marginAdjuster.IncludeServiceMarginSum(
                    marginAdjusterParams,
                    result.BasicInfo.Margin);
            }

            return result;
        }

        /// <summary>
        /// Returns dated points for one contractor and prefix, and level is passed to the data
        /// context unchanged. Field 0 is parsed as the date with DateTime.Parse under the current
        /// culture, and fields 1 to 3 give net, gross and margin; no quantity is read.
        /// </summary>
        public TurnoversGraphInfo[] GetTurnoversForGraph(
            TurnoversBasicParams basicParams,
            int contractorId,
            string prefix,
            int level,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin)
        {
            TurnoversGraphInfo[] turnovers = _dataContext.ZwrocObroty(
                    contractorId,
                    prefix,
                    basicParams.FromDate,
                    basicParams.ToDate,
                    level,
                    basicParams.BranchId,
                    basicParams.DepotId,
                    'W')
                .Select(x =>
                {
                    // Only fields 0 to 3 are read, and any further fields are ignored.
                    string[] turnover = x.Split('|');
                    return new TurnoversGraphInfo
                    {
                        TurnoverDate = DateTime.Parse(turnover[0]),
                        BasicInfo =
                        {
                            WorthInfo =
                            {
                                NetWorth = decimal.Parse(turnover[1]),
                                GrossWorth = decimal.Parse(turnover[2])
                            },
                            Margin = decimal.Parse(turnover[3])
                        }
                    };
                })
                .ToArray();

            // Contractor and prefix are the same for every point, so the params object is built
            // once and is not changed in the loop; each point differs only in its own margin.
            if (shouldIncludeServiceMargin)
            {
                MarginAdjusterParams marginAdjusterParams = new MarginAdjusterParams
                {
                    FromDate = basicParams.FromDate,
                    ToDate = basicParams.ToDate,
                    BranchId = basicParams.BranchId,
                    DepotId = basicParams.DepotId,
                    ContractorId = contractorId,
                    Prefix = prefix,
                    ManagerId = managerId,
                    SupervisorId = supervisorId
                };

                foreach (TurnoversGraphInfo turnover in turnovers)
                {
                    turnover.BasicInfo.Margin = _marginAdjuster.IncludeServiceMargin(
                        marginAdjusterParams,
                        turnover.BasicInfo.Margin);
                }
            }

            return turnovers;
        }

        /// <summary>
        /// Returns summed turnover per prefix, limited to the given prefixes. The data query is
        /// scoped by supervisor, not manager; managerId reaches only the margin adjuster.
        /// </summary>
        public TurnoversDetailsByPrefixInfo[] GetStockTurnoversSums(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId,
            string[] prefixes,
            bool shouldIncludeServiceMargin)
        {
            TurnoversDetailsByPrefixInfo[] turnovers = _dataContext.ZwrocObrotySumaPrefiksy(
                    prefixes,
                    basicParams.FromDate,
                    basicParams.ToDate,
                    basicParams.BranchId,
                    basicParams.DepotId,
                    supervisorId,
                    'W',
                    'W')
                .Select(x =>
                {
                    // Prefix is field 0 and quantity is the last field, while worth and margin
                    // come from positions 1 to 3. For example, "ABC|100|123|20|5" gives net 100,
                    // gross 123, margin 20 and quantity 5.
                    string[] turnoverDetails = x.Split('|');
                    return new TurnoversDetailsByPrefixInfo
                    {
                        Prefix = turnoverDetails.First(),
                        Quantity = decimal.Parse(turnoverDetails.Last()),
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

            if (shouldIncludeServiceMargin)
            {
                // ContractorId is fixed at 0, and only Prefix changes from row to row.
                MarginAdjusterParams marginAdjusterParams = new MarginAdjusterParams
                {
                    FromDate = basicParams.FromDate,
                    ToDate = basicParams.ToDate,
                    BranchId = basicParams.BranchId,
                    DepotId = basicParams.DepotId,
                    ManagerId = managerId,
                    SupervisorId = supervisorId,
                    ContractorId = 0
                };

                foreach (var turnover in turnovers)
                {
                    marginAdjusterParams.Prefix = turnover.Prefix;
                    turnover.BasicInfo.Margin = _marginAdjuster.IncludeServiceMargin(
                        marginAdjusterParams,
                        turnover.BasicInfo.Margin);
                }
            }

            return turnovers;
        }

        /// <summary>
        /// Picks the data call by managerId: 0 selects the supervisor-scoped contractor sums, and
        /// any other value selects the manager-scoped call. Both paths parse the same seven-field
        /// layout of id, net, gross, margin, quantity, total potential and Mp potential.
        /// </summary>
        public TurnoversDetailsByContractorExtendedInfo[] GetContractorExtendedTurnovers(
            TurnoversBasicParams basicParams,
            int[] contractorsIds,
            int managerId,
            int? supervisorId,
            bool shouldIncludeServiceMargin)
        {
            TurnoversDetailsByContractorExtendedInfo[] result;
            if (managerId == 0)
            {
                // This supervisor-scoped call passes supervisorId through as given, even when it
                // is null, and ends with a true flag that the other path does not have.
                result = _dataContext.ZwrocObrotySumaKontrahent(
                        contractorsIds,
                        supervisorId,
                        basicParams.FromDate,
                        basicParams.ToDate,
                        basicParams.BranchId,
                        basicParams.DepotId,
                        'W',
                        true)
                    .Select(x =>
                    {
                        // Field 6 feeds PotentialMp and field 5 feeds PotentialTotal, the reverse
                        // of their declaration order; the row "7|100|123|20|5|300|250" gives total
                        // 300 and Mp 250.
                        string[] turnoverDetails = x.Split('|');
                        return new TurnoversDetailsByContractorExtendedInfo
                        {
                            ContractorId = int.Parse(turnoverDetails[0]),
                            PotentialMp = decimal.Parse(turnoverDetails[6]),
                            PotentialTotal = decimal.Parse(turnoverDetails[5]),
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
            }
            else
            {
                // The manager-scoped call gets no supervisor id, but the margin adjuster below
                // still receives it.
                result = _dataContext.ZwrocObrotySumaKontrahentPrefiks(
                        contractorsIds,
                        basicParams.FromDate,
                        basicParams.ToDate,
                        basicParams.BranchId,
                        basicParams.DepotId,
                        managerId,
                        'W')
                    .Select(x =>
                    {
                        // The field layout matches the supervisor path, so a change to one row
                        // format must be made in both lambdas.
                        string[] turnoverDetails = x.Split('|');
                        return new TurnoversDetailsByContractorExtendedInfo
                        {
                            ContractorId = int.Parse(turnoverDetails[0]),
                            PotentialMp = decimal.Parse(turnoverDetails[6]),
                            PotentialTotal = decimal.Parse(turnoverDetails[5]),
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
            }

            if (shouldIncludeServiceMargin)
            {
                // Prefix is set to string.Empty rather than left unset, and only ContractorId
                // changes from row to row.
                MarginAdjusterParams marginAdjusterParams = new MarginAdjusterParams
                {
                    FromDate = basicParams.FromDate,
                    ToDate = basicParams.ToDate,
                    BranchId = basicParams.BranchId,
                    DepotId = basicParams.DepotId,
                    ManagerId = managerId,
                    SupervisorId = supervisorId,
                    Prefix = string.Empty
                };

                foreach (var turnover in result)
                {
                    marginAdjusterParams.ContractorId = turnover.ContractorId;
                    turnover.BasicInfo.Margin = _marginAdjuster.IncludeServiceMargin(
                        marginAdjusterParams,
                        turnover.BasicInfo.Margin);
                }
            }

            return result;
        }

        /// <summary>
        /// The grouping is sent as grouping.ToString(), so the text the query receives depends on
        /// that type's ToString. Rows read abbreviation, id and supervisor from fields 0 to 2, and
        /// margins are never adjusted here.
        /// </summary>
        public ContractorInfo[] GetContractorsInfosForTurnover(
            TurnoversGrouping grouping,
            DateTime fromDate,
            DateTime toDate,
            int? supervisorId)
        {
            return _dataContext.ZwrocKontrahentowObrotyNO(grouping.ToString(), fromDate, toDate, supervisorId, 'W', 'W')
                .Select(x =>
                {
                    // The row "ABC|12|XY" gives abbreviation ABC, id 12 and supervisor XY; any
                    // extra fields are ignored.
                    string[] contractorDetails = x.Split('|');
                    return new ContractorInfo
                    {
                        Abbreviation = contractorDetails[0],
                        Id = int.Parse(contractorDetails[1]),
                        Supervisor = contractorDetails[2]
                    };
                })
                .ToArray();
        }

        /// <summary>
        /// Uses the same row layout as GetContractorsInfosForTurnover, but with no date range, and
        /// the grouping is passed as the value itself rather than as text.
        /// </summary>
        public ContractorInfo[] GetContractorsInfos(TurnoversGrouping grouping, int? supervisorId)
        {
            return _dataContext.ZwrocKontrahentowObroty(grouping, supervisorId, 'W')
                .Select(x =>
                {
                    string[] contractorDetails = x.Split('|');
                    return new ContractorInfo
                    {
                        Abbreviation = contractorDetails[0],
                        Id = int.Parse(contractorDetails[1]),
                        Supervisor = contractorDetails[2]
                    };
                })
                .ToArray();
        }

        /// <summary>
        /// Maps the array by index: 0 is net worth, 1 is quantity and 2 is PZ net worth, which
        /// differs from the model's property order. The array must hold at least three values.
        /// </summary>
        public DepotTurnoversInfo GetDepotNetWorth(DateTime date, int branchId, int depotId)
        {
            decimal[] result = _dataContext.ZwrocMagazynNetto(date, branchId, depotId);
            return new DepotTurnoversInfo
            {
                NetWorth = result[0],
                Quantity = result[1],
                PzNetWorth = result[2]
            };
        }
    }
}
