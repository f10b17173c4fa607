using System.Drawing;
using System.Windows.Forms;

namespace TALVANEX.Controls.GridColumn
{
    /// <summary>
    /// A text column whose whole cell is its content, so a click on it raises CellContentClick
    /// even when the cell is empty; the form opens its lookup there.
    /// </summary>
    public class TextLookUpColumn : DataGridViewTextBoxColumn
    {
        public TextLookUpColumn()
        {
            CellTemplate = new TextLookUpCell();
        }
    }

    public class TextLookUpCell : DataGridViewTextBoxCell
    {
        protected override Rectangle GetContentBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
        {
            Rectangle bounds = DataGridView.GetCellDisplayRectangle(ColumnIndex, rowIndex, false);
            return new Rectangle(0, 0, bounds.Width, bounds.Height);
        }
    }
}
