// Stand-in for the maker's tree list control (SelroTro.Komponenty.TreeList): the box whose text
// filters a ContainerListView. Set it as the list's FilterTextBox and the list shows only the rows
// that contain the typed text; ContainerListView.ResetFilter clears it.
using System.Windows.Forms;

namespace SelroTro.Komponenty.TreeList
{
    public class FilterTextBox : TextBox
    {
        public string ToolTipEraseText { get; set; }
    }
}
