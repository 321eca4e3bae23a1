// Stand-in for the host's month names (SelroTro.Ogolne): values 1-12 named in Polish, so that
// ToString() gives the name CLOgolne.MiesiacSlownie returns.
namespace SelroTro.Ogolne
{
    public enum Month
    {
        Styczeń = 1,
        Luty,
        Marzec,
        Kwiecień,
        Maj,
        Czerwiec,
        Lipiec,
        Sierpień,
        Wrzesień,
        Październik,
        Listopad,
        Grudzień
    }
}
