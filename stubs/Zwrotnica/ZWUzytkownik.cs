// Stand-in for the maker's user queries (SelroTro.Zwrotnica): the contractors' supervisors from
// kontrahenci.csv and uzytkownicy.csv.
using System.Linq;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWUzytkownik
    {
        /// <summary>
        /// "id|name" of each supervisor of a contractor, by name; id 0 stands for contractors with
        /// no supervisor.
        /// </summary>
        public string[] ZwrocHandlowcow()
        {
            DaneCsv dane = DaneCsv.Biezace;
            return dane.Kontrahenci
                .Select(x => x.Opiekun)
                .Distinct()
                .Select(x => x + "|" + dane.NazwaUzytkownika(x))
                .OrderBy(x => x.Substring(x.IndexOf('|') + 1))
                .ToArray();
        }
    }
}
