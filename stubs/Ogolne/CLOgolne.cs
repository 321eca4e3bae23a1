// Stand-in for the host's shared session state and calendar helpers (SelroTro.Ogolne): the branch
// and the reports folder come from the settings OBROTY_FILIA and OBROTY_RAPORTY.
using System;
using System.IO;
using System.Linq;

namespace SelroTro.Ogolne
{
    public static class CLOgolne
    {
        /// <summary>
        /// True shows net worth, false gross; gross at the start, as the module's start layout shows.
        /// </summary>
        public static bool NettoBrutto { get; set; }

        /// <summary>
        /// The branch chosen in the host: OBROTY_FILIA, by default the first branch of filie.csv.
        /// </summary>
        public static int AktualnieWybranaFilia
        {
            get
            {
                return int.Parse(DaneCsv.Ustawienie("OBROTY_FILIA") ?? DaneCsv.Biezace.Filie[0][0]);
            }
        }

        /// <summary>
        /// The folder reports are written to: OBROTY_RAPORTY, by default Raporty in the temp folder.
        /// </summary>
        public static string SciezkaRaportow
        {
            get
            {
                string sciezka = DaneCsv.Ustawienie("OBROTY_RAPORTY") ?? Path.Combine(Path.GetTempPath(), "Raporty");
                Directory.CreateDirectory(sciezka);
                return sciezka;
            }
        }

        /// <summary>
        /// True for Sundays, Polish public holidays and, unless sobotaRobocza, Saturdays.
        /// </summary>
        public static bool DzienWolny(DateTime data, bool sobotaRobocza)
        {
            if (data.DayOfWeek == DayOfWeek.Sunday || (data.DayOfWeek == DayOfWeek.Saturday && !sobotaRobocza))
                return true;

            DateTime wielkanoc = Wielkanoc(data.Year);
            DateTime[] swieta =
            {
                new DateTime(data.Year, 1, 1), new DateTime(data.Year, 1, 6), wielkanoc, wielkanoc.AddDays(1),
                new DateTime(data.Year, 5, 1), new DateTime(data.Year, 5, 3), wielkanoc.AddDays(49), wielkanoc.AddDays(60),
                new DateTime(data.Year, 8, 15), new DateTime(data.Year, 11, 1), new DateTime(data.Year, 11, 11),
                new DateTime(data.Year, 12, 25), new DateTime(data.Year, 12, 26)
            };

            // Christmas Eve is a public holiday from 2025.
            return swieta.Contains(data.Date) || (data.Year >= 2025 && data.Month == 12 && data.Day == 24);
        }

        /// <summary>
        /// The Polish name of a month 1-12, as Month names it.
        /// </summary>
        public static string MiesiacSlownie(int miesiac)
        {
            return ((Month)miesiac).ToString();
        }

        /// <summary>
        /// Easter Sunday of the Gregorian calendar.
        /// </summary>
        private static DateTime Wielkanoc(int rok)
        {
            int a = rok % 19, b = rok / 100, c = rok % 100, d = b / 4, e = b % 4;
            int f = (b + 8) / 25, g = (b - f + 1) / 3, h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4, l = (32 + 2 * e + 2 * i - h - k) % 7, m = (a + 11 * h + 22 * l) / 451;
            int miesiac = (h + l - 7 * m + 114) / 31, dzien = (h + l - 7 * m + 114) % 31 + 1;
            return new DateTime(rok, miesiac, dzien);
        }
    }
}
