using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;


namespace SelroTro.TabelaObrotow
{
  /// <summary>
  /// Okno prezentuje dane o obrotach archiwalnych. 
  /// </summary>
  public partial class FmObrotyArchiwalne : Form
  {
    Dictionary<string, ObrotyRok> obrotyRok;
    Dictionary<string, ObrotyMiesiac> obrotyMiesiac;
    string daneOgolne;


    /// <summary>
    /// Loading must finish before the tree is built, because the tree reads both dictionaries and
    /// the summary string.
    /// </summary>
    public FmObrotyArchiwalne()
    {
      this.InitializeComponent();
      PobierzDaneArchiwalne();
      WypelnijTabeleDat();
    }

    /// <summary>
    /// Metoda pobiera dane do tabeli obrotów archiwalnych.
    /// </summary>
    private void PobierzDaneArchiwalne()
    {
      // All three archive reads come from one ZWObroty instance; each result is a set of
      // '|'-separated records.
      ZWObroty zwObroty = new ZWObroty();

      string[] obrotyRokTemp = zwObroty.ZwrocObrotyArchiwalne_Rok();
      string[] obrotyMiesiacTemp = zwObroty.ZwrocObrotyArchiwalne_Miesiac();
      daneOgolne = zwObroty.ZwrocObrotyArchiwalne_OgolnaSuma();

      // These run after daneOgolne is set, but nothing here depends on it; only the tree-building
      // step does.
      WypelnijObrotyRok(obrotyRokTemp);
      WypelnijObrotyMiesiac(obrotyMiesiacTemp);
    }

    /// <summary>
    /// Metoda wypełnia obiekt listy z danymi obrotu rocznego. Klucz to rok. Wartość klasa
    /// ObrotyRok z polami rok, dni obrot netto, obrot brutto, marza netto itd...
    /// </summary>
    /// <param name="iObrotyRok"></param>
    private void WypelnijObrotyRok(string[] iObrotyRok)
    {
      // The dictionary is rebuilt on every call, so the field never holds data from an earlier
      // load.
      obrotyRok = new Dictionary<string, ObrotyRok>();
      foreach (string s in iObrotyRok)
      {
        // Field positions come from ObrotRok. A record with fewer fields than
        // WszystkieMagazynyNetto + 1 throws IndexOutOfRangeException.
        string[] dane = s.Split('|');

        string rok = dane[(int)ObrotRok.Rok];
        string dni = dane[(int)ObrotRok.Dni];
        string obrot_netto = dane[(int)ObrotRok.Netto];
        string obrot_brutto = dane[(int)ObrotRok.Brutto];
        string marza_netto = dane[(int)ObrotRok.MarzaNetto];
        string marza_procent = dane[(int)ObrotRok.MarzaProcent];
        string zakup_netto = dane[(int)ObrotRok.ZakupyNetto];
        string mag_netto_koniec_roku = dane[(int)ObrotRok.MagazynNetto];
        string wsz_mag_netto_koniec_roku = dane[(int)ObrotRok.WszystkieMagazynyNetto];

        // Dictionary.Add throws ArgumentException if the same year appears twice, so the source
        // must give one record per year.
        obrotyRok.Add(rok, new ObrotyRok(rok, dni, obrot_netto, obrot_brutto, marza_netto, marza_procent,
          zakup_netto, mag_netto_koniec_roku, wsz_mag_netto_koniec_roku));
      }
    }

    /// <summary>
    /// Metoda wypełnia obiekt listy z danymi obrotu miesięcznego. klucz to rok_miesiąc.
    /// Wartość klasa ObrotyMiesiac z polami rok, miesiąc, dni obrot netto, obrot brutto, 
    /// marza netto itd...
    /// </summary>
    /// <param name="iObrotyMiesiac"></param>
    private void WypelnijObrotyMiesiac(string[] iObrotyMiesiac)
    {
      obrotyMiesiac = new Dictionary<string, ObrotyMiesiac>();
      foreach (string s in iObrotyMiesiac)
      {
        // Field positions come from ObrotMiesiac. Its indexes sit one higher than ObrotRok's from
        // Dni onward, because the month field comes second.
        string[] dane = s.Split('|');
        string rok = dane[(int)ObrotMiesiac.Rok];
        string miesiac = dane[(int)ObrotMiesiac.Miesiac];
        string dni = dane[(int)ObrotMiesiac.Dni];
        string obrot_netto = dane[(int)ObrotMiesiac.Netto];
        string obrot_brutto = dane[(int)ObrotMiesiac.Brutto];
        string marza_netto = dane[(int)ObrotMiesiac.MarzaNetto];
        string marza_procent = dane[(int)ObrotMiesiac.MarzaProcent];
        string zakup_netto = dane[(int)ObrotMiesiac.ZakupyNetto];
        string mag_netto_koniec_roku = dane[(int)ObrotMiesiac.MagazynNetto];
        string wsz_mag_netto_koniec_roku = dane[(int)ObrotMiesiac.WszystkieMagazynyNetto];

        // The key is built from the raw text of the year and month fields. The lookup in
        // UzupelnijDaneMiesiac builds it from int.ToString(), so the source must write months
        // without a leading zero ("3", not "03").
        string klucz = dajKlucz(rok, miesiac);
        // Add throws on a repeated year/month pair.
        obrotyMiesiac.Add(klucz, new ObrotyMiesiac(rok, miesiac, dni, obrot_netto, obrot_brutto, marza_netto, marza_procent,
          zakup_netto, mag_netto_koniec_roku, wsz_mag_netto_koniec_roku));
      }
    }


    /// <summary>
    /// Metoda zwraca klucz, który formowany jest na bazie podanych parametrów.
    /// </summary>
    /// <param name="rok">Rok kalendarzowy.</param>
    /// <param name="miesiac">Miesiąc.</param>
    /// <returns>Rok_miesiac</returns>
    private string dajKlucz(string rok, string miesiac)
    {
      // Example: rok "2015" and miesiac "3" give "2015_3".
      string x = string.Format("{0}_{1}", rok, miesiac);
      return x;
    }



    /// <summary>
    /// Metoda wypełnia tabelę obrotów archiwalnych odpowiednimi datami. Jest to powiązane z tym co zwróci funkcja
    /// ZwrocObrotyArchiwalne zwrotnicy w części dotyczącej obrotu rocznego i miesięcznego.
    /// </summary>
    private void WypelnijTabeleDat()
    {
      ContainerListViewItem clvRokMiesiac = new ContainerListViewItem();
      ContainerListViewItem clvRok = new ContainerListViewItem();

      // The total row must be added first. Every later step reaches the year rows through
      // Items[0].
      WypelnijOgolem();
      // Years run from the first year in the summary to the current year. If that first year is
      // later than now, the tree holds only the total row.
      int iRokMin = dajMinimalnyRok();
      DateTime daData = new DateTime(iRokMin, 1, 1);

      for (int iRok = daData.Year; iRok <= DateTime.Now.Year; iRok++)
      {
        clvRok = new ContainerListViewItem(iRok.ToString());
        clvRok.Font = new Font("Arial", 10, FontStyle.Regular);
        // Years with no record still get a row, which shows only the year label.
        UzupelnijDaneRok(clvRok, iRok);

        this.clvSzczegoly.Items[0].Items.Add(clvRok);

        for (int iMiesiac = 1; iMiesiac <= 12; iMiesiac++)
        {
          // This keeps future months out. The current month stays in, because its first day at
          // midnight is earlier than now. For example, on 15 March only January to March are
          // listed for that year.
          if (new DateTime(iRok, iMiesiac, 1) >= DateTime.Now)
            break;

          clvRokMiesiac = new ContainerListViewItem(((Month)iMiesiac).ToString());
          clvRokMiesiac.Font = new Font("Arial", 9, FontStyle.Regular);
          UzupelnijDaneMiesiac(clvRokMiesiac, iRok, iMiesiac);

          // The last child of the total row is the year just added above, so the month goes under
          // its own year.
          this.clvSzczegoly.Items[0].Items[this.clvSzczegoly.Items[0].Items.Count - 1].Items.Add(clvRokMiesiac);
        }
      }

      // Only the total row is expanded, so the years show and the months stay collapsed.
      this.clvSzczegoly.Items[0].Expanded = true;
    }


    /// <summary>
    /// Metoda zwraca minimalny rok dla raportu, odczytany z danych ogólnych.
    /// </summary>
    /// <returns>ROK_MIN</returns>
    private int dajMinimalnyRok()
    {
      // Convert.ToInt32 throws FormatException if the first summary field is not a whole number.
      int iRok = Convert.ToInt32(daneOgolne.Split('|')[(int)ObrotOgolne.MinRok]);
      return iRok;
    }


    /// <summary>
    /// Metoda wypełnia element ogólny z rzędem danych.
    /// </summary>
    private void WypelnijOgolem()
    {
      // Field positions come from ObrotOgolne. The first field is the minimum year, so the totals
      // start at index 1.
      string[] dane = daneOgolne.Split('|');

      // The summary's WszystkieMagazynyNetto field is read by position but not shown. The row has
      // the same six value columns as the year and month rows.
      ContainerListViewItem clvRokO = new ContainerListViewItem("Ogółem");
      clvRokO.Font = new Font("Arial", 10, FontStyle.Bold);

      //NETTO
      ContainerListViewSubItem lSub = new ContainerListViewSubItem((int)ObrotyKalendarz.Netto);
      lSub.Text = dane[(int)ObrotOgolne.Netto];
      clvRokO.SubItems.Add(lSub);

      //BRUTTO
      lSub = new ContainerListViewSubItem((int)ObrotyKalendarz.Brutto);
      lSub.Text = dane[(int)ObrotOgolne.Brutto];
      clvRokO.SubItems.Add(lSub);

      //MARZA NETTO
      lSub = new ContainerListViewSubItem((int)ObrotyKalendarz.MarzaNetto);
      lSub.Text = dane[(int)ObrotOgolne.MarzaNetto];
      clvRokO.SubItems.Add(lSub);

      //MARZA PROCENT
      lSub = new ContainerListViewSubItem((int)ObrotyKalendarz.MarzaProcent);
      lSub.Text = dane[(int)ObrotOgolne.MarzaProcent];
      clvRokO.SubItems.Add(lSub);

      //ZAKUP
      lSub = new ContainerListViewSubItem((int)ObrotyKalendarz.ZakupyNetto);
      lSub.Text = dane[(int)ObrotOgolne.ZakupyNetto];
      clvRokO.SubItems.Add(lSub);

      //MAGAZYN NETTO KONIEC ROKU
      lSub = new ContainerListViewSubItem((int)ObrotyKalendarz.MagazynNetto);
      lSub.Text = dane[(int)ObrotOgolne.MagazynNetto];
      clvRokO.SubItems.Add(lSub);

      // This must be the first top-level item, because WypelnijTabeleDat refers to it as Items[0].
      clvSzczegoly.Items.Add(clvRokO);
    }



    /// <summary>
    /// Metoda uzupełnia dane dotyczące roku kalendarzowego.
    /// </summary>
    /// <param name="ioListaRok">Parametr wyjściowy. Referencja do elementu listy wypełnionego rokiem kalendarzowym.</param>
    /// <param name="irok">Parametr wejściowy. Rok kalendarzowy.</param>
    private void UzupelnijDaneRok(ContainerListViewItem ioListaRok, int irok)
    {
      ObrotyRok obrotRok = null;
      string iRok = irok.ToString();
      // A missing year returns before any sub-item is added, which leaves an empty row rather than
      // an error.
      if (obrotyRok.ContainsKey(iRok))
        obrotRok = obrotyRok[iRok];
      else
        return;

      //NETTO
      ContainerListViewSubItem lSubItemRok = new ContainerListViewSubItem((int)ObrotyKalendarz.Netto);
      // Sub-items are numbered from ObrotyKalendarz, which starts at 1. This keeps the values
      // clear of the label in the first column.
      lSubItemRok.Text = obrotRok.obrot_netto;
      ioListaRok.SubItems.Add(lSubItemRok);

      //BRUTTO
      lSubItemRok = new ContainerListViewSubItem((int)ObrotyKalendarz.Brutto);
      lSubItemRok.Text = obrotRok.obrot_brutto;
      ioListaRok.SubItems.Add(lSubItemRok);

      //MARZA NETTO
      lSubItemRok = new ContainerListViewSubItem((int)ObrotyKalendarz.MarzaNetto);
      lSubItemRok.Text = obrotRok.marza_netto;
      ioListaRok.SubItems.Add(lSubItemRok);

      //MARZA PROCENT
      lSubItemRok = new ContainerListViewSubItem((int)ObrotyKalendarz.MarzaProcent);
      lSubItemRok.Text = obrotRok.marza_procent;
      ioListaRok.SubItems.Add(lSubItemRok);

      //ZAKUP NETTO
      lSubItemRok = new ContainerListViewSubItem((int)ObrotyKalendarz.ZakupyNetto);
      lSubItemRok.Text = obrotRok.zakup_netto;
      ioListaRok.SubItems.Add(lSubItemRok);

      //MAGAZYN NETTO KONIEC ROKU
      lSubItemRok = new ContainerListViewSubItem((int)ObrotyKalendarz.MagazynNetto);
      lSubItemRok.Text = obrotRok.mag_netto_koniec_roku;
      ioListaRok.SubItems.Add(lSubItemRok);
    }



    /// <summary>
    /// Metoda wypełnia dane dotyczace miesiąca.
    /// </summary>
    /// <param name="ioListaMiesiac">Parametr wyjściowy. Referencja do elementu listy wypełnionego miesiącem</param>
    /// <param name="irok">Parametr wejściowy. Rok kalendarzowy.</param>
    /// <param name="imiesiac">Parametr wejściowy. Miesiąc.</param>
    private void UzupelnijDaneMiesiac(ContainerListViewItem ioListaMiesiac, int irok, int imiesiac)
    {
      ObrotyMiesiac obrotMiesiac = null;
      string klucz = dajKlucz(irok.ToString(), imiesiac.ToString());
      // The key must match dajKlucz as used in WypelnijObrotyMiesiac. A month with no record stays
      // as a label-only row.
      if (obrotyMiesiac.ContainsKey(klucz))
        obrotMiesiac = obrotyMiesiac[klucz];
      else
        return;

      //NETTO
      ContainerListViewSubItem clvSubItem = new ContainerListViewSubItem((int)ObrotyKalendarz.Netto);
      clvSubItem.Text = obrotMiesiac.obrot_netto;
      ioListaMiesiac.SubItems.Add(clvSubItem);

      //BRUTTO
      clvSubItem = new ContainerListViewSubItem((int)ObrotyKalendarz.Brutto);
      clvSubItem.Text = obrotMiesiac.obrot_brutto;
      ioListaMiesiac.SubItems.Add(clvSubItem);

      //MARZA NETTO
      clvSubItem = new ContainerListViewSubItem((int)ObrotyKalendarz.MarzaNetto);
      clvSubItem.Text = obrotMiesiac.marza_netto;
      ioListaMiesiac.SubItems.Add(clvSubItem);

      //MARZA PROCENT
      clvSubItem = new ContainerListViewSubItem((int)ObrotyKalendarz.MarzaProcent);
      clvSubItem.Text = obrotMiesiac.marza_procent;
      ioListaMiesiac.SubItems.Add(clvSubItem);

      //ZAKUP NETTO
      clvSubItem = new ContainerListViewSubItem((int)ObrotyKalendarz.ZakupyNetto);
      clvSubItem.Text = obrotMiesiac.zakup_netto;
      ioListaMiesiac.SubItems.Add(clvSubItem);

      //MAGAZYN NETTO KONIEC MIESIĄCA

      clvSubItem = new ContainerListViewSubItem((int)ObrotyKalendarz.MagazynNetto);
      // The month record keeps its end-of-month stock value in the field named
      // mag_netto_koniec_roku.
      clvSubItem.Text = obrotMiesiac.mag_netto_koniec_roku;
      ioListaMiesiac.SubItems.Add(clvSubItem);
    }


    #region klasy pomocnicze
    /// <summary>
    /// Klasa stanowi zasobnik danych obrotu rocznego.
    /// </summary>
    internal class ObrotyRok
    {
      /// <summary>
      /// All values are kept as the text received and displayed unchanged. No parsing or rounding
      /// happens here.
      /// </summary>
      internal string rok;
      internal string dni;
      internal string obrot_netto;
      internal string obrot_brutto;
      internal string marza_netto;
      internal string marza_procent;
      internal string zakup_netto;
      internal string mag_netto_koniec_roku;
      internal string wsz_mag_netto_koniec_roku;


      /// <summary>
      /// Konstruktor klasy obrotu rocznego.  
      /// </summary>
      /// <param name="iRok">Rok kalendarzowy</param>
      /// <param name="iDni">Liczba dni, które obejmuje obrót.</param>
      /// <param name="iobrot_netto">Suma obrotu netto dla okresu.</param>
      /// <param name="iobrot_brutto">Suma obrotu brutto dla okresu.</param>
      /// <param name="imarza_netto">Suma marzy dla okresu.</param>
      /// <param name="imarza_procent">Stosunek procetowy marzy i obrotu netto.</param>
      /// <param name="izakup_netto">Suma zakupu (wg cen zakupu) dla okresu.</param>
      /// <param name="imag_netto_koniec_roku">Stan magazynu na koniec miesiąca wg cen zakupu dla okresu.</param>
      public ObrotyRok (string iRok, string iDni, string iobrot_netto, string iobrot_brutto, string imarza_netto, string imarza_procent,
        string izakup_netto, string imag_netto_koniec_roku, string iwsz_mag_netto_koniec_roku)
      {
        rok = iRok;
        dni = iDni;
        obrot_netto = iobrot_netto;
        obrot_brutto = iobrot_brutto;
        marza_netto = imarza_netto;
        marza_procent = imarza_procent;
        zakup_netto =izakup_netto;
        mag_netto_koniec_roku = imag_netto_koniec_roku;
        wsz_mag_netto_koniec_roku = iwsz_mag_netto_koniec_roku;
      }
    }



    /// <summary>
    /// Klasa stanowi zasobnik danych obrotu miesięcznego.
    /// </summary>
    internal class ObrotyMiesiac
    {
      /// <summary>
      /// Same layout as ObrotyRok with the month added. Values are stored as text.
      /// </summary>
      internal string rok;
      internal string miesiac;
      internal string dni;
      internal string obrot_netto;
      internal string obrot_brutto;
      internal string marza_netto;
      internal string marza_procent;
      internal string zakup_netto;
      internal string mag_netto_koniec_roku;
      internal string wsz_mag_netto_koniec_roku;


      /// <summary>
      /// Konstruktor klasy odpowiadającej za przechowywanie danych o obrotach miesięcznych.
      /// </summary>
      /// <param name="iRok">Rok kalendarzowy</param>
      /// <param name="iMiesiac">Miesiąc</param>
      /// <param name="iDni">Liczba dni, które obejmuje obrót.</param>
      /// <param name="iobrot_netto">Suma obrotu netto dla okresu.</param>
      /// <param name="iobrot_brutto">Suma obrotu brutto dla okresu.</param>
      /// <param name="imarza_netto">Suma marzy dla okresu.</param>
      /// <param name="imarza_procent">Stosunek procetowy marzy i obrotu netto.</param>
      /// <param name="izakup_netto">Suma zakupu (wg cen zakupu) dla okresu.</param>
      /// <param name="imag_netto_koniec_roku">Stan magazynu na koniec miesiąca wg cen zakupu dla okresu.</param>
      public ObrotyMiesiac(string iRok, string iMiesiac, string iDni, string iobrot_netto, string iobrot_brutto, string imarza_netto, string imarza_procent,
        string izakup_netto, string imag_netto_koniec_roku, string iwsz_mag_netto_koniec_roku)
      {
        rok = iRok;
        miesiac = iMiesiac;
        dni = iDni;
        obrot_netto = iobrot_netto;
        obrot_brutto = iobrot_brutto;
        marza_netto = imarza_netto;
        marza_procent = imarza_procent;
        zakup_netto = izakup_netto;
        mag_netto_koniec_roku = imag_netto_koniec_roku;
        wsz_mag_netto_koniec_roku = iwsz_mag_netto_koniec_roku;
      }
    }
    #endregion




    /// <summary>
    /// Enumerant informuje o kolejności danych w zwracanym stringu przez 'ZwrocObrotyArchiwalne' z klasy Zwrotnica.
    /// Zawsze jest tak, że w zwracanym stringu z metody
    /// jest pierwszy rok, miesiąc, dni trwania, a zaraz za nimi dane np. sprzedaży
    /// </summary>
    private enum ObrotMiesiac
    {
      /// <summary>
      /// Record positions for one month. The constant values must match the field order the source
      /// sends.
      /// </summary>
      Rok = 0,
      ///kolejny 2
      Miesiac = 1,
      ///kolejny 3
      Dni = 2,
      ///kolejny 4
      Netto = 3,
      ///kolejny 5
      Brutto = 4,
      ///kolejny 6
      MarzaNetto = 5,
      ///kolejny 7
      MarzaProcent = 6,
      ///kolejny 8
      ZakupyNetto = 7,
      ///kolejny 9
      MagazynNetto = 8,
      WszystkieMagazynyNetto = 9
    }

    /// <summary>
    /// Enumeracja danych obrotow ogolnych.
    /// </summary>
    private enum ObrotOgolne
    {
      /// <summary>
      /// Odloaczenie roku minimalnego.
      /// </summary>
      MinRok = 0,

      /// <summary>
      /// Dane o obrocie netto.
      /// </summary>
      Netto = 1,

      /// <summary>
      /// Dane o obrocie brutto.
      /// </summary>
      Brutto = 2,


      /// <summary>
      /// Dane o marzy netto.
      /// </summary>
      MarzaNetto = 3,


      /// <summary>
      /// Procentowa wartość marzy.
      /// </summary>
      MarzaProcent = 4,


      /// <summary>
      /// Zakup netto czyli wartość zakupu wszystkich dóbr w sklepie.
      /// </summary>
      ZakupyNetto = 5,


      /// <summary>
      /// Stan magazynu netto czyli wartość towaru w magazynie z otwartych miesięcy.
      /// </summary>
      MagazynNetto = 6,


      /// <summary>
      /// Stan magazynu netto czyli wartość towaru w magazynie z otwartych miesięcy.
      /// </summary>
      WszystkieMagazynyNetto = 7
    }

    /// <summary>
    /// Enumeracja danych obrotu roku.
    /// </summary>
    private enum ObrotRok
    {
      //ROK
      Rok = 0,

      /// <summary>
      /// Liczba dni obejmujaca raport obrotu w danym roku.
      /// </summary>
      Dni = 1, 

      /// <summary>
      /// Dane o obrocie netto.
      /// </summary>
      Netto = 2,

      /// <summary>
      /// Dane o obrocie brutto.
      /// </summary>
      Brutto = 3,

      /// <summary>
      /// Dane o marzy netto.
      /// </summary>
      MarzaNetto = 4,

      /// <summary>
      /// Procentowa wartość marzy.
      /// </summary>
      MarzaProcent = 5,

      /// <summary>
      /// Zakup netto czyli wartość zakupu wszystkich dóbr w sklepie.
      /// </summary>
      ZakupyNetto = 6,

      /// <summary>
      /// Stan magazynu netto czyli wartość towaru w magazynie z otwartych miesięcy.
      /// </summary>
      MagazynNetto = 7,

      /// <summary>
      /// Stan magazynu netto czyli wartość towaru w magazynie z otwartych miesięcy.
      /// </summary>
      WszystkieMagazynyNetto = 8
    }

    /// <summary>
    /// Sub-item numbers for the tree columns. Data and Dni are never used in this window.
    /// </summary>
    private enum ObrotyKalendarz
    {
      /// <summary>
      /// Wartośc daty od i do, czyli zakres trwania analizy.
      /// </summary>
      Data = 1,

      /// <summary>
      /// Ilość dni w okresie mieszczącym analizę.
      /// </summary>
      Dni = 2,

      /// <summary>
      /// Dane o obrocie netto.
      /// </summary>
      Netto = 3,

      /// <summary>
      /// Dane o obrocie brutto.
      /// </summary>
      Brutto = 4,


      /// <summary>
      /// Dane o marzy netto.
      /// </summary>
      MarzaNetto = 5,


      /// <summary>
      /// Procentowa wartość marzy.
      /// </summary>
      MarzaProcent = 6,


      /// <summary>
      /// Zakup netto czyli wartość zakupu wszystkich dóbr w sklepie.
      /// </summary>
      ZakupyNetto = 7,


      /// <summary>
      /// Stan magazynu netto czyli wartość towaru w magazynie z otwartych miesięcy.
      /// </summary>
      MagazynNetto = 8,


      /// <summary>
      /// Stan magazynu netto czyli wartość towaru w magazynie z otwartych miesięcy.
      /// </summary>
      WszystkieMagazynyNetto = 9        
    }



    #region zdarzenia
    /// <summary>
    /// EventHandler, który obsługuje aktywność klawiszy na oknie Obroty Archiwalne. 
    /// Jeśli zostanie wduszony klawisz [Escape] to okno zostanie zamknięte.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FmObrotyArchiwalne_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyData includes modifier keys, so Shift+Escape and similar combinations do not close the
      // window.
      if (e.KeyData == Keys.Escape)
        Close();
    }


    /// <summary>
    /// EventHandler, reaguje na naciśniecie button-a btZamknij i następuje zamknięcie okna Obroty Archiwalne.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btZamknij_Click(object sender, EventArgs e)
    {
      Close();
    }
    #endregion
  }
}
