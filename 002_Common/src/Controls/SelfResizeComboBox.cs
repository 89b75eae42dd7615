/*
 * Widens a ComboBox's drop-down list each time it opens so the longest item fits. After the base
 * drop-down handling runs, every non-null item's trimmed text is measured with the control's font,
 * and the widest result becomes DropDownWidth; it is never less than the box's own width.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Public.Controls
{
    public class SelfResizeComboBox : ComboBox
    {
        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            AdjustComboBoxDropDownListWidth();
        }

        private void AdjustComboBoxDropDownListWidth()
        {
            Graphics _Graphics = null;
            Font _Font = null;
            try
            {
                 int newWidth = this.Width;
                 _Graphics = CreateGraphics();
                 _Font = this.Font;
                 // Scrollbar width is added to each measured item only when the list has more
                 // items than MaxDropDownItems, which is when the list will scroll.
                 int _VertScrollBarWidth =
                        (Items.Count > MaxDropDownItems) ?
                            SystemInformation.VerticalScrollBarWidth : 0;
                 foreach (object obj in Items)
                 {
                    if (obj == null) continue;
                    int newItemWidth = (int)_Graphics.MeasureString(
                        obj.ToString().Trim(), _Font).Width
                        + _VertScrollBarWidth;
                    if (newWidth < newItemWidth) newWidth = newItemWidth;
                 }
                 DropDownWidth = newWidth;
            }
            catch { }
            finally
            {
                if (_Graphics != null)
                    _Graphics.Dispose();
            }

  
        }
    }
}
