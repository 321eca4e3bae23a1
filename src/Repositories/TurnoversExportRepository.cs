using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.Zwrotnica;
using System.Linq;

namespace SelroTro.TabelaObrotow.Repositories
{
    /// <summary>
    /// Parses pipe-delimited export rows into typed records for contractor and stock turnovers.
    /// </summary>
    internal class TurnoversExportRepository : ITurnoversExportRepository
    {
        private readonly ZWObroty _dataContext;

        public TurnoversExportRepository()
        {
            _dataContext = new ZWObroty();
        }

        public ContractorTurnoversExportInfo[] GetContractorTurnoversForExport(TurnoversBasicParams basicParams, int managerId, int? supervisorId)
        {
            // The two 'W' arguments are passed the same for both exports.
            return _dataContext
                .ZwrocObrotyKontrahentowEksport(basicParams.FromDate, basicParams.ToDate, basicParams.BranchId, basicParams.DepotId, managerId, supervisorId, 'W', 'W')
                .Select(x =>
                {
                    // Row layout: 0 basic info, 1 net, 2 gross, 3 margin, 4 quantity; a missing
                    // field throws when indexed.
                    var splittedData = x.Split('|');
                    // The first field holds contractor details separated by '$': 0 abbreviation, 1
                    // company name, 2 city, 3 route code, 4 country type, 5 full name, 6 VAT
                    // number.
                    var basicInfo = splittedData.First().Split('$');

                    var address = new ContractorAddress
                    {
                        City = basicInfo[2],
                        CountryType = basicInfo[4],
                    };

                    var deliveryInfo = new DeliveryInfo
                    {
                        RouteCode = basicInfo[3],
                    };

                    var contractor = new ContractorProfile
                    {
                        Abbreviation = basicInfo[0],
                        CompanyName = basicInfo[1],
                        FullName = basicInfo[5],
                        VatNumber = basicInfo[6],
                        Address = address,
                        DeliveryInfo = deliveryInfo,
                    };

                    // decimal.Parse uses the current culture, so the decimal separator in the data
                    // must match it or parsing throws.
                    return new ContractorTurnoversExportInfo
                    {
                        Quantity = decimal.Parse(splittedData[4]),
                        ContractorProfile = contractor,
                        BasicInfo = new TurnoverBasis
                        {
                            WorthInfo = new WorthInfo { NetWorth = decimal.Parse(splittedData[1]), GrossWorth = decimal.Parse(splittedData[2]) },
                            Margin = decimal.Parse(splittedData[3])
                        }
                    };
                }).ToArray();
        }

        public StockTurnoversExportInfo[] GetStockTurnoversForExport(TurnoversBasicParams basicParams, int managerId, int? supervisorId)
        {
            return _dataContext
                .ZwrocObrotyPrefiksowEksport(basicParams.FromDate, basicParams.ToDate, basicParams.BranchId, basicParams.DepotId, managerId, supervisorId, 'W', 'W')
                .Select(x =>
                {
                    // Row layout: 0 prefix, 1 net, 2 gross, 3 margin, 4 quantity, same numeric
                    // positions as the contractor export.
                    var splittedData = x.Split('|');
                    return new StockTurnoversExportInfo
                    {
                        Prefix = splittedData[0],
                        Quantity = decimal.Parse(splittedData[4]),
                        BasicInfo = new TurnoverBasis
                        {
                            WorthInfo = new WorthInfo { NetWorth = decimal.Parse(splittedData[1]), GrossWorth = decimal.Parse(splittedData[2]) },
                            Margin = decimal.Parse(splittedData[3])
                        }
                    };
                }).ToArray();
        }
    }
}
