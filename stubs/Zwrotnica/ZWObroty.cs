// Stand-in for the maker's data layer (SelroTro.Zwrotnica) over the host's database: computes the
// answers from the CSV files in the data folder. Each argument filters what its name says: dates
// inclusive by day; branch, depot, manager 0 = all; supervisor null = all; prefix empty = all.
// Manager = the prefix's product supervisor, supervisor = the contractor's supervising user,
// contractor 0 = the receipts. Numbers and dates in the rows are written in the current culture.
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.Kontrahenci.ORMClasses;
using SelroTro.Ogolne;

namespace SelroTro.Zwrotnica
{
    public class ZWObroty
    {
        private static DaneCsv Dane => DaneCsv.Biezace;

        /// <summary>
        /// "id_prefix|net|gross|margin|qty" per contractor and prefix.
        /// </summary>
        public string[] ZwrocObroty(int[] kontrahenci, string[] prefiksy, DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, char rodzaj)
        {
            return Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, kierownik, null)
                .Where(x => kontrahenci.Contains(x.Kontrahent) && ZPrefiksow(prefiksy, x.Prefiks))
                .GroupBy(x => x.Kontrahent + "_" + x.Prefiks)
                .Select(x => Wiersz(x.Key, x))
                .ToArray();
        }

        /// <summary>
        /// {net, gross, margin, qty} of the period, empty when nothing was sold.
        /// </summary>
        public decimal[] ZwrocObroty(DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun, char rodzaj, char rodzaj2)
        {
            List<Obrot> obroty = Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, kierownik, opiekun).ToList();
            if (obroty.Count == 0)
                return new decimal[0];

            return new[] { obroty.Sum(x => x.Netto), obroty.Sum(x => x.Brutto), obroty.Sum(x => x.Marza), obroty.Sum(x => x.Ilosc) };
        }

        /// <summary>
        /// "date|net|gross|margin" per child of a calendar row of this level: per year (1 January)
        /// for 1, per month (the 1st) for 2, per day for 3. Contractor -1 = all.
        /// </summary>
        public string[] ZwrocObroty(int kontrahent, string prefiks, DateTime dataOd, DateTime dataDo, int poziom, int filia, int magazyn, char rodzaj)
        {
            Func<DateTime, DateTime> okres = poziom == 1 ? x => new DateTime(x.Year, 1, 1)
                : poziom == 2 ? x => new DateTime(x.Year, x.Month, 1)
                : (Func<DateTime, DateTime>)(x => x);

            return Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, 0, null)
                .Where(x => (kontrahent == -1 || x.Kontrahent == kontrahent) && (string.IsNullOrEmpty(prefiks) || x.Prefiks == prefiks))
                .GroupBy(x => okres(x.Data))
                .OrderBy(x => x.Key)
                .Select(x => string.Join("|", x.Key, x.Sum(y => y.Netto), x.Sum(y => y.Brutto), x.Sum(y => y.Marza)))
                .ToArray();
        }

        /// <summary>
        /// "prefix|net|gross|margin|qty" per prefix of the list (empty list = all).
        /// </summary>
        public string[] ZwrocObrotySumaPrefiksy(string[] prefiksy, DateTime dataOd, DateTime dataDo, int filia, int magazyn, int? opiekun, char rodzaj, char rodzaj2)
        {
            return SumyPrefiksow(Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, 0, opiekun).Where(x => ZPrefiksow(prefiksy, x.Prefiks)));
        }

        /// <summary>
        /// "prefix|net|gross|margin|qty" per prefix, for the export.
        /// </summary>
        public string[] ZwrocObrotySumaPrefiksyRozszerzone(DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun)
        {
            return SumyPrefiksow(Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, kierownik, opiekun));
        }

        /// <summary>
        /// "id|net|gross|margin|qty|potentialTotal|potentialMp" per contractor of the list that has
        /// sales lines in the filtered set, as a sum grouped by contractor answers.
        /// </summary>
        public string[] ZwrocObrotySumaKontrahent(int[] kontrahenci, int? opiekun, DateTime dataOd, DateTime dataDo, int filia, int magazyn, char rodzaj, bool potencjaly)
        {
            return SumyKontrahentow(kontrahenci, Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, 0, opiekun), potencjaly);
        }

        /// <summary>
        /// The same rows over the prefixes of one manager.
        /// </summary>
        public string[] ZwrocObrotySumaKontrahentPrefiks(int[] kontrahenci, DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, char rodzaj)
        {
            return SumyKontrahentow(kontrahenci, Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, kierownik, null), true);
        }

        /// <summary>
        /// "abbreviation|id|supervisor name" of the contractors with sales in the period.
        /// </summary>
        public string[] ZwrocKontrahentowObrotyNO(string grupowanie, DateTime dataOd, DateTime dataDo, int? opiekun, char rodzaj, char rodzaj2)
        {
            HashSet<int> zObrotem = new HashSet<int>(Filtruj(Dane.Sprzedaz, dataOd, dataDo, 0, 0, 0, null).Select(x => x.Kontrahent));
            return Kontrahenci(opiekun).Where(x => zObrotem.Contains(x.Kontr_id)).Select(Kontrahent).ToArray();
        }

        /// <summary>
        /// "abbreviation|id|supervisor name" of all contractors.
        /// </summary>
        public string[] ZwrocKontrahentowObroty(TurnoversGrouping grupowanie, int? opiekun, char rodzaj)
        {
            return Kontrahenci(opiekun).Select(Kontrahent).ToArray();
        }

        /// <summary>
        /// {net, qty, net from PZ} of the depots' stock as of the date: each depot's latest stock
        /// row on or before it.
        /// </summary>
        public decimal[] ZwrocMagazynNetto(DateTime data, int filia, int magazyn)
        {
            List<StanMagazynu> stany = Dane.Stany
                .Where(x => x.Data <= data.Date && (filia == 0 || x.Filia == filia) && (magazyn == 0 || x.Magazyn == magazyn))
                .GroupBy(x => new { x.Filia, x.Magazyn })
                .Select(x => x.OrderBy(y => y.Data).Last())
                .ToList();

            return new[] { stany.Sum(x => x.Netto), stany.Sum(x => x.Ilosc), stany.Sum(x => x.NettoPz) };
        }

        /// <summary>
        /// Export rows per contractor with sales: "abbreviation|net|gross|margin|qty|supervisor
        /// name|VAT|company name|country type|city|route code".
        /// </summary>
        public string[] ZwrocObrotyEksportNew(DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun)
        {
            ILookup<int, Obrot> obroty = Filtruj(Dane.Sprzedaz, dataOd, dataDo, filia, magazyn, kierownik, opiekun).ToLookup(x => x.Kontrahent);
            return Kontrahenci(null)
                .Where(x => obroty.Contains(x.Kontr_id))
                .Select(x => Wiersz(x.Skrot, obroty[x.Kontr_id]) + "|"
                    + string.Join("|", Dane.NazwaUzytkownika(x.Opiekun), x.Nip, x.Nazwa, x.Rodzaj, x.Miejscowosc, x.Trasa))
                .ToArray();
        }

        /// <summary>
        /// {net, gross} of services; contractor 0 = all.
        /// </summary>
        public decimal[] ZwrocObrotyUslugiSzczegoly(DateTime dataOd, DateTime dataDo, int kontrahent, string prefiks, int filia, int magazyn, int kierownik, int? opiekun)
        {
            return Wartosc(Dane.Uslugi, dataOd, dataDo, kontrahent, prefiks, filia, magazyn, kierownik, opiekun);
        }

        public decimal[] ZwrocObrotyUslugiSuma(DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun)
        {
            return Wartosc(Dane.Uslugi, dataOd, dataDo, 0, null, filia, magazyn, kierownik, opiekun);
        }

        public decimal[] ZwrocWartSerwis(int kontrahent, string prefiks, DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun)
        {
            return Wartosc(Dane.Uslugi, dataOd, dataDo, kontrahent, prefiks, filia, magazyn, kierownik, opiekun);
        }

        public decimal[] ZwrocWartSerwisSuma(DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun)
        {
            return Wartosc(Dane.Uslugi, dataOd, dataDo, 0, null, filia, magazyn, kierownik, opiekun);
        }

        /// <summary>
        /// {net, gross} of regenerations; contractor 0 = all.
        /// </summary>
        public decimal[] ZwrocWartPrzerobien(int kontrahent, string prefiks, DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun, char rodzaj)
        {
            return Wartosc(Dane.Przerobki, dataOd, dataDo, kontrahent, prefiks, filia, magazyn, kierownik, opiekun);
        }

        public decimal[] ZwrocWartPrzerobienSuma(DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun, char rodzaj, char rodzaj2)
        {
            return Wartosc(Dane.Przerobki, dataOd, dataDo, 0, null, filia, magazyn, kierownik, opiekun);
        }

        /// <summary>
        /// The date of the first sales line.
        /// </summary>
        public DateTime ZwrocMinDateDokumentow()
        {
            return Dane.Sprzedaz.Min(x => x.Data);
        }

        /// <summary>
        /// "year|month|days|net|gross|margin|margin %|purchases|depot net|all depots net" per
        /// archived month.
        /// </summary>
        public string[] ZwrocObrotyArchiwalne_Miesiac()
        {
            return Dane.Archiwum.Select(x => WierszArchiwum(x.Rok + "|" + x.Miesiac, new[] { x }, true)).ToArray();
        }

        /// <summary>
        /// "year|days|net|…" per year, summed from its months; the stock is that of its last month.
        /// </summary>
        public string[] ZwrocObrotyArchiwalne_Rok()
        {
            return Dane.Archiwum.GroupBy(x => x.Rok).Select(x => WierszArchiwum(x.Key.ToString(), x, true)).ToArray();
        }

        /// <summary>
        /// "first year|net|gross|margin|margin %|purchases|depot net|all depots net" over all
        /// months; the stock is that of the last month.
        /// </summary>
        public string ZwrocObrotyArchiwalne_OgolnaSuma()
        {
            return WierszArchiwum(Dane.Archiwum.Min(x => x.Rok).ToString(), Dane.Archiwum, false);
        }

        /// <summary>
        /// "prefix$index$name$rotation|net|gross|margin|qty" per article of the prefixes, from
        /// the sales of the branches listed (empty list = all).
        /// </summary>
        public string[] ZwrocObrotyArtykulPrefiks(DateTime dataOd, DateTime dataDo, string[] prefiksy, int[] filie)
        {
            return Filtruj(Dane.Sprzedaz, dataOd, dataDo, 0, 0, 0, null)
                .Where(x => ZPrefiksow(prefiksy, x.Prefiks) && (filie.Length == 0 || filie.Contains(x.Filia)))
                .GroupBy(x => x.Indeks)
                .OrderBy(x => x.Key)
                .Select(x => Wiersz(string.Join("$", Dane.Artykuly[x.Key]), x))
                .ToArray();
        }

        private static IEnumerable<Obrot> Filtruj(IEnumerable<Obrot> obroty, DateTime dataOd, DateTime dataDo, int filia, int magazyn, int kierownik, int? opiekun)
        {
            return obroty.Where(x => x.Data >= dataOd.Date && x.Data <= dataDo.Date
                && (filia == 0 || x.Filia == filia)
                && (magazyn == 0 || x.Magazyn == magazyn)
                && (kierownik == 0 || x.Kierownik == kierownik)
                && (opiekun == null || x.Opiekun == opiekun));
        }

        private static bool ZPrefiksow(string[] prefiksy, string prefiks)
        {
            return prefiksy == null || prefiksy.Length == 0 || prefiksy.Contains(prefiks);
        }

        private static string Wiersz(string klucz, IEnumerable<Obrot> obroty)
        {
            return string.Join("|", klucz, obroty.Sum(x => x.Netto), obroty.Sum(x => x.Brutto), obroty.Sum(x => x.Marza), obroty.Sum(x => x.Ilosc));
        }

        private static string[] SumyPrefiksow(IEnumerable<Obrot> obroty)
        {
            return obroty.GroupBy(x => x.Prefiks).OrderBy(x => x.Key).Select(x => Wiersz(x.Key, x)).ToArray();
        }

        private static string[] SumyKontrahentow(int[] kontrahenci, IEnumerable<Obrot> obroty, bool potencjaly)
        {
            ILookup<int, Obrot> wgKontrahenta = obroty.ToLookup(x => x.Kontrahent);
            return kontrahenci
                .Where(wgKontrahenta.Contains)
                .Select(id =>
                {
                    CLKontrahent kontrahent = potencjaly ? CLKontrahent.ZaladujKontrahenta(id) : null;
                    return Wiersz(id.ToString(), wgKontrahenta[id]) + "|"
                        + (kontrahent?.PotencjalCalkowity ?? 0) + "|" + (kontrahent?.PotencjalMp ?? 0);
                })
                .ToArray();
        }

        /// <summary>
        /// The contractors of a supervisor (null = all) by abbreviation.
        /// </summary>
        private static IEnumerable<CLKontrahent> Kontrahenci(int? opiekun)
        {
            return Dane.Kontrahenci.Where(x => opiekun == null || x.Opiekun == opiekun).OrderBy(x => x.Skrot, StringComparer.CurrentCulture);
        }

        private static string Kontrahent(CLKontrahent kontrahent)
        {
            return string.Join("|", kontrahent.Skrot, kontrahent.Kontr_id, Dane.NazwaUzytkownika(kontrahent.Opiekun));
        }

        private static decimal[] Wartosc(List<Obrot> zrodlo, DateTime dataOd, DateTime dataDo, int kontrahent, string prefiks, int filia, int magazyn, int kierownik, int? opiekun)
        {
            List<Obrot> obroty = Filtruj(zrodlo, dataOd, dataDo, filia, magazyn, kierownik, opiekun)
                .Where(x => (kontrahent == 0 || x.Kontrahent == kontrahent) && (string.IsNullOrEmpty(prefiks) || x.Prefiks == prefiks))
                .ToList();
            return new[] { obroty.Sum(x => x.Netto), obroty.Sum(x => x.Brutto) };
        }

        private static string WierszArchiwum(string klucz, IEnumerable<ArchiwumMiesiac> miesiace, bool zDniami)
        {
            List<ArchiwumMiesiac> lista = miesiace.OrderBy(x => x.Rok).ThenBy(x => x.Miesiac).ToList();
            decimal netto = lista.Sum(x => x.Netto), marza = lista.Sum(x => x.Marza);
            decimal marzaProcent = netto == 0 ? 0 : Math.Round(marza / netto * 100, 2, MidpointRounding.AwayFromZero);
            ArchiwumMiesiac ostatni = lista.Last();

            IEnumerable<string> wartosci = new[] { netto, lista.Sum(x => x.Brutto), marza, marzaProcent, lista.Sum(x => x.Zakupy), ostatni.MagazynNetto, ostatni.WszystkieMagazynyNetto }
                .Select(x => x.ToString("N2"));
            return string.Join("|", (zDniami ? new[] { klucz, lista.Sum(x => x.Dni).ToString() } : new[] { klucz }).Concat(wartosci));
        }
    }
}
