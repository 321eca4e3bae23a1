/*
 * Adjusts a margin to include service margin, either per contractor and prefix or for a whole sum,
 * and returns the new value.
 */
using SelroTro.TabelaObrotow.Services.Parameters;

namespace SelroTro.TabelaObrotow.Services.Abstraction
{
    internal interface IMarginAdjuster
    {
        decimal IncludeServiceMargin(MarginAdjusterParams @params, decimal marginToAdjust);

        decimal IncludeServiceMarginSum(MarginSumAdjusterParams @params, decimal marginToAdjust);
    }
}
