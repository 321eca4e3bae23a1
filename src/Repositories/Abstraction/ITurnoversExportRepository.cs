/*
 * Declares the two export queries, one by contractor and one by stock prefix; each takes the
 * shared date, branch and depot parameters plus a manager id and an optional supervisor id.
 */
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Repositories.Parameters;

namespace SelroTro.TabelaObrotow.Repositories.Abstraction
{
    internal interface ITurnoversExportRepository
    {
        ContractorTurnoversExportInfo[] GetContractorTurnoversForExport(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId);

        StockTurnoversExportInfo[] GetStockTurnoversForExport(
            TurnoversBasicParams basicParams,
            int managerId,
            int? supervisorId);
    }
}
