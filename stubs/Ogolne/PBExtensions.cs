// Stand-in for the host's parsing helpers (SelroTro.Ogolne): numbers written in the current culture.
namespace SelroTro.Ogolne
{
    public static class PBExtensions
    {
        public static decimal ToDecimal(this string wartosc)
        {
            return decimal.Parse(wartosc);
        }
    }
}
