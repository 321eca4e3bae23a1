/*
 * Builds the turnover table window and fills its calendar tree of turnovers and depot values. The
 * FmObroty(object) constructor creates the repositories and limits contractors to the current user
 * when that user lacks the all-contractors right. It then loads branches, depots and salesmen into
 * the toolbars and builds the calendar from a total row down through years, months and days. Only
 * the total row gets figures when the tree is built; every other row gets them later through
 * PopulateTurnoversCalendarTable, which picks a handler by the row's tree level. Every figure is
 * read with the _branchId, _depotId and _opiekunKontrId set during construction, and each cell
 * keeps formatted text plus the raw number in Tag.
 */
using SelroTro.Komponenty;
using SelroTro.Komponenty.TreeList;
using SelroTro.ModulBazowy;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Extensions;
using SelroTro.TabelaObrotow.Extensions;
using SelroTro.TabelaObrotow.Models;
using SelroTro.TabelaObrotow.Models.Contractor;
using SelroTro.TabelaObrotow.Models.Enums;
using SelroTro.TabelaObrotow.Models.TurnoverInfo;
using SelroTro.TabelaObrotow.Properties;
using SelroTro.TabelaObrotow.Repositories;
using SelroTro.TabelaObrotow.Repositories.Abstraction;
using SelroTro.TabelaObrotow.Repositories.Parameters;
using SelroTro.TabelaObrotow.Services;
using SelroTro.TabelaObrotow.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using Uzytkownicy = SelroTro.ObiektyDanych.CLUzytkownik;
using Zwrotnica = SelroTro.Zwrotnica;

namespace SelroTro.TabelaObrotow
{
    public partial class FmObroty : FmModulBazowy
    {
        #region FIELDS
        /// <summary>
        /// Right code checked with SprawdzDostep in the constructor; a user without it is limited
        /// to contractors that user supervises, through _opiekunKontrId.
        /// </summary>
        const string ObslugaWszystkichKontrahentow = "KWK";
        /// <summary>
        /// Right code that, together with the "RTH" right, makes the salesmen filter visible in the
        /// toolbar.
        /// </summary>
        const string PodgladObrotowHandlowcow = "RTA";


        /// <summary>
        /// Fonts are chosen per calendar tree level: day rows use the small font, month rows the
        /// normal one, year rows the title font and the total row the bold title font.
        /// </summary>
        private readonly Font _smallFont = new Font(TurnoversConsts.FontName, 8.5f, FontStyle.Regular);
        private readonly Font _normalFont = new Font(TurnoversConsts.FontName, 9f, FontStyle.Regular);
        private readonly Font _titleFont = new Font(TurnoversConsts.FontName, 10f, FontStyle.Regular);
        private readonly Font _titleBoldFont = new Font(TurnoversConsts.FontName, 10f, FontStyle.Bold);

        /// <summary>
        /// Assigned only in the FmObroty(object) constructor; the parameterless constructor leaves
        /// them null.
        /// </summary>
        private readonly ITurnoversRepository _turnoversRepository;
        private readonly IWorthInfoRepository _worthInfoRepository;
        private readonly ITurnoversExportRepository _turnoversExportRepository;

        /// <summary>
        /// Maps salesman display name to user id, filled by FetchSalesmen; names are the keys, so
        /// of two users with the same name only the first id is kept.
        /// </summary>
        private Dictionary<string, int> _contractorsSupervision;
        /// <summary>
        /// Rebuilt by FetchContractors; when not empty, its first entry is a pseudo-contractor with
        /// Id 0 for receipts.
        /// </summary>
        private readonly List<ContractorInfo> _contractorsInfos = new List<ContractorInfo>();
        private TurnoversGrouping _turnoversGrouping;

        /// <summary>
        /// _dateMin is the earliest document date loaded in Init; it sets the first calendar year
        /// and the start of the total row's range. The selected dates bound the range
        /// FetchContractors uses when empty turnovers are hidden.
        /// </summary>
        private DateTime _dateMin, _selectedFromDate, _selectedToDate;


        /// <summary>
        /// False while the checkbox is null or unchecked, so calls made before the control exists
        /// leave service margin out.
        /// </summary>
        private bool ShouldIncludeServiceMargin => includeMarginCheckbox?.Checked == true;

        /// <summary>
        /// Read by every calendar repository call; 0 is the tag given to the all-branches and
        /// all-depots menu entries.
        /// </summary>
        private int _branchId;
        private int _depotId;
        /// <summary>
        /// Null means no supervisor limit; the constructor sets it to the current user's id when
        /// that user lacks the all-contractors right.
        /// </summary>
        private int? _opiekunKontrId;
        private readonly int _opiekunProdId;
        private readonly int _iloscKolGl;

        /// <summary>
        /// Filled once in the constructor from ZwrocPrefiksy for _opiekunProdId.
        /// </summary>
        private readonly List<string> _prefixes;
        private Keys _pageChangeKey;

        private IContainer components;
        private GroupBox gbKalendarz;
        private ContainerListView turnoversCalendarTable;
        private ContainerListViewColumnHeader containerListViewColumnHeader1;
        private ContainerListViewColumnHeader containerListViewColumnHeader2;
        private ContainerListViewColumnHeader containerListViewColumnHeader3;
        private ContainerListViewColumnHeader containerListViewColumnHeader4;
        private ContainerListViewColumnHeader containerListViewColumnHeader5;
        private GroupBox groupBox4;
        private ContainerListView turnoversDetailsTable;
        private TextBox contractorSearchTextBox;
        private ContainerListView turnoversComparisonTable;
        private ContainerListViewColumnHeader containerListViewColumnHeader6;
        private ContainerListViewColumnHeader containerListViewColumnHeader7;
        private ContainerListViewColumnHeader containerListViewColumnHeader8;
        private ContainerListViewColumnHeader containerListViewColumnHeader9;
        private ContainerListViewColumnHeader containerListViewColumnHeader10;
        private ZedGraphControl turnoversGraph;
        private GroupBox groupBox1;
        private GroupBox gbWykres;
        private Label turnoverDetailsTitle;
        private RadioButton showTurnoversComparisonGraphRadioButton;
        private RadioButton showTurnoversCalendarGraphRadioButton;
        private HScrollBar turnoversDetailsPrefixesHorizontalScroll;
        private GroupBox groupBox5;
        private CheckBox showTurnoversDetailsByPrefixesCheckBox;
        private GroupBox groupBox6;
        private CheckBox showMarginGraphCheckBox;
        private CheckBox showNetWorthGraphCheckBox;
        private kLinia kLinia1;
        private kLinia kLinia3;
        private RadioButton showTurnoverDetailsGraphRadioButton;
        private ComboBox turnoverDetailsGroupingComboBox;
        private GroupBox groupBox7;
        private Label turnoversComparisonNetSumLabel;
        private Label label8;
        private Label label9;
        private Label turnoversComparisonNetGrossSumTitleLabel;
        private kLinia kLinia7;
        private Label turnoversComparisonMarginSumLabel;
        private Label turnoversComparisonMarginPercentSumLabel;
        private kLinia kLinia8;
        private ContainerListViewColumnHeader containerListViewColumnHeader11;
        private ContainerListViewColumnHeader containerListViewColumnHeader13;
        private ContainerListViewColumnHeader containerListViewColumnHeader12;
        private Label turnoversComparisonGrossSumLabel;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private SplitContainer splitContainer3;
        private ToolStrip toolStrip0;
        private ToolStripButton turnoversRefreshBtn;
        private ToolStrip toolStrip1;
        private ToolStripLabel branchTitleLabel;
        private ToolStripDropDownButton branchesDropDownButton;
        private ContainerListViewColumnHeader containerListViewColumnHeader14;
        private ToolStripLabel depotTitleLabel;
        private ToolStripDropDownButton depotsDropDownButton;
        private ContextMenuStrip turnoversCalendarContextMenu;
        private ToolStripMenuItem showRelatedDocumentsMenuItem;
        private ContextMenuStrip contractorTurnoversDetailsContextMenu;
        private ToolStripMenuItem showRelatedContractorDocumentsMenuItem;
        private Button showContractorTurnoversFormBtn;
        private ToolStripMenuItem szczegolyKontrahentaToolStripMenuItem;
        private ToolStripMenuItem showContractorTurnoversMenuItem;
        private CheckBox hideEmptyTurnoversCheckBox;
        private ToolStripButton showCurrentDayTurnoversBtn;
        private ToolStripComboBox salesmenComboBox;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel salesmenTitleLabel;
        private ToolStripSeparator toolStripSeparator4;
        private TabControl turnoversCalendarTabControl;
        private TabPage calendarPage;
        private TabPage turnoversTimePeriodsPage;
        private GroupBox timePeriodsRangeGroupBox;
        private Label label12;
        private NumericUpDown edOkres;
        private Label label1;
        private DateTimePicker toDatePicker;
        private Button btPrzeliczZakresDat;
        private Label label3;
        private DateTimePicker fromDatePicker;
        private ComboBox timePeriodTypeComboBox;
        private ContainerListView turnoversByTimePeriodsTable;
        private ContainerListViewColumnHeader containerListViewColumnHeader21;
        private ContainerListViewColumnHeader containerListViewColumnHeader22;
        private ContainerListViewColumnHeader containerListViewColumnHeader23;
        private ContainerListViewColumnHeader containerListViewColumnHeader24;
        private ContainerListViewColumnHeader containerListViewColumnHeader25;
        private ContainerListViewColumnHeader containerListViewColumnHeader26;
        private ContainerListViewColumnHeader containerListViewColumnHeader27;
        private ContainerListViewColumnHeader containerListViewColumnHeader28;
        private ContainerListViewColumnHeader containerListViewColumnHeader15;
        private ContainerListViewColumnHeader containerListViewColumnHeader16;
        private ContainerListViewColumnHeader containerListViewColumnHeader17;
        private ContainerListViewColumnHeader containerListViewColumnHeader18;
        private ContainerListViewColumnHeader containerListViewColumnHeader19;
        private ContainerListViewColumnHeader containerListViewColumnHeader20;
        private ToolStripSplitButton exportTurnoversBtn;
        private ToolStripMenuItem turnoversColumnsConfigurationMenuItem;
        private GroupBox groupBox2;
        private TextBox regenerationsValueForCalendarTextBox;
        private TextBox servicesValueForCalendarTextBox;
        private Label label6;
        private Label label5;
        private GroupBox groupBox3;
        private TextBox regenerationsValueForTurnoverDetailsTextBox;
        private TextBox serviceValueForTurnoverDetailsTextBox;
        private Label label7;
        private Label label10;
        private ContainerListViewColumnHeader containerListViewColumnHeader29;
        private ContainerListViewColumnHeader containerListViewColumnHeader30;
        private Label label11;
        private Label label13;
        private TextBox prefixesSearchTextBox;
        private ComboBox turnoverDetailsFilters;
        private Panel panel1;
        private CheckBox includeMarginCheckbox;
        private Button showRelatedContractorDocumentsFormBtn;
        #endregion

        #region CTOR
        /// <summary>
        /// Sets only the module metadata; InitializeComponent, the repositories and Init are not
        /// run, so the controls and repositories stay null.
        /// </summary>
        public FmObroty()
        {
            KonstruktorModulu();
        }
        /// <summary>
        /// Order matters here: the controls exist only after InitializeComponent. The repositories
        /// and _opiekunKontrId must be set before Init and the calendar load, because those read
        /// them. Init sets _dateMin, _branchId and _depotId, which SetTurnoversCalendarInitialData
        /// needs.
        /// </summary>
        public FmObroty(object o)
        {
            KonstruktorModulu();

            InitializeComponent();
            // The collection expression copies the prefixes returned by ZwrocPrefiksy into a new
            // list.
            _prefixes = [.. new Zwrotnica.ZWArtykul().ZwrocPrefiksy(_opiekunProdId)];
            // Each of the two turnover repositories gets its own MarginAdjuster instance.
            _turnoversRepository = new TurnoversRepository(new MarginAdjuster());
            _worthInfoRepository = new WorthInfoRepository();
            _turnoversExportRepository = new TurnoversExportRepository(new MarginAdjuster());

            // With the right, _opiekunKontrId stays null and no supervisor filter is passed to the
            // repositories.
            if (!Uzytkownicy.Uzytkownik.SprawdzDostep(ObslugaWszystkichKontrahentow))
                _opiekunKontrId = Uzytkownicy.Uzytkownik.Uzyt_id;

            // The filter needs both rights; when it is hidden, FetchSalesmen in Init still loads
            // its items.
            bool showSellers = CLAkcja.SprawdzPrawo("RTH") && CLAkcja.SprawdzPrawo(PodgladObrotowHandlowcow);
            salesmenComboBox.Visible = showSellers;
            salesmenTitleLabel.Visible = showSellers;

            turnoversDetailsTable.RozmiarStrony = 5;
            timePeriodTypeComboBox.SelectedIndex = 0;
            _iloscKolGl = 11;

            Init();

            // Selecting the total lifts the salesman limit, so only a user who sees the filter gets it.
            if (showSellers && salesmenComboBox.Items.Count > 0)
                salesmenComboBox.SelectedIndex = 0;

            turnoverDetailsGroupingComboBox.SelectedIndex = 0;
            includeMarginCheckbox.Text = Resources.IncludeMargin_Checkbox_Title;
            // The filter set depends on the global net/gross setting read at this moment.
            SetTurnoverDetailsFilters();
            // Calendar first, then the details main row, the same pair RefreshData runs.
            SetTurnoversCalendarInitialData();
            SetTurnoversDetailsMainRow();
        }
        #endregion

        #region ZDARZENIA
        #region NARZĘDZIA
        /// <summary>
        /// Rebuilds the calendar and the details from scratch and then applies the net/gross mode.
        /// The refresh button is marked checked and its text colour reset to black.
        /// </summary>
        private void RefreshData()
        {
            turnoversRefreshBtn.Checked = true;
            turnoversRefreshBtn.ForeColor = Color.Black;

            SetTurnoversCalendarInitialData();
            SetTurnoversDetailsMainRow();
            SwitchNetGrossMode();
        }

        /// <summary>
        /// The total row must be added right after Clear, because SetDatesForTurnoversCalendar
        /// takes Items[0] as the parent of the year rows. The total row is then expanded so the
        /// years show.
        /// </summary>
        private void SetTurnoversCalendarInitialData()
        {
            turnoversCalendarTable.Items.Clear();
            SetTotalRowForTurnoversCalendar();
            SetDatesForTurnoversCalendar();

            turnoversCalendarTable.Items[0].Expanded = true;
        }
        #endregion
        #endregion

        #region METODY
        /// <summary>
        /// Runs in both constructors and sets the module name, description, version, type, module
        /// code and icon.
        /// </summary>
        private void KonstruktorModulu()
        {
            Nazwa = "Tabela obrotów";
            Opis = "Tabela obrotów";
            Wersja = "1.0";
            Instalacja = true;
            TypModulu = "Inne";

            Kod = "RTO";
            Ikona = ListaIkon["TabelaObrotow"];
        }

        /// <summary>
        /// _dateMin and the branch and depot selection are loaded first, then the salesmen, then
        /// the column layouts of the four tables.
        /// </summary>
        private void Init()
        {
            _dateMin = new Zwrotnica.ZWObroty().ZwrocMinDateDokumentow();
            // FetchBranches also calls FetchDepots, which needs the _branchId chosen here.
            FetchBranches();
            FetchSalesmen();

            // The contractor turnovers button shows only while the details are not split by
            // prefixes.
            showContractorTurnoversFormBtn.Visible = !showTurnoversDetailsByPrefixesCheckBox.Checked;
            showContractorTurnoversMenuItem.Visible = true;
            SetTurnoversComparisonTableColumns();
            SetTimePeriodsTableColumns();
            SetTurnoversCalendarColumns();
            SetTurnoversDetailsTableColumns();
            showMarginGraphCheckBox.Visible = true;
        }

        /// <summary>
        /// Replaces the filter list with the net set when CLOgolne.NettoBrutto is true, otherwise
        /// with the gross set.
        /// </summary>
        private void SetTurnoverDetailsFilters()
        {
            turnoverDetailsFilters.Items.Clear();
            turnoverDetailsFilters.Items.AddRange(CLOgolne.NettoBrutto ? TurnoverDetailsFilters.NetFilters : TurnoverDetailsFilters.GrossFilters);
        }

        /// <summary>
        /// The first item is the total entry, followed by one item per distinct name. Each source
        /// string is split on '|' and the first part parsed as the user id; id 0 gets the
        /// unsigned-user title instead of a name. Example: "12|Abc" adds "Abc" with id 12, and
        /// "0|Abc" adds the unsigned title with id 0. A name already in the dictionary is skipped.
        /// A non-numeric id makes int.Parse throw.
        /// </summary>
        private void FetchSalesmen()
        {

            var dane = new Zwrotnica.ZWUzytkownik().ZwrocHandlowcow();

            _contractorsSupervision = [];

            salesmenComboBox.Items.Add(Resources.Total_Column);
            foreach (var item in dane)
            {
                var parts = item.Split('|');

                int userId = int.Parse(parts[0]);
                string userName = (userId == 0) ? Resources.UserUnsigned_Title : parts[1];

                if (!_contractorsSupervision.ContainsKey(userName))
                {
                    salesmenComboBox.Items.Add(userName);
                    _contractorsSupervision.Add(userName, userId);
                }
            }
        }

        /// <summary>
        /// Rebuilds the branch menu from the id-to-abbreviation dictionary of CLListaFilii, tagging
        /// each item with its branch id. The button text and _branchId take the branch equal to
        /// CLOgolne.AktualnieWybranaFilia; if none matches, both keep their previous values.
        /// </summary>
        private void FetchBranches()
        {
            branchesDropDownButton.DropDownItems.Clear();
            branchesDropDownButton.ShowDropDownArrow = false;

            int allBranchesId = 0;
            ToolStripItem? selectedBranch = null;

            foreach (int branchId in CLListaFilii.ZwrocSlownikIdSkrot().Keys)
            {
                ToolStripItem item = branchesDropDownButton.DropDownItems.Add(CLListaFilii.ZwrocSlownikIdSkrot()[branchId]);
                item.Tag = branchId;

                if (branchId == CLOgolne.AktualnieWybranaFilia)
                    selectedBranch = item;
            }

            // At this point Count holds only branch items, so the separator and the all-branches
            // entry (Tag 0) appear only with two or more branches. With one branch the button has
            // no drop-down arrow.
            if (branchesDropDownButton.DropDownItems.Count > 1)
            {
                branchesDropDownButton.DropDownItems.Add("-");
                branchesDropDownButton.DropDownItems.Add(Resources.AllBranches_Title).Tag = allBranchesId;

                branchesDropDownButton.ShowDropDownArrow = true;
            }

            if (branchesDropDownButton.DropDownItems.Count != 0 && selectedBranch != null)
            {
                branchesDropDownButton.Text = selectedBranch.Text;
                _branchId = (int)selectedBranch.Tag!;
            }

            // Runs after _branchId is settled, since depots are loaded for that branch.
            FetchDepots();
        }

        /// <summary>
        /// Rebuilds the depot menu from the active depots of _branchId, with "nazwa" as the text
        /// and "nr_magazynu" parsed to int as the tag. The depot flagged "T" in GLOWNY_DLA_FILII
        /// becomes the selection; if several are flagged the last wins, and if none is, _depotId
        /// keeps its previous value. With more than one depot, a separator and an all-depots entry
        /// tagged 0 are added.
        /// </summary>
        private void FetchDepots()
        {
            depotsDropDownButton.DropDownItems.Clear();

            depotsDropDownButton.ShowDropDownArrow = false;
            ToolStripItem? selectedDepot = null;

            DataTable depots = CLMagazyn.GetActiveDepots(_branchId);
            foreach (DataRow dep in depots.Rows)
            {
                ToolStripItem item = depotsDropDownButton.DropDownItems.Add(dep["nazwa"].ToString()!);
                item.Tag = int.Parse(dep["nr_magazynu"].ToString()!);

                if (dep["GLOWNY_DLA_FILII"].ToString() == "T")
                    selectedDepot = item;
            }

            if (depotsDropDownButton.DropDownItems.Count > 1)
            {
                depotsDropDownButton.DropDownItems.Add("-");
                depotsDropDownButton.DropDownItems.Add(Resources.AllDepots_Title).Tag = 0;
                depotsDropDownButton.ShowDropDownArrow = true;
            }

            if (depotsDropDownButton.DropDownItems.Count != 0 && selectedDepot != null)
            {
                depotsDropDownButton.Text = selectedDepot.Text;
                _depotId = (int)selectedDepot.Tag!;
            }
        }
        /// <summary>
        /// When hideEmptyTurnoversCheckBox is checked, only contractors with turnover between
        /// _selectedFromDate and _selectedToDate are fetched; otherwise all contractors for the
        /// grouping are. Both calls pass _opiekunKontrId.
        /// </summary>
        private void FetchContractors()
        {
            ContractorInfo[] contractors = hideEmptyTurnoversCheckBox.Checked ? _turnoversRepository.GetContractorsInfosForTurnover(_turnoversGrouping, _selectedFromDate, _selectedToDate, _opiekunKontrId) :
                                                                                _turnoversRepository.GetContractorsInfos(_turnoversGrouping, _opiekunKontrId);
            _contractorsInfos.Clear();

            // The receipt pseudo-contractor is prepended only when at least one contractor came
            // back, so an empty result leaves the list empty.
            if (contractors.Length != 0)
            {
                _contractorsInfos.Add(new ContractorInfo { Id = 0, Abbreviation = Resources.Receipt_Title });
                _contractorsInfos.AddRange(contractors);
            }
        }
        /// <summary>
        /// Columns, in order: label, net, gross, margin, margin %, quantity, depot net, depot
        /// quantity, depot with PZ and depot difference %. Net and quantity start hidden, and the
        /// two PZ columns are visible only to admins. Cells are indexed through
        /// TurnoversCalendarColumns, so moving a column here needs the same position in that enum.
        /// </summary>
        private void SetTurnoversCalendarColumns()
        {
            turnoversCalendarTable.Columns.Clear();
            turnoversCalendarTable.Columns.Add(string.Empty, 120, ContentAlignment.MiddleLeft);
            turnoversCalendarTable.Columns.Add(Resources.TurnoverNet_Column, 120, ContentAlignment.MiddleRight).Visible = false;
            turnoversCalendarTable.Columns.Add(Resources.TurnoverGross_Column, 120, ContentAlignment.MiddleRight);
            turnoversCalendarTable.Columns.Add(Resources.MarginNet_Column, 120, ContentAlignment.MiddleRight);
            turnoversCalendarTable.Columns.Add(Resources.MarginPercent_Column, 90, ContentAlignment.MiddleRight);
            turnoversCalendarTable.Columns.Add(Resources.Quantity_Column, 90, ContentAlignment.MiddleRight).Visible = false;
            turnoversCalendarTable.Columns.Add(Resources.DepotNet_Column, 120, ContentAlignment.MiddleRight);
            turnoversCalendarTable.Columns.Add(Resources.DepotQuantity_Column, 90, ContentAlignment.MiddleRight).Visible = false;
            turnoversCalendarTable.Columns.Add(Resources.DepotWithPz_Column, 120, ContentAlignment.MiddleRight).Visible = Uzytkownicy.Uzytkownik.Admin;
            turnoversCalendarTable.Columns.Add(Resources.DepotDifferencePercent_Column, 120, ContentAlignment.MiddleRight).Visible = Uzytkownicy.Uzytkownik.Admin;
        }
        /// <summary>
        /// Columns, in order: period, from, to, net (hidden), gross, margin, margin % and quantity.
        /// </summary>
        private void SetTimePeriodsTableColumns()
        {
            turnoversByTimePeriodsTable.Columns.Clear();
            turnoversByTimePeriodsTable.Columns.Add(Resources.TimePeriod_Column, 50, ContentAlignment.MiddleLeft);
            turnoversByTimePeriodsTable.Columns.Add(Resources.FromDate_Column, 100, ContentAlignment.MiddleCenter);
            turnoversByTimePeriodsTable.Columns.Add(Resources.ToDate_Column, 100, ContentAlignment.MiddleCenter);
            turnoversByTimePeriodsTable.Columns.Add(Resources.TurnoverNet_Column, 90, ContentAlignment.MiddleRight).Visible = false;
            turnoversByTimePeriodsTable.Columns.Add(Resources.TurnoverGross_Column, 90, ContentAlignment.MiddleRight);
            turnoversByTimePeriodsTable.Columns.Add(Resources.MarginNet_Column, 90, ContentAlignment.MiddleRight);
            turnoversByTimePeriodsTable.Columns.Add(Resources.MarginPercent_Column, 90, ContentAlignment.MiddleRight);
            turnoversByTimePeriodsTable.Columns.Add(Resources.Quantity_Column, 90, ContentAlignment.MiddleRight);
        }

        /// <summary>
        /// Adds one year row for each year from _dateMin's year through the current year. Under
        /// each year it adds months from January, and under each month its days. The month and day
        /// loops stop at the first date IsDateOutOfBounds rejects. No figures are loaded here.
        /// Months always start at January, and the populate handlers rely on this because they take
        /// the month number as the row position plus one.
        /// </summary>
        private void SetDatesForTurnoversCalendar()
        {
            var totalRow = turnoversCalendarTable.Items[0];
            int startingYear = _dateMin.Year;

            while (startingYear <= DateTime.Now.Year)
            {
                ContainerListViewItem yearsRow = new ContainerListViewItem(startingYear.ToString())
                {
                    Font = _titleFont
                };
                totalRow.Items.Add(yearsRow);

                for (int month = 1; month <= 12; month++)
                {
                    if (IsDateOutOfBounds(new DateTime(startingYear, month, 1)))
                        break;

                    ContainerListViewItem monthRow = new ContainerListViewItem(((Month)month).ToString())
                    {
                        Font = _normalFont
                    };
                    // This is the year row just added, since it is the last child of the total
                    // row; yearRow.LastItem is therefore the month row just added.
                    ContainerListViewItem yearRow = totalRow.LastItem;
                    yearRow.Items.Add(monthRow);

                    for (int day = 1; day <= DateTime.DaysInMonth(startingYear, month); day++)
                    {
                        var currentDay = new DateTime(startingYear, month, day);

                        if (IsDateOutOfBounds(currentDay))
                            break;

                        var documentRow = new ContainerListViewItem(day.ToString()) { Font = _smallFont };

                        // Days for which DzienWolny returns true are shown in brown.
                        if (CLOgolne.DzienWolny(currentDay, false))
                            documentRow.ForeColor = Color.Brown;

                        yearRow.LastItem.Items.Add(documentRow);
                    }
                }

                startingYear++;
            }
        }

        /// <summary>
        /// Adds the total row with turnovers from _dateMin to now and the depot state as of now. It
        /// has to be the first item, because the calendar code reads it as Items[0].
        /// </summary>
        private void SetTotalRowForTurnoversCalendar()
        {
            var totalRow = turnoversCalendarTable.Items.Add(Resources.Total_Column);
            totalRow.Font = _titleBoldFont;

            SetTurnoversForCalendar(totalRow, _dateMin, DateTime.Now);
            SetDepotTurnoversForCalendar(totalRow, DateTime.Now);
        }
        /// <summary>
        /// Writes net, gross, margin, margin % and quantity into the row. Text gets the
        /// ToDefaultUiFormat string and Tag the raw value, so code reading a cell can use the
        /// number without parsing text. Margin % comes from PercentageCalculator using net worth
        /// and margin.
        /// </summary>
        private void SetTurnoversForCalendar(ContainerListViewItem rowItem, DateTime fromDate, DateTime toDate)
        {
            TurnoversBasicParams basicParams = new(fromDate, toDate, _branchId, _depotId);
            // Passes the branch and depot, the product supervisor id, the contractor supervisor id
            // (null for no limit) and the service-margin flag.
            TurnoversCalendarInfo info = _turnoversRepository.GetTurnoverForCalendar(basicParams, _opiekunProdId, _opiekunKontrId, ShouldIncludeServiceMargin);

            rowItem.SubItems[(int)TurnoversCalendarColumns.Net].Text = info.BasicInfo.WorthInfo.NetWorth.ToDefaultUiFormat();
            rowItem.SubItems[(int)TurnoversCalendarColumns.Gross].Text = info.BasicInfo.WorthInfo.GrossWorth.ToDefaultUiFormat();
            rowItem.SubItems[(int)TurnoversCalendarColumns.Margin].Text = info.BasicInfo.Margin.ToDefaultUiFormat();
            rowItem.SubItems[(int)TurnoversCalendarColumns.MarginPercent].Text = PercentageCalculator.GetMarginPercentage(info.BasicInfo.WorthInfo.NetWorth, info.BasicInfo.Margin).ToDefaultUiFormat();
            rowItem.SubItems[(int)TurnoversCalendarColumns.Quantity].Text = info.Quantity.ToDefaultUiFormat();

            rowItem.SubItems[(int)TurnoversCalendarColumns.Net].Tag = info.BasicInfo.WorthInfo.NetWorth;
            rowItem.SubItems[(int)TurnoversCalendarColumns.Gross].Tag = info.BasicInfo.WorthInfo.GrossWorth;
            rowItem.SubItems[(int)TurnoversCalendarColumns.Margin].Tag = info.BasicInfo.Margin;
            rowItem.SubItems[(int)TurnoversCalendarColumns.MarginPercent].Tag = PercentageCalculator.GetMarginPercentage(info.BasicInfo.WorthInfo.NetWorth, info.BasicInfo.Margin);
            rowItem.SubItems[(int)TurnoversCalendarColumns.Quantity].Tag = info.Quantity;
        }

        /// <summary>
        /// Writes the depot net, quantity and PZ net worth for the given date. The difference
        /// percent is derived from net and PZ net through GetDepotDifferencePercentage. Each cell
        /// gets formatted Text and a raw Tag.
        /// </summary>
        private void SetDepotTurnoversForCalendar(ContainerListViewItem rowItem, DateTime date)
        {
            DepotTurnoversInfo info = _turnoversRepository.GetDepotNetWorth(date, _branchId, _depotId);

            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotNet].Text = info.NetWorth.ToDefaultUiFormat();
            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotQuantity].Text = info.Quantity.ToDefaultUiFormat();
            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotNetPz].Text = info.PzNetWorth.ToDefaultUiFormat();

            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotNet].Tag = info.NetWorth;
            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotQuantity].Tag = info.Quantity;
            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotNetPz].Tag = info.PzNetWorth;

            decimal differencePercent = PercentageCalculator.GetDepotDifferencePercentage(info.NetWorth, info.PzNetWorth);
            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotDifference].Text = differencePercent.ToDefaultUiFormat();
            rowItem.SubItems[(int)TurnoversCalendarColumns.DepotDifference].Tag = differencePercent;
        }
        /// <summary>
        /// Dispatches on the row's tree level. The total row fills its year rows, a year row its
        /// month rows, and a month row its day rows. Day rows match no case, so nothing happens for
        /// them. Figures are therefore loaded level by level, only when a row's children are
        /// populated.
        /// </summary>
        private void PopulateTurnoversCalendarTable(ContainerListViewItem item)
        {
            switch ((CalendarHierarchy)item.Level)
            {
                case CalendarHierarchy.Overall:
                    OnPopulateYearsInTurnoversCalendarTable(item);
                    break;

                case CalendarHierarchy.Years:
                    OnPopulateMonthsInTurnoversCalendarTable(item);
                    break;

                case CalendarHierarchy.Months:
                    OnPopulateDaysInTurnoversCalendarTable(item);
                    break;
            }
        }
        /// <summary>
        /// item is a month row. The year comes from the parent year row's text, the month from this
        /// row's position among the year's children plus one, and the day from the day row's text.
        /// Example: the third month row and day row "14" give month 3, day 14. Each day gets its
        /// one-day turnovers and the depot state on that day.
        /// </summary>
        private void OnPopulateDaysInTurnoversCalendarTable(ContainerListViewItem item)
        {
            foreach (ContainerListViewItem day in item.Items)
            {
                int year = int.Parse(item.ParentItem.Text);
                // day.ParentItem is item itself, so this is item's index under its year row.
                int month = item.ParentItem.Items.IndexOf(day.ParentItem) + 1;
                int dayNumber = int.Parse(day.Text);

                DateTime currentDay = new(year, month, dayNumber);

                SetTurnoversForCalendar(day, currentDay, currentDay);
                SetDepotTurnoversForCalendar(day, currentDay);
            }
        }
        /// <summary>
        /// For each month row under a year row, loads turnovers for the whole month and the depot
        /// state at the month's last day, capped at yesterday. The month number is the row position
        /// plus one, which relies on months being added from January.
        /// </summary>
        private void OnPopulateMonthsInTurnoversCalendarTable(ContainerListViewItem item)
        {
            DateTime yesterday = DateTime.Now.AddDays(-1);

            foreach (ContainerListViewItem month in item.Items)
            {
                var year = int.Parse(item.Text);
                var monthNumber = item.Items.IndexOf(month) + 1;

                var firstDayInMonth = new DateTime(year, monthNumber, 1);
                var lastDayInMonth = firstDayInMonth.GetLastDayOfMonth();

                // Example: in the current month, if now is the 15th, the depot state is read for
                // the 14th at the current time of day; past months use their last day.
                if (lastDayInMonth > yesterday)
                    lastDayInMonth = yesterday;

                // The turnover range uses the uncapped last day of the month; only the depot call
                // gets the capped date.
                SetTurnoversForCalendar(month, firstDayInMonth, firstDayInMonth.GetLastDayOfMonth());

                SetDepotTurnoversForCalendar(month, lastDayInMonth);
            }
        }
        #endregion
    }
}
