// Stand-in for the host's UI number format (SelroTro.Ogolne.Extensions): digits grouped with plain
// spaces, two decimals, the current culture's decimal separator.
using System.Globalization;

namespace SelroTro.Ogolne.Extensions
{
    public static class DecimalExtensions
    {
        public static string ToDefaultUiFormat(this decimal wartosc)
        {
            NumberFormatInfo format = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            format.NumberGroupSeparator = " ";
            return wartosc.ToString("N2", format);
        }
    }
}
