// Stand-in for the host's signed-in user (SelroTro.ObiektyDanych): the sign-in is not rebuilt, the
// setting OBROTY_UZYTKOWNIK names the user (by default the first one of uzytkownicy.csv), and the
// user's rights and admin flag come from that file only.
using System;
using System.Linq;
using SelroTro.Ogolne;

namespace SelroTro.ObiektyDanych
{
    public class CLUzytkownik
    {
        private readonly string[] _prawa;

        internal CLUzytkownik(int id, string nazwa, bool admin, string[] prawa)
        {
            Uzyt_id = id;
            Nazwa = nazwa;
            Admin = admin;
            _prawa = prawa;
        }

        /// <summary>
        /// The signed-in user.
        /// </summary>
        public static CLUzytkownik Uzytkownik
        {
            get
            {
                DaneCsv dane = DaneCsv.Biezace;
                string id = DaneCsv.Ustawienie("OBROTY_UZYTKOWNIK");
                if (id == null)
                    return dane.Uzytkownicy[0];

                return dane.Uzytkownicy.FirstOrDefault(x => x.Uzyt_id == int.Parse(id))
                    ?? throw new InvalidOperationException("OBROTY_UZYTKOWNIK=" + id + ": brak takiego użytkownika w uzytkownicy.csv");
            }
        }

        public int Uzyt_id { get; }

        public string Nazwa { get; }

        public bool Admin { get; }

        /// <summary>
        /// True when the user holds the right of this code.
        /// </summary>
        public bool SprawdzDostep(string kod)
        {
            return _prawa.Contains(kod);
        }
    }
}
