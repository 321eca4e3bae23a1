namespace SelroTro.TabelaObrotow
{
    partial class FmObroty
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip0 = new System.Windows.Forms.ToolStrip();
            this.turnoversRefreshBtn = new System.Windows.Forms.ToolStripButton();
            this.showCurrentDayTurnoversBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exportTurnoversBtn = new System.Windows.Forms.ToolStripSplitButton();
            this.turnoversColumnsConfigurationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.salesmenTitleLabel = new System.Windows.Forms.ToolStripLabel();
            this.salesmenComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.branchTitleLabel = new System.Windows.Forms.ToolStripLabel();
            this.branchesDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.depotTitleLabel = new System.Windows.Forms.ToolStripLabel();
            this.depotsDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.turnoversCalendarTabControl = new System.Windows.Forms.TabControl();
            this.calendarPage = new System.Windows.Forms.TabPage();
            this.turnoversCalendarTable = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.turnoversCalendarContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showRelatedDocumentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.regenerationsValueForCalendarTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.servicesValueForCalendarTextBox = new System.Windows.Forms.TextBox();
            this.turnoversTimePeriodsPage = new System.Windows.Forms.TabPage();
            this.turnoversByTimePeriodsTable = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.timePeriodsRangeGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.fromDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.toDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.edOkres = new System.Windows.Forms.NumericUpDown();
            this.timePeriodTypeComboBox = new System.Windows.Forms.ComboBox();
            this.btPrzeliczZakresDat = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.includeMarginCheckbox = new System.Windows.Forms.CheckBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.turnoverDetailsTitle = new System.Windows.Forms.Label();
            this.turnoverDetailsGroupingComboBox = new System.Windows.Forms.ComboBox();
            this.showTurnoversDetailsByPrefixesCheckBox = new System.Windows.Forms.CheckBox();
            this.hideEmptyTurnoversCheckBox = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.contractorSearchTextBox = new System.Windows.Forms.TextBox();
            this.prefixesSearchTextBox = new System.Windows.Forms.TextBox();
            this.turnoverDetailsFilters = new System.Windows.Forms.ComboBox();
            this.turnoversDetailsTable = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.contractorTurnoversDetailsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showRelatedContractorDocumentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showContractorTurnoversMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.turnoversDetailsPrefixesHorizontalScroll = new System.Windows.Forms.HScrollBar();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.regenerationsValueForTurnoverDetailsTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.serviceValueForTurnoverDetailsTextBox = new System.Windows.Forms.TextBox();
            this.showRelatedContractorDocumentsFormBtn = new System.Windows.Forms.Button();
            this.showContractorTurnoversFormBtn = new System.Windows.Forms.Button();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.turnoversComparisonTable = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.turnoversComparisonNetGrossSumTitleLabel = new System.Windows.Forms.Label();
            this.turnoversComparisonNetSumLabel = new System.Windows.Forms.Label();
            this.turnoversComparisonGrossSumLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.turnoversComparisonMarginSumLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.turnoversComparisonMarginPercentSumLabel = new System.Windows.Forms.Label();
            this.gbWykres = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.showTurnoversCalendarGraphRadioButton = new System.Windows.Forms.RadioButton();
            this.showTurnoverDetailsGraphRadioButton = new System.Windows.Forms.RadioButton();
            this.showTurnoversComparisonGraphRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.showNetWorthGraphCheckBox = new System.Windows.Forms.CheckBox();
            this.showMarginGraphCheckBox = new System.Windows.Forms.CheckBox();
            this.turnoversGraph = new ZedGraph.ZedGraphControl();
            this.toolStrip0.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.turnoversCalendarTabControl.SuspendLayout();
            this.calendarPage.SuspendLayout();
            this.turnoversCalendarContextMenu.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.turnoversTimePeriodsPage.SuspendLayout();
            this.timePeriodsRangeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edOkres)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.contractorTurnoversDetailsContextMenu.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.gbWykres.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip0
            // 
            this.toolStrip0.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.turnoversRefreshBtn,
            this.showCurrentDayTurnoversBtn,
            this.toolStripSeparator1,
            this.exportTurnoversBtn,
            this.toolStripSeparator3,
            this.salesmenTitleLabel,
            this.salesmenComboBox});
            this.toolStrip0.Location = new System.Drawing.Point(0, 0);
            this.toolStrip0.Name = "toolStrip0";
            this.toolStrip0.Size = new System.Drawing.Size(1280, 25);
            this.toolStrip0.TabIndex = 0;
            this.toolStrip0.Text = "toolStrip0";
            // 
            // turnoversRefreshBtn
            // 
            this.turnoversRefreshBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.turnoversRefreshBtn.Name = "turnoversRefreshBtn";
            this.turnoversRefreshBtn.Size = new System.Drawing.Size(51, 22);
            this.turnoversRefreshBtn.Text = "Odśwież";
            this.turnoversRefreshBtn.ToolTipText = "Odśwież dane tabeli obrotów";
            this.turnoversRefreshBtn.Click += new System.EventHandler(this.TurnoversRefreshBtn_Click);
            // 
            // showCurrentDayTurnoversBtn
            // 
            this.showCurrentDayTurnoversBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.showCurrentDayTurnoversBtn.Name = "showCurrentDayTurnoversBtn";
            this.showCurrentDayTurnoversBtn.Size = new System.Drawing.Size(47, 22);
            this.showCurrentDayTurnoversBtn.Text = "Dzisiaj";
            this.showCurrentDayTurnoversBtn.ToolTipText = "Pokaż obroty bieżącego dnia";
            this.showCurrentDayTurnoversBtn.Click += new System.EventHandler(this.ShowCurrentDayTurnoversBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // exportTurnoversBtn
            // 
            this.exportTurnoversBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exportTurnoversBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.turnoversColumnsConfigurationMenuItem});
            this.exportTurnoversBtn.Name = "exportTurnoversBtn";
            this.exportTurnoversBtn.Size = new System.Drawing.Size(64, 22);
            this.exportTurnoversBtn.Text = "Eksport";
            this.exportTurnoversBtn.ToolTipText = "Eksportuj obroty wybranego okresu do pliku CSV";
            this.exportTurnoversBtn.ButtonClick += new System.EventHandler(this.ExportTurnoversBtn_Click);
            // 
            // turnoversColumnsConfigurationMenuItem
            // 
            this.turnoversColumnsConfigurationMenuItem.Name = "turnoversColumnsConfigurationMenuItem";
            this.turnoversColumnsConfigurationMenuItem.Size = new System.Drawing.Size(182, 22);
            this.turnoversColumnsConfigurationMenuItem.Text = "Konfiguracja kolumn";
            this.turnoversColumnsConfigurationMenuItem.Click += new System.EventHandler(this.TurnoversColumnsConfigurationMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // salesmenTitleLabel
            // 
            this.salesmenTitleLabel.Name = "salesmenTitleLabel";
            this.salesmenTitleLabel.Size = new System.Drawing.Size(70, 22);
            this.salesmenTitleLabel.Text = "Handlowiec:";
            // 
            // salesmenComboBox
            // 
            this.salesmenComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.salesmenComboBox.Name = "salesmenComboBox";
            this.salesmenComboBox.Size = new System.Drawing.Size(180, 25);
            this.salesmenComboBox.SelectedIndexChanged += new System.EventHandler(this.SalesmenComboBox_SelectedIndexChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.branchTitleLabel,
            this.branchesDropDownButton,
            this.toolStripSeparator4,
            this.depotTitleLabel,
            this.depotsDropDownButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 25);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1280, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // branchTitleLabel
            // 
            this.branchTitleLabel.Name = "branchTitleLabel";
            this.branchTitleLabel.Size = new System.Drawing.Size(48, 22);
            this.branchTitleLabel.Text = "Oddział:";
            // 
            // branchesDropDownButton
            // 
            this.branchesDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.branchesDropDownButton.Name = "branchesDropDownButton";
            this.branchesDropDownButton.Size = new System.Drawing.Size(121, 22);
            this.branchesDropDownButton.Text = "Wszystkie oddziały";
            this.branchesDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.BranchesDropDownButton_DropDownItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // depotTitleLabel
            // 
            this.depotTitleLabel.Name = "depotTitleLabel";
            this.depotTitleLabel.Size = new System.Drawing.Size(55, 22);
            this.depotTitleLabel.Text = "Magazyn:";
            // 
            // depotsDropDownButton
            // 
            this.depotsDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.depotsDropDownButton.Name = "depotsDropDownButton";
            this.depotsDropDownButton.Size = new System.Drawing.Size(126, 22);
            this.depotsDropDownButton.Text = "Wszystkie magazyny";
            this.depotsDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DepotsDropDownButton_DropDownItemClicked);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 50);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.turnoversCalendarTabControl);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1280, 750);
            this.splitContainer1.SplitterDistance = 540;
            this.splitContainer1.TabIndex = 2;
            // 
            // turnoversCalendarTabControl
            // 
            this.turnoversCalendarTabControl.Controls.Add(this.calendarPage);
            this.turnoversCalendarTabControl.Controls.Add(this.turnoversTimePeriodsPage);
            this.turnoversCalendarTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.turnoversCalendarTabControl.Location = new System.Drawing.Point(0, 0);
            this.turnoversCalendarTabControl.Name = "turnoversCalendarTabControl";
            this.turnoversCalendarTabControl.SelectedIndex = 0;
            this.turnoversCalendarTabControl.Size = new System.Drawing.Size(540, 722);
            this.turnoversCalendarTabControl.TabIndex = 0;
            // 
            // calendarPage
            // 
            this.calendarPage.Controls.Add(this.turnoversCalendarTable);
            this.calendarPage.Controls.Add(this.groupBox2);
            this.calendarPage.Location = new System.Drawing.Point(4, 22);
            this.calendarPage.Name = "calendarPage";
            this.calendarPage.Padding = new System.Windows.Forms.Padding(3);
            this.calendarPage.Size = new System.Drawing.Size(532, 696);
            this.calendarPage.TabIndex = 0;
            this.calendarPage.Text = "Kalendarz";
            this.calendarPage.UseVisualStyleBackColor = true;
            // 
            // turnoversCalendarTable
            // 
            this.turnoversCalendarTable.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.turnoversCalendarTable.ContextMenuStrip = this.turnoversCalendarContextMenu;
            this.turnoversCalendarTable.DefaultItemHeight = 20;
            this.turnoversCalendarTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.turnoversCalendarTable.FullItemSelect = true;
            this.turnoversCalendarTable.GridLineColor = System.Drawing.Color.Gainsboro;
            this.turnoversCalendarTable.GridLines = SelroTro.Komponenty.TreeList.GridLines.Rows_Columns;
            this.turnoversCalendarTable.InactiveColors = false;
            this.turnoversCalendarTable.Location = new System.Drawing.Point(3, 3);
            this.turnoversCalendarTable.Name = "turnoversCalendarTable";
            this.turnoversCalendarTable.RozmiarStrony = 50;
            this.turnoversCalendarTable.ShowPlusMinus = true;
            this.turnoversCalendarTable.ShowRootTreeLines = true;
            this.turnoversCalendarTable.ShowTreeLines = true;
            this.turnoversCalendarTable.Size = new System.Drawing.Size(526, 640);
            this.turnoversCalendarTable.TabIndex = 0;
            this.turnoversCalendarTable.ItemExpanded += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.TurnoversCalendarTable_ItemExpanded);
            this.turnoversCalendarTable.SelectedItemsChanged += new System.EventHandler(this.TurnoversCalendarTable_SelectedItemsChanged);
            // 
            // turnoversCalendarContextMenu
            // 
            this.turnoversCalendarContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showRelatedDocumentsMenuItem});
            this.turnoversCalendarContextMenu.Name = "turnoversCalendarContextMenu";
            this.turnoversCalendarContextMenu.Size = new System.Drawing.Size(167, 26);
            // 
            // showRelatedDocumentsMenuItem
            // 
            this.showRelatedDocumentsMenuItem.Name = "showRelatedDocumentsMenuItem";
            this.showRelatedDocumentsMenuItem.Size = new System.Drawing.Size(166, 22);
            this.showRelatedDocumentsMenuItem.Text = "Pokaż dokumenty";
            this.showRelatedDocumentsMenuItem.Click += new System.EventHandler(this.ShowRelatedDocumentsMenuItem_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.regenerationsValueForCalendarTextBox);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.servicesValueForCalendarTextBox);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(3, 643);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(526, 50);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Regeneracje i usługi w okresie";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Regeneracje:";
            // 
            // regenerationsValueForCalendarTextBox
            // 
            this.regenerationsValueForCalendarTextBox.Location = new System.Drawing.Point(88, 19);
            this.regenerationsValueForCalendarTextBox.Name = "regenerationsValueForCalendarTextBox";
            this.regenerationsValueForCalendarTextBox.ReadOnly = true;
            this.regenerationsValueForCalendarTextBox.Size = new System.Drawing.Size(120, 20);
            this.regenerationsValueForCalendarTextBox.TabIndex = 1;
            this.regenerationsValueForCalendarTextBox.TabStop = false;
            this.regenerationsValueForCalendarTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(226, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Usługi:";
            // 
            // servicesValueForCalendarTextBox
            // 
            this.servicesValueForCalendarTextBox.Location = new System.Drawing.Point(272, 19);
            this.servicesValueForCalendarTextBox.Name = "servicesValueForCalendarTextBox";
            this.servicesValueForCalendarTextBox.ReadOnly = true;
            this.servicesValueForCalendarTextBox.Size = new System.Drawing.Size(120, 20);
            this.servicesValueForCalendarTextBox.TabIndex = 3;
            this.servicesValueForCalendarTextBox.TabStop = false;
            this.servicesValueForCalendarTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // turnoversTimePeriodsPage
            // 
            this.turnoversTimePeriodsPage.Controls.Add(this.turnoversByTimePeriodsTable);
            this.turnoversTimePeriodsPage.Controls.Add(this.timePeriodsRangeGroupBox);
            this.turnoversTimePeriodsPage.Location = new System.Drawing.Point(4, 22);
            this.turnoversTimePeriodsPage.Name = "turnoversTimePeriodsPage";
            this.turnoversTimePeriodsPage.Padding = new System.Windows.Forms.Padding(3);
            this.turnoversTimePeriodsPage.Size = new System.Drawing.Size(532, 696);
            this.turnoversTimePeriodsPage.TabIndex = 1;
            this.turnoversTimePeriodsPage.Text = "Okresy";
            this.turnoversTimePeriodsPage.UseVisualStyleBackColor = true;
            // 
            // turnoversByTimePeriodsTable
            // 
            this.turnoversByTimePeriodsTable.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.turnoversByTimePeriodsTable.DefaultItemHeight = 20;
            this.turnoversByTimePeriodsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.turnoversByTimePeriodsTable.FullItemSelect = true;
            this.turnoversByTimePeriodsTable.GridLineColor = System.Drawing.Color.Gainsboro;
            this.turnoversByTimePeriodsTable.GridLines = SelroTro.Komponenty.TreeList.GridLines.Rows_Columns;
            this.turnoversByTimePeriodsTable.InactiveColors = false;
            this.turnoversByTimePeriodsTable.Location = new System.Drawing.Point(3, 79);
            this.turnoversByTimePeriodsTable.Name = "turnoversByTimePeriodsTable";
            this.turnoversByTimePeriodsTable.RozmiarStrony = 50;
            this.turnoversByTimePeriodsTable.Size = new System.Drawing.Size(526, 614);
            this.turnoversByTimePeriodsTable.TabIndex = 1;
            this.turnoversByTimePeriodsTable.SelectedItemsChanged += new System.EventHandler(this.TurnoversByTimePeriodsTable_SelectedItemsChanged);
            // 
            // a
            // 
            this.timePeriodsRangeGroupBox.Controls.Add(this.label3);
            this.timePeriodsRangeGroupBox.Controls.Add(this.fromDatePicker);
            this.timePeriodsRangeGroupBox.Controls.Add(this.label1);
            this.timePeriodsRangeGroupBox.Controls.Add(this.toDatePicker);
            this.timePeriodsRangeGroupBox.Controls.Add(this.label12);
            this.timePeriodsRangeGroupBox.Controls.Add(this.edOkres);
            this.timePeriodsRangeGroupBox.Controls.Add(this.timePeriodTypeComboBox);
            this.timePeriodsRangeGroupBox.Controls.Add(this.btPrzeliczZakresDat);
            this.timePeriodsRangeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.timePeriodsRangeGroupBox.Location = new System.Drawing.Point(3, 3);
            this.timePeriodsRangeGroupBox.Name = "timePeriodsRangeGroupBox";
            this.timePeriodsRangeGroupBox.Size = new System.Drawing.Size(526, 76);
            this.timePeriodsRangeGroupBox.TabIndex = 0;
            this.timePeriodsRangeGroupBox.TabStop = false;
            this.timePeriodsRangeGroupBox.Text = "Zakres dat i długość okresu";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Od:";
            // 
            // fromDatePicker
            // 
            this.fromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDatePicker.Location = new System.Drawing.Point(36, 18);
            this.fromDatePicker.Name = "fromDatePicker";
            this.fromDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromDatePicker.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(146, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Do:";
            // 
            // toDatePicker
            // 
            this.toDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDatePicker.Location = new System.Drawing.Point(176, 18);
            this.toDatePicker.Name = "toDatePicker";
            this.toDatePicker.Size = new System.Drawing.Size(100, 20);
            this.toDatePicker.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 13);
            this.label12.TabIndex = 4;
            this.label12.Text = "Okres:";
            // 
            // edOkres
            // 
            this.edOkres.Location = new System.Drawing.Point(48, 46);
            this.edOkres.Maximum = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.edOkres.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edOkres.Name = "edOkres";
            this.edOkres.Size = new System.Drawing.Size(50, 20);
            this.edOkres.TabIndex = 5;
            this.edOkres.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // timePeriodTypeComboBox
            // 
            this.timePeriodTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timePeriodTypeComboBox.FormattingEnabled = true;
            this.timePeriodTypeComboBox.Items.AddRange(new object[] {
            "Dni",
            "Miesiące"});
            this.timePeriodTypeComboBox.Location = new System.Drawing.Point(104, 46);
            this.timePeriodTypeComboBox.Name = "timePeriodTypeComboBox";
            this.timePeriodTypeComboBox.Size = new System.Drawing.Size(80, 21);
            this.timePeriodTypeComboBox.TabIndex = 6;
            // 
            // btPrzeliczZakresDat
            // 
            this.btPrzeliczZakresDat.Location = new System.Drawing.Point(190, 44);
            this.btPrzeliczZakresDat.Name = "btPrzeliczZakresDat";
            this.btPrzeliczZakresDat.Size = new System.Drawing.Size(86, 23);
            this.btPrzeliczZakresDat.TabIndex = 7;
            this.btPrzeliczZakresDat.Text = "Przelicz";
            this.btPrzeliczZakresDat.UseVisualStyleBackColor = true;
            this.btPrzeliczZakresDat.Click += new System.EventHandler(this.BtPrzeliczZakresDat_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.includeMarginCheckbox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 722);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 28);
            this.panel1.TabIndex = 1;
            // 
            // includeMarginCheckbox
            // 
            this.includeMarginCheckbox.AutoSize = true;
            this.includeMarginCheckbox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.includeMarginCheckbox.Location = new System.Drawing.Point(6, 6);
            this.includeMarginCheckbox.Name = "includeMarginCheckbox";
            this.includeMarginCheckbox.Size = new System.Drawing.Size(135, 17);
            this.includeMarginCheckbox.TabIndex = 0;
            this.includeMarginCheckbox.Text = "Wliczaj marże z usług:";
            this.includeMarginCheckbox.UseVisualStyleBackColor = true;
            this.includeMarginCheckbox.CheckedChanged += new System.EventHandler(this.IncludeMarginCheckbox_CheckedChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox4);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(736, 750);
            this.splitContainer2.SplitterDistance = 420;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.turnoverDetailsTitle);
            this.groupBox4.Controls.Add(this.turnoverDetailsGroupingComboBox);
            this.groupBox4.Controls.Add(this.showTurnoversDetailsByPrefixesCheckBox);
            this.groupBox4.Controls.Add(this.hideEmptyTurnoversCheckBox);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.contractorSearchTextBox);
            this.groupBox4.Controls.Add(this.prefixesSearchTextBox);
            this.groupBox4.Controls.Add(this.turnoverDetailsFilters);
            this.groupBox4.Controls.Add(this.turnoversDetailsTable);
            this.groupBox4.Controls.Add(this.turnoversDetailsPrefixesHorizontalScroll);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Controls.Add(this.showRelatedContractorDocumentsFormBtn);
            this.groupBox4.Controls.Add(this.showContractorTurnoversFormBtn);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(736, 420);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Szczegóły obrotów";
            // 
            // turnoverDetailsTitle
            // 
            this.turnoverDetailsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.turnoverDetailsTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.turnoverDetailsTitle.Location = new System.Drawing.Point(6, 16);
            this.turnoverDetailsTitle.Name = "turnoverDetailsTitle";
            this.turnoverDetailsTitle.Size = new System.Drawing.Size(724, 20);
            this.turnoverDetailsTitle.TabIndex = 0;
            this.turnoverDetailsTitle.Text = "Obroty";
            this.turnoverDetailsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // turnoverDetailsGroupingComboBox
            // 
            this.turnoverDetailsGroupingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.turnoverDetailsGroupingComboBox.FormattingEnabled = true;
            this.turnoverDetailsGroupingComboBox.Items.AddRange(new object[] {
            "Kontrahenci",
            "Prefiksy"});
            this.turnoverDetailsGroupingComboBox.Location = new System.Drawing.Point(6, 40);
            this.turnoverDetailsGroupingComboBox.Name = "turnoverDetailsGroupingComboBox";
            this.turnoverDetailsGroupingComboBox.Size = new System.Drawing.Size(130, 21);
            this.turnoverDetailsGroupingComboBox.TabIndex = 1;
            this.turnoverDetailsGroupingComboBox.SelectedIndexChanged += new System.EventHandler(this.TurnoverDetailsGroupingComboBox_SelectedIndexChanged);
            this.turnoverDetailsGroupingComboBox.DropDownClosed += new System.EventHandler(this.TurnoverDetailsGroupingComboBox_DropDownClosed);
            // 
            // showTurnoversDetailsByPrefixesCheckBox
            // 
            this.showTurnoversDetailsByPrefixesCheckBox.AutoSize = true;
            this.showTurnoversDetailsByPrefixesCheckBox.Location = new System.Drawing.Point(144, 42);
            this.showTurnoversDetailsByPrefixesCheckBox.Name = "showTurnoversDetailsByPrefixesCheckBox";
            this.showTurnoversDetailsByPrefixesCheckBox.Size = new System.Drawing.Size(108, 17);
            this.showTurnoversDetailsByPrefixesCheckBox.TabIndex = 2;
            this.showTurnoversDetailsByPrefixesCheckBox.Text = "Według prefiksów";
            this.showTurnoversDetailsByPrefixesCheckBox.UseVisualStyleBackColor = true;
            this.showTurnoversDetailsByPrefixesCheckBox.CheckedChanged += new System.EventHandler(this.ShowTurnoversDetailsByPrefixesCheckBox_CheckedChanged);
            // 
            // hideEmptyTurnoversCheckBox
            // 
            this.hideEmptyTurnoversCheckBox.AutoSize = true;
            this.hideEmptyTurnoversCheckBox.Location = new System.Drawing.Point(276, 42);
            this.hideEmptyTurnoversCheckBox.Name = "hideEmptyTurnoversCheckBox";
            this.hideEmptyTurnoversCheckBox.Size = new System.Drawing.Size(82, 17);
            this.hideEmptyTurnoversCheckBox.TabIndex = 3;
            this.hideEmptyTurnoversCheckBox.Text = "Ukryj puste";
            this.hideEmptyTurnoversCheckBox.UseVisualStyleBackColor = true;
            this.hideEmptyTurnoversCheckBox.CheckedChanged += new System.EventHandler(this.HideEmptyTurnoversCheckBox_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(376, 44);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(43, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Szukaj:";
            // 
            // contractorSearchTextBox
            // 
            this.contractorSearchTextBox.Location = new System.Drawing.Point(422, 40);
            this.contractorSearchTextBox.Name = "contractorSearchTextBox";
            this.contractorSearchTextBox.Size = new System.Drawing.Size(110, 20);
            this.contractorSearchTextBox.TabIndex = 5;
            this.contractorSearchTextBox.TextChanged += new System.EventHandler(this.ContractorSearchTextBox_TextChanged);
            // 
            // prefixesSearchTextBox
            // 
            this.prefixesSearchTextBox.Location = new System.Drawing.Point(538, 40);
            this.prefixesSearchTextBox.Name = "prefixesSearchTextBox";
            this.prefixesSearchTextBox.Size = new System.Drawing.Size(76, 20);
            this.prefixesSearchTextBox.TabIndex = 6;
            this.prefixesSearchTextBox.Visible = false;
            this.prefixesSearchTextBox.TextChanged += new System.EventHandler(this.PrefixesSearchTextBox_TextChanged);
            // 
            // turnoverDetailsFilters
            // 
            this.turnoverDetailsFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.turnoverDetailsFilters.FormattingEnabled = true;
            this.turnoverDetailsFilters.Location = new System.Drawing.Point(620, 40);
            this.turnoverDetailsFilters.Name = "turnoverDetailsFilters";
            this.turnoverDetailsFilters.Size = new System.Drawing.Size(110, 21);
            this.turnoverDetailsFilters.TabIndex = 7;
            this.turnoverDetailsFilters.Visible = false;
            this.turnoverDetailsFilters.SelectedIndexChanged += new System.EventHandler(this.TurnoverDetailsFilters_SelectedIndexChanged);
            // 
            // turnoversDetailsTable
            // 
            this.turnoversDetailsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.turnoversDetailsTable.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.turnoversDetailsTable.ContextMenuStrip = this.contractorTurnoversDetailsContextMenu;
            this.turnoversDetailsTable.DefaultItemHeight = 20;
            this.turnoversDetailsTable.FullItemSelect = true;
            this.turnoversDetailsTable.GridLineColor = System.Drawing.Color.Gainsboro;
            this.turnoversDetailsTable.GridLines = SelroTro.Komponenty.TreeList.GridLines.Rows_Columns;
            this.turnoversDetailsTable.InactiveColors = false;
            this.turnoversDetailsTable.Location = new System.Drawing.Point(6, 67);
            this.turnoversDetailsTable.Name = "turnoversDetailsTable";
            this.turnoversDetailsTable.ShowPlusMinus = true;
            this.turnoversDetailsTable.ShowRootTreeLines = true;
            this.turnoversDetailsTable.ShowTreeLines = true;
            this.turnoversDetailsTable.Size = new System.Drawing.Size(724, 286);
            this.turnoversDetailsTable.TabIndex = 8;
            this.turnoversDetailsTable.ItemExpanded += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.TurnoversDetailsTable_ItemExpanded);
            this.turnoversDetailsTable.ItemCollapsed += new SelroTro.Komponenty.TreeList.ContainerListViewEventHandler(this.TurnoversDetailsTable_ItemCollapsed);
            this.turnoversDetailsTable.SelectedItemsChanged += new System.EventHandler(this.TurnoversDetailsTable_SelectedItemsChanged);
            this.turnoversDetailsTable.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TurnoversDetailsTable_ItemDrag);
            this.turnoversDetailsTable.Click += new System.EventHandler(this.TurnoversDetailsTable_Click);
            this.turnoversDetailsTable.DoubleClick += new System.EventHandler(this.TurnoversDetailsTable_DoubleClick);
            this.turnoversDetailsTable.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TurnoversDetailsTable_KeyPress);
            this.turnoversDetailsTable.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TurnoversDetailsTable_PreviewKeyDown);
            // 
            // contractorTurnoversDetailsContextMenu
            // 
            this.contractorTurnoversDetailsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showRelatedContractorDocumentsMenuItem,
            this.showContractorTurnoversMenuItem});
            this.contractorTurnoversDetailsContextMenu.Name = "contractorTurnoversDetailsContextMenu";
            this.contractorTurnoversDetailsContextMenu.Size = new System.Drawing.Size(233, 48);
            // 
            // showRelatedContractorDocumentsMenuItem
            // 
            this.showRelatedContractorDocumentsMenuItem.Name = "showRelatedContractorDocumentsMenuItem";
            this.showRelatedContractorDocumentsMenuItem.Size = new System.Drawing.Size(232, 22);
            this.showRelatedContractorDocumentsMenuItem.Text = "Pokaż dokumenty kontrahenta";
            this.showRelatedContractorDocumentsMenuItem.Click += new System.EventHandler(this.ShowRelatedContractorDocumentsMenuItem_Click);
            // 
            // showContractorTurnoversMenuItem
            // 
            this.showContractorTurnoversMenuItem.Name = "showContractorTurnoversMenuItem";
            this.showContractorTurnoversMenuItem.Size = new System.Drawing.Size(232, 22);
            this.showContractorTurnoversMenuItem.Text = "Szczegóły kontrahenta";
            this.showContractorTurnoversMenuItem.Click += new System.EventHandler(this.ShowContractorTurnoversMenuItem_Click);
            // 
            // turnoversDetailsPrefixesHorizontalScroll
            // 
            this.turnoversDetailsPrefixesHorizontalScroll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.turnoversDetailsPrefixesHorizontalScroll.LargeChange = 4;
            this.turnoversDetailsPrefixesHorizontalScroll.Location = new System.Drawing.Point(6, 355);
            this.turnoversDetailsPrefixesHorizontalScroll.Name = "turnoversDetailsPrefixesHorizontalScroll";
            this.turnoversDetailsPrefixesHorizontalScroll.Size = new System.Drawing.Size(724, 17);
            this.turnoversDetailsPrefixesHorizontalScroll.TabIndex = 9;
            this.turnoversDetailsPrefixesHorizontalScroll.Visible = false;
            this.turnoversDetailsPrefixesHorizontalScroll.ValueChanged += new System.EventHandler(this.TurnoversDetailsPrefixesHorizontalScroll_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.regenerationsValueForTurnoverDetailsTextBox);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.serviceValueForTurnoverDetailsTextBox);
            this.groupBox3.Location = new System.Drawing.Point(6, 373);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(400, 42);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Regeneracje i usługi wybranego wiersza";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Regeneracje:";
            // 
            // regenerationsValueForTurnoverDetailsTextBox
            // 
            this.regenerationsValueForTurnoverDetailsTextBox.Location = new System.Drawing.Point(88, 16);
            this.regenerationsValueForTurnoverDetailsTextBox.Name = "regenerationsValueForTurnoverDetailsTextBox";
            this.regenerationsValueForTurnoverDetailsTextBox.ReadOnly = true;
            this.regenerationsValueForTurnoverDetailsTextBox.Size = new System.Drawing.Size(120, 20);
            this.regenerationsValueForTurnoverDetailsTextBox.TabIndex = 1;
            this.regenerationsValueForTurnoverDetailsTextBox.TabStop = false;
            this.regenerationsValueForTurnoverDetailsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(226, 19);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Usługi:";
            // 
            // serviceValueForTurnoverDetailsTextBox
            // 
            this.serviceValueForTurnoverDetailsTextBox.Location = new System.Drawing.Point(272, 16);
            this.serviceValueForTurnoverDetailsTextBox.Name = "serviceValueForTurnoverDetailsTextBox";
            this.serviceValueForTurnoverDetailsTextBox.ReadOnly = true;
            this.serviceValueForTurnoverDetailsTextBox.Size = new System.Drawing.Size(120, 20);
            this.serviceValueForTurnoverDetailsTextBox.TabIndex = 3;
            this.serviceValueForTurnoverDetailsTextBox.TabStop = false;
            this.serviceValueForTurnoverDetailsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // showRelatedContractorDocumentsFormBtn
            // 
            this.showRelatedContractorDocumentsFormBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showRelatedContractorDocumentsFormBtn.Location = new System.Drawing.Point(448, 386);
            this.showRelatedContractorDocumentsFormBtn.Name = "showRelatedContractorDocumentsFormBtn";
            this.showRelatedContractorDocumentsFormBtn.Size = new System.Drawing.Size(130, 25);
            this.showRelatedContractorDocumentsFormBtn.TabIndex = 11;
            this.showRelatedContractorDocumentsFormBtn.Text = "Pokaż dokumenty";
            this.showRelatedContractorDocumentsFormBtn.UseVisualStyleBackColor = true;
            this.showRelatedContractorDocumentsFormBtn.Click += new System.EventHandler(this.ShowRelatedContractorDocumentsFormBtn_Click);
            // 
            // showContractorTurnoversFormBtn
            // 
            this.showContractorTurnoversFormBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showContractorTurnoversFormBtn.Location = new System.Drawing.Point(584, 386);
            this.showContractorTurnoversFormBtn.Name = "showContractorTurnoversFormBtn";
            this.showContractorTurnoversFormBtn.Size = new System.Drawing.Size(146, 25);
            this.showContractorTurnoversFormBtn.TabIndex = 12;
            this.showContractorTurnoversFormBtn.Text = "Szczegóły kontrahenta";
            this.showContractorTurnoversFormBtn.UseVisualStyleBackColor = true;
            this.showContractorTurnoversFormBtn.Click += new System.EventHandler(this.ShowContractorTurnoversFormBtn_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBox7);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.gbWykres);
            this.splitContainer3.Size = new System.Drawing.Size(736, 326);
            this.splitContainer3.SplitterDistance = 270;
            this.splitContainer3.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.turnoversComparisonTable);
            this.groupBox7.Controls.Add(this.turnoversComparisonNetGrossSumTitleLabel);
            this.groupBox7.Controls.Add(this.turnoversComparisonNetSumLabel);
            this.groupBox7.Controls.Add(this.turnoversComparisonGrossSumLabel);
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.turnoversComparisonMarginSumLabel);
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Controls.Add(this.turnoversComparisonMarginPercentSumLabel);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox7.Location = new System.Drawing.Point(0, 0);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(270, 326);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Porównanie";
            // 
            // turnoversComparisonTable
            // 
            this.turnoversComparisonTable.AllowDrop = true;
            this.turnoversComparisonTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.turnoversComparisonTable.BackColorAlternating = System.Drawing.Color.AliceBlue;
            this.turnoversComparisonTable.DefaultItemHeight = 20;
            this.turnoversComparisonTable.FullItemSelect = true;
            this.turnoversComparisonTable.GridLineColor = System.Drawing.Color.Gainsboro;
            this.turnoversComparisonTable.GridLines = SelroTro.Komponenty.TreeList.GridLines.Rows_Columns;
            this.turnoversComparisonTable.InactiveColors = false;
            this.turnoversComparisonTable.Location = new System.Drawing.Point(6, 19);
            this.turnoversComparisonTable.Name = "turnoversComparisonTable";
            this.turnoversComparisonTable.RozmiarStrony = 50;
            this.turnoversComparisonTable.Size = new System.Drawing.Size(258, 250);
            this.turnoversComparisonTable.TabIndex = 0;
            this.turnoversComparisonTable.SelectedItemsChanged += new System.EventHandler(this.TurnoversComparisonTable_SelectedItemsChanged);
            this.turnoversComparisonTable.DragDrop += new System.Windows.Forms.DragEventHandler(this.TurnoversComparisonTable_DragDrop);
            this.turnoversComparisonTable.DragOver += new System.Windows.Forms.DragEventHandler(this.TurnoversComparisonTable_DragOver);
            this.turnoversComparisonTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TurnoversComparisonTable_KeyDown);
            // 
            // turnoversComparisonNetGrossSumTitleLabel
            // 
            this.turnoversComparisonNetGrossSumTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.turnoversComparisonNetGrossSumTitleLabel.AutoSize = true;
            this.turnoversComparisonNetGrossSumTitleLabel.Location = new System.Drawing.Point(6, 278);
            this.turnoversComparisonNetGrossSumTitleLabel.Name = "turnoversComparisonNetGrossSumTitleLabel";
            this.turnoversComparisonNetGrossSumTitleLabel.Size = new System.Drawing.Size(38, 13);
            this.turnoversComparisonNetGrossSumTitleLabel.TabIndex = 1;
            this.turnoversComparisonNetGrossSumTitleLabel.Text = "Brutto";
            // 
            // turnoversComparisonNetSumLabel
            // 
            this.turnoversComparisonNetSumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.turnoversComparisonNetSumLabel.Location = new System.Drawing.Point(44, 274);
            this.turnoversComparisonNetSumLabel.Name = "turnoversComparisonNetSumLabel";
            this.turnoversComparisonNetSumLabel.Size = new System.Drawing.Size(96, 20);
            this.turnoversComparisonNetSumLabel.TabIndex = 2;
            this.turnoversComparisonNetSumLabel.Text = "0,00";
            this.turnoversComparisonNetSumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.turnoversComparisonNetSumLabel.Visible = false;
            // 
            // turnoversComparisonGrossSumLabel
            // 
            this.turnoversComparisonGrossSumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.turnoversComparisonGrossSumLabel.Location = new System.Drawing.Point(44, 274);
            this.turnoversComparisonGrossSumLabel.Name = "turnoversComparisonGrossSumLabel";
            this.turnoversComparisonGrossSumLabel.Size = new System.Drawing.Size(96, 20);
            this.turnoversComparisonGrossSumLabel.TabIndex = 3;
            this.turnoversComparisonGrossSumLabel.Text = "0,00";
            this.turnoversComparisonGrossSumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(146, 278);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Marża:";
            // 
            // turnoversComparisonMarginSumLabel
            // 
            this.turnoversComparisonMarginSumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.turnoversComparisonMarginSumLabel.Location = new System.Drawing.Point(190, 274);
            this.turnoversComparisonMarginSumLabel.Name = "turnoversComparisonMarginSumLabel";
            this.turnoversComparisonMarginSumLabel.Size = new System.Drawing.Size(74, 20);
            this.turnoversComparisonMarginSumLabel.TabIndex = 5;
            this.turnoversComparisonMarginSumLabel.Text = "0,00";
            this.turnoversComparisonMarginSumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 300);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Marża %:";
            // 
            // turnoversComparisonMarginPercentSumLabel
            // 
            this.turnoversComparisonMarginPercentSumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.turnoversComparisonMarginPercentSumLabel.Location = new System.Drawing.Point(64, 296);
            this.turnoversComparisonMarginPercentSumLabel.Name = "turnoversComparisonMarginPercentSumLabel";
            this.turnoversComparisonMarginPercentSumLabel.Size = new System.Drawing.Size(76, 20);
            this.turnoversComparisonMarginPercentSumLabel.TabIndex = 7;
            this.turnoversComparisonMarginPercentSumLabel.Text = "0,00";
            this.turnoversComparisonMarginPercentSumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbWykres
            // 
            this.gbWykres.Controls.Add(this.groupBox5);
            this.gbWykres.Controls.Add(this.groupBox6);
            this.gbWykres.Controls.Add(this.turnoversGraph);
            this.gbWykres.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbWykres.Location = new System.Drawing.Point(0, 0);
            this.gbWykres.Name = "gbWykres";
            this.gbWykres.Size = new System.Drawing.Size(462, 326);
            this.gbWykres.TabIndex = 0;
            this.gbWykres.TabStop = false;
            this.gbWykres.Text = "Wykres";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.showTurnoversCalendarGraphRadioButton);
            this.groupBox5.Controls.Add(this.showTurnoverDetailsGraphRadioButton);
            this.groupBox5.Controls.Add(this.showTurnoversComparisonGraphRadioButton);
            this.groupBox5.Location = new System.Drawing.Point(6, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(272, 38);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Dane";
            // 
            // showTurnoversCalendarGraphRadioButton
            // 
            this.showTurnoversCalendarGraphRadioButton.AutoSize = true;
            this.showTurnoversCalendarGraphRadioButton.Checked = true;
            this.showTurnoversCalendarGraphRadioButton.Location = new System.Drawing.Point(6, 15);
            this.showTurnoversCalendarGraphRadioButton.Name = "showTurnoversCalendarGraphRadioButton";
            this.showTurnoversCalendarGraphRadioButton.Size = new System.Drawing.Size(70, 17);
            this.showTurnoversCalendarGraphRadioButton.TabIndex = 0;
            this.showTurnoversCalendarGraphRadioButton.TabStop = true;
            this.showTurnoversCalendarGraphRadioButton.Text = "Kalendarz";
            this.showTurnoversCalendarGraphRadioButton.UseVisualStyleBackColor = true;
            this.showTurnoversCalendarGraphRadioButton.CheckedChanged += new System.EventHandler(this.ShowTurnoversCalendarGraphRadioButton_CheckedChanged);
            // 
            // showTurnoverDetailsGraphRadioButton
            // 
            this.showTurnoverDetailsGraphRadioButton.AutoSize = true;
            this.showTurnoverDetailsGraphRadioButton.Location = new System.Drawing.Point(92, 15);
            this.showTurnoverDetailsGraphRadioButton.Name = "showTurnoverDetailsGraphRadioButton";
            this.showTurnoverDetailsGraphRadioButton.Size = new System.Drawing.Size(71, 17);
            this.showTurnoverDetailsGraphRadioButton.TabIndex = 1;
            this.showTurnoverDetailsGraphRadioButton.Text = "Szczegóły";
            this.showTurnoverDetailsGraphRadioButton.UseVisualStyleBackColor = true;
            this.showTurnoverDetailsGraphRadioButton.CheckedChanged += new System.EventHandler(this.ShowTurnoverDetailsGraphRadioButton_CheckedChanged);
            // 
            // showTurnoversComparisonGraphRadioButton
            // 
            this.showTurnoversComparisonGraphRadioButton.AutoSize = true;
            this.showTurnoversComparisonGraphRadioButton.Location = new System.Drawing.Point(178, 15);
            this.showTurnoversComparisonGraphRadioButton.Name = "showTurnoversComparisonGraphRadioButton";
            this.showTurnoversComparisonGraphRadioButton.Size = new System.Drawing.Size(79, 17);
            this.showTurnoversComparisonGraphRadioButton.TabIndex = 2;
            this.showTurnoversComparisonGraphRadioButton.Text = "Porównanie";
            this.showTurnoversComparisonGraphRadioButton.UseVisualStyleBackColor = true;
            this.showTurnoversComparisonGraphRadioButton.CheckedChanged += new System.EventHandler(this.ShowTurnoversComparisonGraphRadioButton_CheckedChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.showNetWorthGraphCheckBox);
            this.groupBox6.Controls.Add(this.showMarginGraphCheckBox);
            this.groupBox6.Location = new System.Drawing.Point(282, 16);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(174, 38);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Serie";
            // 
            // showNetWorthGraphCheckBox
            // 
            this.showNetWorthGraphCheckBox.AutoSize = true;
            this.showNetWorthGraphCheckBox.Checked = true;
            this.showNetWorthGraphCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showNetWorthGraphCheckBox.Location = new System.Drawing.Point(6, 15);
            this.showNetWorthGraphCheckBox.Name = "showNetWorthGraphCheckBox";
            this.showNetWorthGraphCheckBox.Size = new System.Drawing.Size(90, 17);
            this.showNetWorthGraphCheckBox.TabIndex = 0;
            this.showNetWorthGraphCheckBox.Text = "Obroty brutto";
            this.showNetWorthGraphCheckBox.UseVisualStyleBackColor = true;
            this.showNetWorthGraphCheckBox.CheckedChanged += new System.EventHandler(this.ShowNetGrossWorthGraphRadioButton_CheckedChanged);
            // 
            // showMarginGraphCheckBox
            // 
            this.showMarginGraphCheckBox.AutoSize = true;
            this.showMarginGraphCheckBox.Checked = true;
            this.showMarginGraphCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showMarginGraphCheckBox.Location = new System.Drawing.Point(110, 15);
            this.showMarginGraphCheckBox.Name = "showMarginGraphCheckBox";
            this.showMarginGraphCheckBox.Size = new System.Drawing.Size(55, 17);
            this.showMarginGraphCheckBox.TabIndex = 1;
            this.showMarginGraphCheckBox.Text = "Marża";
            this.showMarginGraphCheckBox.UseVisualStyleBackColor = true;
            this.showMarginGraphCheckBox.CheckedChanged += new System.EventHandler(this.ShowNetGrossWorthGraphRadioButton_CheckedChanged);
            // 
            // turnoversGraph
            // 
            this.turnoversGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.turnoversGraph.IsShowPointValues = true;
            this.turnoversGraph.Location = new System.Drawing.Point(6, 58);
            this.turnoversGraph.Name = "turnoversGraph";
            this.turnoversGraph.Size = new System.Drawing.Size(450, 262);
            this.turnoversGraph.TabIndex = 2;
            // 
            // FmObroty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.toolStrip0);
            this.KeyPreview = true;
            this.Name = "FmObroty";
            this.Text = "Tabela obrotów";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmObroty_KeyDown);
            this.toolStrip0.ResumeLayout(false);
            this.toolStrip0.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.turnoversCalendarTabControl.ResumeLayout(false);
            this.calendarPage.ResumeLayout(false);
            this.turnoversCalendarContextMenu.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.turnoversTimePeriodsPage.ResumeLayout(false);
            this.timePeriodsRangeGroupBox.ResumeLayout(false);
            this.timePeriodsRangeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edOkres)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.contractorTurnoversDetailsContextMenu.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.gbWykres.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
