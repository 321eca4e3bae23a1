namespace SelroTro.TabelaObrotow
{
  partial class FmObrotyArchiwalne
  {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btZamknij = new System.Windows.Forms.Button();
      this.clvSzczegoly = new SelroTro.Komponenty.TreeList.ContainerListView();
      this.containerListViewColumnHeader1 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
      this.containerListViewColumnHeader2 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
      this.containerListViewColumnHeader3 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
      this.containerListViewColumnHeader4 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
      this.containerListViewColumnHeader5 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
      this.containerListViewColumnHeader6 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
      this.containerListViewColumnHeader11 = new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader();
      this.SuspendLayout();
      // 
      // btZamknij
      // 
      this.btZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btZamknij.Location = new System.Drawing.Point(699, 324);
      this.btZamknij.Name = "btZamknij";
      this.btZamknij.Size = new System.Drawing.Size(75, 23);
      this.btZamknij.TabIndex = 6;
      this.btZamknij.Text = "Zamknij";
      this.btZamknij.UseVisualStyleBackColor = true;
      this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
      // 
      // clvSzczegoly
      // 
      this.clvSzczegoly.AllowDrop = true;
      this.clvSzczegoly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.clvSzczegoly.BackColorAlternating = System.Drawing.Color.AliceBlue;
      this.clvSzczegoly.Columns.AddRange(new SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader[] {
            this.containerListViewColumnHeader1,
            this.containerListViewColumnHeader2,
            this.containerListViewColumnHeader3,
            this.containerListViewColumnHeader4,
            this.containerListViewColumnHeader5,
            this.containerListViewColumnHeader6,
            this.containerListViewColumnHeader11});
      this.clvSzczegoly.DefaultItemHeight = 20;
      this.clvSzczegoly.FilterTextBox = null;
      this.clvSzczegoly.GridLineColor = System.Drawing.SystemColors.Control;
      this.clvSzczegoly.GridLines = SelroTro.Komponenty.TreeList.GridLines.Rows_Columns;
      this.clvSzczegoly.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.clvSzczegoly.InactiveColors = false;
      this.clvSzczegoly.Location = new System.Drawing.Point(0, 0);
      this.clvSzczegoly.Name = "clvSzczegoly";
      this.clvSzczegoly.RozmiarStrony = 50;
      this.clvSzczegoly.ShowPlusMinus = true;
      this.clvSzczegoly.ShowRootTreeLines = true;
      this.clvSzczegoly.ShowTreeLines = true;
      this.clvSzczegoly.Size = new System.Drawing.Size(784, 318);
      this.clvSzczegoly.TabIndex = 7;
      this.clvSzczegoly.VScrollBarValue = 0;
      // 
      // containerListViewColumnHeader1
      // 
      this.containerListViewColumnHeader1.CustomSortTag = null;
      this.containerListViewColumnHeader1.Tag = null;
      this.containerListViewColumnHeader1.Width = 120;
      this.containerListViewColumnHeader1.WidthBehavior = SelroTro.Komponenty.TreeList.ColumnWidthBehavior.Fill;
      // 
      // containerListViewColumnHeader2
      // 
      this.containerListViewColumnHeader2.ContentAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.containerListViewColumnHeader2.CustomSortTag = null;
      this.containerListViewColumnHeader2.DisplayIndex = 1;
      this.containerListViewColumnHeader2.Tag = null;
      this.containerListViewColumnHeader2.Text = "Obrót netto";
      this.containerListViewColumnHeader2.Width = 120;
      // 
      // containerListViewColumnHeader3
      // 
      this.containerListViewColumnHeader3.ContentAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.containerListViewColumnHeader3.CustomSortTag = null;
      this.containerListViewColumnHeader3.DisplayIndex = 2;
      this.containerListViewColumnHeader3.Tag = null;
      this.containerListViewColumnHeader3.Text = "Obrót brutto";
      this.containerListViewColumnHeader3.Width = 120;
      // 
      // containerListViewColumnHeader4
      // 
      this.containerListViewColumnHeader4.ContentAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.containerListViewColumnHeader4.CustomSortTag = null;
      this.containerListViewColumnHeader4.DisplayIndex = 3;
      this.containerListViewColumnHeader4.Tag = null;
      this.containerListViewColumnHeader4.Text = "Marża netto";
      this.containerListViewColumnHeader4.Width = 120;
      // 
      // containerListViewColumnHeader5
      // 
      this.containerListViewColumnHeader5.ContentAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.containerListViewColumnHeader5.CustomSortTag = null;
      this.containerListViewColumnHeader5.DisplayIndex = 4;
      this.containerListViewColumnHeader5.Tag = null;
      this.containerListViewColumnHeader5.Text = "Marża %";
      this.containerListViewColumnHeader5.Width = 60;
      // 
      // containerListViewColumnHeader6
      // 
      this.containerListViewColumnHeader6.ContentAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.containerListViewColumnHeader6.CustomSortTag = null;
      this.containerListViewColumnHeader6.DisplayIndex = 5;
      this.containerListViewColumnHeader6.Tag = null;
      this.containerListViewColumnHeader6.Text = "Zakup netto";
      this.containerListViewColumnHeader6.Width = 120;
      // 
      // containerListViewColumnHeader11
      // 
      this.containerListViewColumnHeader11.ContentAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.containerListViewColumnHeader11.CustomSortTag = null;
      this.containerListViewColumnHeader11.DisplayIndex = 6;
      this.containerListViewColumnHeader11.Tag = null;
      this.containerListViewColumnHeader11.Text = "Magazyn netto";
      this.containerListViewColumnHeader11.Width = 120;
      // 
      // FmObrotyArchiwalne
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(786, 358);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmObrotyArchiwalne_KeyDown);
      this.Controls.Add(this.clvSzczegoly);
      this.Controls.Add(this.btZamknij);
      this.Name = "FmObrotyArchiwalne";
      this.Text = "Obroty archiwalne";
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btZamknij;

    private SelroTro.Komponenty.TreeList.ContainerListView clvSzczegoly;
    private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader1;
    private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader2;
    private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader3;
    private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader4;
    private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader5;
    private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader11;
    private SelroTro.Komponenty.TreeList.ContainerListViewColumnHeader containerListViewColumnHeader6;
  }
}
