namespace SelroTro.TabelaObrotow
{
    partial class FmKonfigKolumn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbKontr = new System.Windows.Forms.RadioButton();
            this.rbPrefiks = new System.Windows.Forms.RadioButton();
            this.rbAtr = new System.Windows.Forms.RadioButton();
            this.btAnuluj = new System.Windows.Forms.Button();
            this.btZapisz = new System.Windows.Forms.Button();
            this.cblKolumny = new SelroTro.Komponenty.TreeList.ContainerListView();
            this.containerListViewColumnHeader1 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbKontr);
            this.groupBox1.Controls.Add(this.rbPrefiks);
            this.groupBox1.Controls.Add(this.rbAtr);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(231, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // rbKontr
            // 
            this.rbKontr.AutoSize = true;
            this.rbKontr.Location = new System.Drawing.Point(9, 26);
            this.rbKontr.Name = "rbKontr";
            this.rbKontr.Size = new System.Drawing.Size(77, 17);
            this.rbKontr.TabIndex = 2;
            this.rbKontr.TabStop = true;
            this.rbKontr.Text = "Kontrahent";
            this.rbKontr.UseVisualStyleBackColor = true;
            this.rbKontr.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbPrefiks
            // 
            this.rbPrefiks.AutoSize = true;
            this.rbPrefiks.Location = new System.Drawing.Point(94, 26);
            this.rbPrefiks.Name = "rbPrefiks";
            this.rbPrefiks.Size = new System.Drawing.Size(57, 17);
            this.rbPrefiks.TabIndex = 1;
            this.rbPrefiks.TabStop = true;
            this.rbPrefiks.Text = "Prefiks";
            this.rbPrefiks.UseVisualStyleBackColor = true;
            this.rbPrefiks.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbAtr
            // 
            this.rbAtr.AutoSize = true;
            this.rbAtr.Location = new System.Drawing.Point(159, 26);
            this.rbAtr.Name = "rbAtr";
            this.rbAtr.Size = new System.Drawing.Size(58, 17);
            this.rbAtr.TabIndex = 0;
            this.rbAtr.TabStop = true;
            this.rbAtr.Text = "Atrybut";
            this.rbAtr.UseVisualStyleBackColor = true;
            this.rbAtr.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // btAnuluj
            // 
            this.btAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(168, 300);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(75, 23);
            this.btAnuluj.TabIndex = 2;
            this.btAnuluj.Text = "Anuluj";
            this.btAnuluj.UseVisualStyleBackColor = true;
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Location = new System.Drawing.Point(87, 300);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 4;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.UseVisualStyleBackColor = true;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // cblKolumny
            // 
            this.cblKolumny.BackColorAlternating = System.Drawing.Color.Empty;
            this.cblKolumny.CheckedListView = true;
            this.cblKolumny.Columns.AddRange(new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader[] {
            this.containerListViewColumnHeader1});
            this.cblKolumny.DefaultItemHeight = 20;
            this.cblKolumny.FilterTextBox = null;
            this.cblKolumny.FullItemSelect = false;
            this.cblKolumny.GridLines = SelroTro.Komponenty.TreeList.GridLines.Vertical;
            this.cblKolumny.InactiveColors = false;
            this.cblKolumny.Location = new System.Drawing.Point(12, 80);
            this.cblKolumny.Name = "cblKolumny";
            this.cblKolumny.RozmiarStrony = 50;
            this.cblKolumny.Size = new System.Drawing.Size(231, 214);
            this.cblKolumny.TabIndex = 5;
            this.cblKolumny.ToolTipNaCalejKolumnie = false;
            this.cblKolumny.VScrollBarValue = 0;
            // 
            // containerListViewColumnHeader1
            // 
            this.containerListViewColumnHeader1.CustomSortTag = null;
            this.containerListViewColumnHeader1.InternalSortOrder = System.Windows.Forms.SortOrder.None;
            this.containerListViewColumnHeader1.OmitDefaultSortColumnClick = false;
            this.containerListViewColumnHeader1.OmitFixedSortColumn = false;
            this.containerListViewColumnHeader1.Tag = null;
            this.containerListViewColumnHeader1.Width = 200;
            // 
            // FmKonfigKolumn
            // 
            this.AcceptButton = this.btZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(259, 337);
            this.Controls.Add(this.cblKolumny);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FmKonfigKolumn";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kolumny eksport";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbKontr;
        private System.Windows.Forms.RadioButton rbPrefiks;
        private System.Windows.Forms.RadioButton rbAtr;
        private System.Windows.Forms.Button btAnuluj;
        private System.Windows.Forms.Button btZapisz;
        private SelroTro.Komponenty.TreeList.ContainerListView cblKolumny;
        private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader1;
    }
}
