/*
 * Holds one configurable column: its Lp key, its Nazwa label and the Widocznosc flag that the
 * column dialog toggles.
 */
namespace SelroTro.TabelaObrotow
{
    public class Kolumny
    {
        public int Lp { get; set; }
        public string Nazwa { get; set; }
        public bool Widocznosc { get; set; }

        public Kolumny(int _lp, string _nazwa, bool _widocznosc)
        {
            Lp = _lp;
            Nazwa = _nazwa;
            Widocznosc = _widocznosc;
        }
    }
}
