/*
 * Carries only the base filters, for the summed service-margin query.
 */
namespace SelroTro.TabelaObrotow.Services.Parameters
{
    class MarginSumAdjusterParams : MarginAdjusterParamsBase { }
}
