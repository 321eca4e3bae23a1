// Stand-in for the maker's article queries (SelroTro.Zwrotnica): the prefixes of prefiksy.csv.
using System.Linq;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWArtykul
    {
        /// <summary>
        /// The prefixes whose product supervisor is this manager (0 = all), sorted.
        /// </summary>
        public string[] ZwrocPrefiksy(int kierownik)
        {
            return DaneCsv.Biezace.Prefiksy
                .Where(x => kierownik == 0 || x.Value == kierownik)
                .Select(x => x.Key)
                .OrderBy(x => x)
                .ToArray();
        }
    }
}
