// Stand-in for the maker's line control (SelroTro.Komponenty): a plain horizontal line.
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.Komponenty
{
    public class kLinia : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
        }
    }
}
