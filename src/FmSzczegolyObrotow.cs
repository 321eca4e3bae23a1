using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.TabelaObrotow
{
  /// <summary>
  /// Okno prezentujące szczegóły grupy obrotu: klasy, prefiksu, wydziału. 
  /// </summary>
  public partial class FmSzczegolyObrotow : Form
  {
    private CLAkcja anMarza;
    private DataSet dsExport;
    private DataTable dtExport;

    #region Konstruktor
    /// <summary>
    /// Konstruktor okna szczegółów prefiksu.
    /// </summary>
    /// <param name="prefiks">Właściwe dane do analizy.</param>
    /// <param name="dataOd">Data początku okresu, dla którego zbieramy dane.</param>
    /// <param name="dataDo">Data końca okresu, dla którego zbieramy dane.</param>
    public FmSzczegolyObrotow(string prefiks, DateTime dataOd, DateTime dataDo)
    {
      this.InitializeComponent();
      // The constructor argument "PRC" decides whether margins are shown. Its Enabled flag
      // controls the margin columns in WypelnijDane.
      anMarza = new CLAkcja("PRC");//Odczyta dane tak jakby uprawnienie MarzaObroPre = True
      // The DataSet name includes the prefix, so each export is tied to the prefix being shown.
      dsExport = new DataSet(" prefiks " + prefiks);
      dtExport = new DataTable();

      dsExport.Tables.Add(dtExport);
      // The table columns must exist before WypelnijDane writes values to them by index.
      StworzTabele();

      FmProgressMaly mPostep = new FmProgressMaly();
      mPostep.Pokaz();

      ZWObroty zwObroty = new ZWObroty();

      // An end date of today or later is moved back to yesterday. For example, opening the window
      // on 10 May with an end date of 31 May fetches data up to 9 May.
      if (dataDo >= DateTime.Now.Date)
      {
        dataDo = DateTime.Now.AddDays(-1).Date;
      }

      // One prefix is passed, with an empty int array as the last argument.
      string[] dane;
      try
      {
        dane = zwObroty.ZwrocObrotyArtykulPrefiks(dataOd, dataDo, new string[] { prefiks }, new int[0]);
      }
      finally
      {
        mPostep.Zamknij();
      }
      WypelnijDane(dane);
      this.Text = " Prefiks " + prefiks;
    }
    #endregion


    /// <summary>
    /// Metoda tworzy odpowiednie nagłówki i tworzy przygotowuje strukturę do wyeksportowania do EXCELA.
    /// </summary>
    private void StworzTabele()
    {
      //Kolumny główne
      clvSzczegoly.Columns.Add("Prefiks", 50, ContentAlignment.MiddleLeft).SortDataType = SortDataType.String;
      // The column order here sets the SubItems and DataRow indexes used in WypelnijDane. Both
      // lists must stay in the same order.
      clvSzczegoly.Columns.Add("Indeks", 100, ContentAlignment.MiddleLeft).SortDataType = SortDataType.String;
      clvSzczegoly.Columns.Add("Nazwa", 250, ContentAlignment.MiddleLeft).SortDataType = SortDataType.String;
      clvSzczegoly.Columns.Add("Rotacja", 50, ContentAlignment.MiddleCenter).SortDataType = SortDataType.String;
      clvSzczegoly.Columns.Add("Netto ", 120, ContentAlignment.MiddleRight).SortDataType = SortDataType.Double;
      clvSzczegoly.Columns.Add("Brutto ", 120, ContentAlignment.MiddleRight).SortDataType = SortDataType.Double;
      clvSzczegoly.Columns.Add("Marża", 100, ContentAlignment.MiddleRight).SortDataType = SortDataType.Double;
      clvSzczegoly.Columns.Add("Marża %", 100, ContentAlignment.MiddleRight).SortDataType = SortDataType.Double;
      clvSzczegoly.Columns.Add("Ilość", 80, ContentAlignment.MiddleCenter).SortDataType = SortDataType.Double;            

      dtExport.Columns.Add("Prefiks");
      dtExport.Columns.Add("Indeks");
      dtExport.Columns.Add("Nazwa");
      dtExport.Columns.Add("Rotacja");
      // The numeric columns are decimal, so Excel receives numbers rather than formatted text.
      dtExport.Columns.Add("Netto", typeof(decimal));
      dtExport.Columns.Add("Brutto", typeof(decimal));
      dtExport.Columns.Add("Marża", typeof(decimal));
      dtExport.Columns.Add("Marża %", typeof(decimal));
      dtExport.Columns.Add("Ilość", typeof(decimal));
    }


    /// <summary>
    /// Metoda wypełnia tabelę danymi wg. Utworzonych już kolumn.
    /// </summary>
    /// <param name="dane"></param>
    private void WypelnijDane(string[] dane)
    {
      // BeginUpdate and EndUpdate wrap the loop, so the list is not redrawn for each added row.
      clvSzczegoly.BeginUpdate();
      foreach(string s in dane)
      {
        DataRow dr = dtExport.NewRow();

        // Each record has five '|' fields: text parts joined by '$', then netto, brutto, margin
        // and quantity.
        string[] x = s.Split('|');

        //wartości nazw kolumn z bazy
        //ArtPrefiks, ArtIndeks, ArtNazwa, ArtRotacja, ArtWartNetto, ArtWartBrutto, ArtWartMarza, ArtIlosc

        string[] artykul = x[0].Split('$');

        // Netto, brutto, margin and quantity are taken from fields 1 to 4 of each record.
        decimal wartoscNetto = PBExtensions.ToDecimal(x[1]);
        decimal wartoscBrutto = PBExtensions.ToDecimal(x[2]);
        decimal wartoscMarza = PBExtensions.ToDecimal(x[3]);
        decimal wartoscIlosc = PBExtensions.ToDecimal(x[4]);


        // The row starts with empty text. Every column is then filled through SubItems by index.
        ContainerListViewItem clvItem = clvSzczegoly.Items.Add("");

        //Prefiks
        clvItem.SubItems[0].Text = artykul[0];
        dr[0] = artykul[0];

        //Indeks
        clvItem.SubItems[1].Text = artykul[1];
        dr[1] = artykul[1];

        //Nazwa
        clvItem.SubItems[2].Text = artykul[2];
        dr[2] = artykul[2];

        //Rotacja
        clvItem.SubItems[3].Text = artykul[3];
        dr[3] = artykul[3];

        //Wartość Netto
        clvItem.SubItems[4].Text = wartoscNetto.ToString("### ### ##0.00");
        dr[4] = wartoscNetto;

        //Wartość Brutto
        clvItem.SubItems[5].Text = wartoscBrutto.ToString("### ### ##0.00");
        dr[5] = wartoscBrutto;


        //Wartości marży będą różne ze względu na uprawnienia użytkownika
        if (anMarza.Enabled)
        {
          //Marża
          clvItem.SubItems[6].Text = wartoscMarza.ToString("### ### ##0.00");
          dr[6] = wartoscMarza;

          //Marża %
          decimal marzaProcent = 0;
          if (wartoscNetto != 0)
          {
            // Example: a margin of 25 on a netto of 200 gives 12.50. Rounding is away from zero,
            // so 12.345 becomes 12.35. A zero netto skips the division and leaves the percent at
            // 0.
            marzaProcent = Math.Round((wartoscMarza / wartoscNetto) * 100, 2, MidpointRounding.AwayFromZero);
          }

          clvItem.SubItems[7].Text = marzaProcent.ToString("##0.00");
          dr[7] = marzaProcent;
        }
        else
        {
          //Marża
          clvItem.SubItems[6].Text = "";
          // Without margin rights, the margin cells are blank on screen and DBNull in the export,
          // not zero.
          dr[6] = DBNull.Value;

          //Marża %
          clvItem.SubItems[7].Text = "";
          dr[7] = DBNull.Value;
        }

        //Ilość
        clvItem.SubItems[8].Text = wartoscIlosc.ToString("### ##0");
        dr[8] = wartoscIlosc;

        dtExport.Rows.Add(dr);
      }
      clvSzczegoly.EndUpdate();

      // A row is selected only when the list has rows, because FirstVisibleItem is used only after
      // that check.
      if (clvSzczegoly.Items.Count != 0)
        clvSzczegoly.FirstVisibleItem.Selected = true;
    }


    #region Zdarzenia

    private void btZamknij_Click(object sender, EventArgs e)
    {
      Close();
    }


    private void btExport_Click(object sender, EventArgs e)
    {
      // The table prefix is set to the name of TypDanychExport.FinSob just before export.
      dsExport.Tables[0].Prefix = TypDanychExport.FinSob.ToString();
      CLExport raport = new CLExport();
      // The export covers every row in dtExport, whether or not the on-screen filter hides it.
      raport.ExportExcel(new DataSet[] { dsExport }, "AnalizaSzczegoly", true, "xls");
    }



    /// <summary>
    /// EventHandler, który obsługuje aktywność klawiszy na oknie Szczegóły Obrotów. 
    /// Jeśli zostanie wduszony klawisz [Escape] to okno zostanie zamknięte.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FmSzczegolyObrotow_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        // While a filter is active, Escape clears it. A second Escape then closes the window.
        if (filterTextBox1.Text.Length != 0)
        {
          clvSzczegoly.ResetFilter(true);
        }
        else
        {
          btZamknij_Click(sender, new EventArgs());
        }
      }
    }
    #endregion
  }
}
