/*
 * Supplies turnover details filter labels in a net and a gross variant; both arrays list four
 * labels in the order of the Filters enum, so an enum value cast to int indexes either array, and
 * only the first two labels differ between them.
 */
using SelroTro.TabelaObrotow.Properties;

namespace SelroTro.TabelaObrotow.Models
{
    internal static class TurnoverDetailsFilters
    {
        /// <summary>
        /// Each read builds a new array, so a caller that changes it does not affect later reads.
        /// </summary>
        public static string[] NetFilters => new[]
        {
            Resources.TurnoverDetails_Filter_TurnoverNet,
            Resources.TurnoverDetails_Filter_MarginNet,
            Resources.TurnoverDetails_Filter_MarginPercent,
            Resources.TurnoverDetails_Filter_Quantity
        };

        public static string[] GrossFilters => new[]
        {
            Resources.TurnoverDetails_Filter_TurnoverGross,
            Resources.TurnoverDetails_Filter_MarginGross,
            Resources.TurnoverDetails_Filter_MarginPercent,
            Resources.TurnoverDetails_Filter_Quantity
        };

        public enum Filters
        {
            Turnover,
            Margin,
            MarginPercent,
            Quantity
        }
    }
}
