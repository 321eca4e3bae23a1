// Stand-in for the host's rights check (SelroTro.ObiektyDanych): an action is enabled when the
// signed-in user holds its right code in uzytkownicy.csv.
namespace SelroTro.ObiektyDanych
{
    public class CLAkcja
    {
        public CLAkcja(string kod)
        {
            Enabled = SprawdzPrawo(kod);
        }

        public bool Enabled { get; }

        public static bool SprawdzPrawo(string kod)
        {
            return CLUzytkownik.Uzytkownik.SprawdzDostep(kod);
        }
    }
}
