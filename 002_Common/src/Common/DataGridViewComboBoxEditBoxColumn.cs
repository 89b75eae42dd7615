/*
 * Provides a DataGridView combo-box column whose cells accept typed text that is not yet in the
 * list. When editing starts, the cell turns the grid's editing ComboBox into an editable DropDown
 * with suggest completion and hooks its Validating event. On validation, non-blank text that is
 * not already listed is added to both the editor's and the column's items and written into the
 * current cell. Before formatting, a stored value missing from the items is added to the cell's
 * and column's lists so the base combo-box formatting finds a match.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Public
{
    public class DataGridViewComboEditBoxCell : DataGridViewComboBoxCell
    {
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ComboBox cbx = (ComboBox)DataGridView.EditingControl;
            if (cbx != null)
            {
                cbx.DropDownStyle = ComboBoxStyle.DropDown;
                cbx.AutoCompleteMode = AutoCompleteMode.Suggest;
                // Subscribed on every edit start; the matching removal in DetachEditingControl
                // stops the grid's reused editing control from running the handler more than once.
                cbx.Validating += comboBox_Validating;
            }
        }

        public override void DetachEditingControl()
        {
            ComboBox cbx = DataGridView != null ? DataGridView.EditingControl as ComboBox : null;
            if (cbx != null)
                cbx.Validating -= comboBox_Validating;
            base.DetachEditingControl();
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Null or whitespace-only values skip the add, so a blank cell never puts an empty
            // item into the list.
            if (value != null && value.ToString().Trim() != string.Empty)
                if (Items.IndexOf(value) == -1)
                {
                    Items.Add(value);
                    ((DataGridViewComboBoxColumn)OwningColumn).Items.Add(value);
                }

            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        private void comboBox_Validating(object sender, CancelEventArgs e)
        {
            DataGridViewComboBoxEditingControl cbx = (DataGridViewComboBoxEditingControl)sender;
            if (cbx.Text.Trim() == string.Empty) return;
            DataGridView dgv = cbx.EditingControlDataGridView;
            Object value = cbx.Text;
            if (cbx.Items.IndexOf(value) == -1)
            {
                DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)dgv.Columns[dgv.CurrentCell.ColumnIndex];
                cbx.Items.Add(value);
                col.Items.Add(value);
                dgv.CurrentCell.Value = value;
            }
        }
    }

    public class DataGridViewComboEditBoxColumn : DataGridViewComboBoxColumn
    {
        public DataGridViewComboEditBoxColumn()
        {
            DataGridViewComboEditBoxCell ct = new DataGridViewComboEditBoxCell();
            // Setting the template makes every cell this column creates a
            // DataGridViewComboEditBoxCell.
            CellTemplate = ct;
        }
    }
}
