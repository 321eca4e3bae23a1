namespace SelroTro.TabelaObrotow
{
  partial class FmSzczegolyObrotow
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.btExport = new System.Windows.Forms.Button();
      this.filterTextBox1 = new SelroTro.Komponenty.TreeList.FilterTextBox();
      this.btZamknij = new System.Windows.Forms.Button();
      this.clvSzczegoly = new SelroTro.Komponenty.TreeList.ContainerListView();
      this.SuspendLayout();
      // 
      // btExport
      // 
      this.btExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btExport.Location = new System.Drawing.Point(12, 323);
      this.btExport.Name = "btExport";
      this.btExport.Size = new System.Drawing.Size(75, 23);
      this.btExport.TabIndex = 7;
      this.btExport.Text = "Export";
      this.btExport.UseVisualStyleBackColor = true;
      this.btExport.Click += new System.EventHandler(this.btExport_Click);
      // 
      // filterTextBox1
      // 
      this.filterTextBox1.Location = new System.Drawing.Point(12, 12);
      this.filterTextBox1.Name = "filterTextBox1";
      this.filterTextBox1.SelectionStart = 0;
      this.filterTextBox1.Size = new System.Drawing.Size(268, 20);
      this.filterTextBox1.TabIndex = 6;
      this.filterTextBox1.ToolTipEraseText = null;
      // 
      // btZamknij
      // 
      this.btZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btZamknij.Location = new System.Drawing.Point(845, 323);
      this.btZamknij.Name = "btZamknij";
      this.btZamknij.Size = new System.Drawing.Size(75, 23);
      this.btZamknij.TabIndex = 5;
      this.btZamknij.Text = "Zamknij";
      this.btZamknij.UseVisualStyleBackColor = true;
      this.btZamknij.Click += new System.EventHandler(this.btZamknij_Click);
      // 
      // clvSzczegoly
      // 
      this.clvSzczegoly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.clvSzczegoly.BackColorAlternating = System.Drawing.Color.AliceBlue;
      this.clvSzczegoly.DefaultItemHeight = 20;
      this.clvSzczegoly.FilterTextBox = this.filterTextBox1;
      this.clvSzczegoly.GridLineColor = System.Drawing.Color.Gainsboro;
      this.clvSzczegoly.GridLines = SelroTro.Komponenty.TreeList.GridLines.Rows_Columns;
      this.clvSzczegoly.InactiveColors = false;
      this.clvSzczegoly.Location = new System.Drawing.Point(12, 38);
      this.clvSzczegoly.Name = "clvSzczegoly";
      this.clvSzczegoly.RozmiarStrony = 50;
      this.clvSzczegoly.Size = new System.Drawing.Size(908, 279);
      this.clvSzczegoly.TabIndex = 4;
      this.clvSzczegoly.VScrollBarValue = 0;
      // 
      // FmSzczegolyObrotow
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btZamknij;
      this.ClientSize = new System.Drawing.Size(938, 358);
      this.Controls.Add(this.clvSzczegoly);
      this.Controls.Add(this.btExport);
      this.Controls.Add(this.filterTextBox1);
      this.Controls.Add(this.btZamknij);
      this.Name = "FmSzczegolyObrotow";
      this.ShowIcon = false;
      this.Text = "FmSzczegoly";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FmSzczegolyObrotow_KeyDown);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Kontrolka do filtrowania wewnątrz listy.
    /// </summary>
    private SelroTro.Komponenty.TreeList.FilterTextBox filterTextBox1;
    


    private System.Windows.Forms.Button btExport;
    private System.Windows.Forms.Button btZamknij;
    private SelroTro.Komponenty.TreeList.ContainerListView clvSzczegoly;
  }
}
