// Stand-in for the host's database and session settings: reads the CSV files of the data folder
// (OBROTY_DANE, by default the folder Dane beside the program) and the settings from the
// environment. The files are read once per data folder and read again when the folder changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SelroTro.Kontrahenci.ORMClasses;
using SelroTro.ObiektyDanych;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// One line of sales, services or regenerations; the manager (the prefix's product supervisor)
    /// and the supervisor (the contractor's supervising user) are looked up when the files are read.
    /// </summary>
    internal class Obrot
    {
        public DateTime Data;
        public int Filia, Magazyn, Kontrahent, Kierownik, Opiekun;
        public string Prefiks, Indeks;
        public decimal Netto, Brutto, Marza, Ilosc;
    }

    /// <summary>
    /// Stock of one depot as of a date.
    /// </summary>
    internal class StanMagazynu
    {
        public DateTime Data;
        public int Filia, Magazyn;
        public decimal Netto, Ilosc, NettoPz;
    }

    /// <summary>
    /// One archived month.
    /// </summary>
    internal class ArchiwumMiesiac
    {
        public int Rok, Miesiac, Dni;
        public decimal Netto, Brutto, Marza, Zakupy, MagazynNetto, WszystkieMagazynyNetto;
    }

    internal class DaneCsv
    {
        private static DaneCsv _dane;

        public readonly string Folder;
        public readonly List<string[]> Filie;
        public readonly List<string[]> Magazyny;
        public readonly List<CLUzytkownik> Uzytkownicy;
        public readonly List<CLKontrahent> Kontrahenci;
        public readonly Dictionary<string, int> Prefiksy;
        public readonly Dictionary<string, string[]> Artykuly;
        public readonly List<Obrot> Sprzedaz, Uslugi, Przerobki;
        public readonly List<StanMagazynu> Stany;
        public readonly List<ArchiwumMiesiac> Archiwum;

        /// <summary>
        /// The data of the folder the setting names now.
        /// </summary>
        public static DaneCsv Biezace
        {
            get
            {
                string folder = Ustawienie("OBROTY_DANE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dane");
                if (_dane == null || _dane.Folder != folder)
                    _dane = new DaneCsv(folder);
                return _dane;
            }
        }

        /// <summary>
        /// An environment variable, null when it is not set or empty.
        /// </summary>
        public static string Ustawienie(string nazwa)
        {
            string wartosc = Environment.GetEnvironmentVariable(nazwa);
            return string.IsNullOrEmpty(wartosc) ? null : wartosc;
        }

        private DaneCsv(string folder)
        {
            Folder = folder;
            Filie = Czytaj("filie.csv");
            Magazyny = Czytaj("magazyny.csv");
            Uzytkownicy = Czytaj("uzytkownicy.csv")
                .Select(x => new CLUzytkownik(int.Parse(x[0]), x[1], x[2] == "T", x[3].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)))
                .ToList();
            Kontrahenci = Czytaj("kontrahenci.csv")
                .Select(x => new CLKontrahent
                {
                    Kontr_id = int.Parse(x[0]),
                    Skrot = x[1],
                    Nazwa = x[2],
                    NazwaPelna = x[3],
                    Nip = x[4],
                    Miejscowosc = x[5],
                    Trasa = x[6],
                    Rodzaj = x[7],
                    Opiekun = int.Parse(x[8]),
                    PotencjalMp = Liczba(x[9]),
                    PotencjalCalkowity = Liczba(x[10])
                })
                .ToList();
            Prefiksy = Czytaj("prefiksy.csv").ToDictionary(x => x[0], x => int.Parse(x[1]));
            Artykuly = Czytaj("artykuly.csv").ToDictionary(x => x[1]);

            // Sales: data,filia,mag,kontr,indeks,netto,brutto,marza,ilosc; services and
            // regenerations: data,filia,mag,kontr,prefiks,netto,brutto.
            Sprzedaz = Czytaj("sprzedaz.csv")
                .Select(x => NowyObrot(x, Artykuly[x[4]][0], x[4], Liczba(x[7]), Liczba(x[8])))
                .ToList();
            Uslugi = Czytaj("uslugi.csv").Select(x => NowyObrot(x, x[4], null, 0, 0)).ToList();
            Przerobki = Czytaj("przerobki.csv").Select(x => NowyObrot(x, x[4], null, 0, 0)).ToList();

            Stany = Czytaj("stany.csv")
                .Select(x => new StanMagazynu
                {
                    Data = Data(x[0]),
                    Filia = int.Parse(x[1]),
                    Magazyn = int.Parse(x[2]),
                    Netto = Liczba(x[3]),
                    Ilosc = Liczba(x[4]),
                    NettoPz = Liczba(x[5])
                })
                .ToList();
            Archiwum = Czytaj("archiwum.csv")
                .Select(x => new ArchiwumMiesiac
                {
                    Rok = int.Parse(x[0]),
                    Miesiac = int.Parse(x[1]),
                    Dni = int.Parse(x[2]),
                    Netto = Liczba(x[3]),
                    Brutto = Liczba(x[4]),
                    Marza = Liczba(x[5]),
                    Zakupy = Liczba(x[6]),
                    MagazynNetto = Liczba(x[7]),
                    WszystkieMagazynyNetto = Liczba(x[8])
                })
                .ToList();
        }

        /// <summary>
        /// The name of a user, empty for 0 (no supervisor) and for ids not in the users file.
        /// </summary>
        public string NazwaUzytkownika(int id)
        {
            return Uzytkownicy.FirstOrDefault(x => x.Uzyt_id == id)?.Nazwa ?? string.Empty;
        }

        private Obrot NowyObrot(string[] x, string prefiks, string indeks, decimal marza, decimal ilosc)
        {
            int kontrahent = int.Parse(x[3]);
            return new Obrot
            {
                Data = Data(x[0]),
                Filia = int.Parse(x[1]),
                Magazyn = int.Parse(x[2]),
                Kontrahent = kontrahent,
                Prefiks = prefiks,
                Indeks = indeks,
                Netto = Liczba(x[5]),
                Brutto = Liczba(x[6]),
                Marza = marza,
                Ilosc = ilosc,
                Kierownik = Prefiksy.TryGetValue(prefiks, out int kierownik) ? kierownik : 0,
                // The receipts' pseudo-contractor 0 has no supervisor.
                Opiekun = Kontrahenci.FirstOrDefault(k => k.Kontr_id == kontrahent)?.Opiekun ?? 0
            };
        }

        /// <summary>
        /// The rows of a file without its header row, split at commas.
        /// </summary>
        private List<string[]> Czytaj(string plik)
        {
            return File.ReadAllLines(Path.Combine(Folder, plik), Encoding.UTF8)
                .Skip(1)
                .Where(x => x.Length != 0)
                .Select(x => x.Split(','))
                .ToList();
        }

        private static decimal Liczba(string tekst)
        {
            return decimal.Parse(tekst, CultureInfo.InvariantCulture);
        }

        private static DateTime Data(string tekst)
        {
            return DateTime.ParseExact(tekst, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
