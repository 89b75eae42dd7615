// Stand-in for Microsoft Excel (a host program that cannot be had here), compiled into HpipeCAD beside the
// embedded interop types Range and Workbooks it implements. Written from the caller (FormExportExcel): it keeps
// the cells written and, once made visible, shows each worksheet to the user as a table.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly WorkbookList workbooks = new WorkbookList();
        private Form window;

        public Workbooks Workbooks => workbooks;

        public bool Visible
        {
            get { return window != null && window.Visible; }
            set
            {
                if (!value) { window?.Hide(); return; }
                // The window and its tabs are built only on the first show, or after the window
                // was closed, so a workbook added while the window is open gets no tab in this
                // stub, while Excel shows every open workbook.
                if (window == null || window.IsDisposed)
                {
                    window = new Form { Text = "Excel", Size = new Size(800, 500), StartPosition = FormStartPosition.CenterScreen };
                    var tabs = new TabControl { Dock = DockStyle.Fill };
                    foreach (Workbook book in workbooks)
                        tabs.TabPages.Add(book.Sheet.CreatePage());
                    window.Controls.Add(tabs);
                }
                window.Show();
            }
        }
    }

    public class Workbook
    {
        internal readonly Worksheet Sheet = new Worksheet();

        public object ActiveSheet => Sheet;
    }

    public class Worksheet
    {
        private string name = "Sheet1";
        private readonly SheetCells cells = new SheetCells();
        private TabPage page;

        public string Name
        {
            get { return name; }
            set { name = value; if (page != null) page.Text = value; }
        }

        public Range Cells => cells;

        internal TabPage CreatePage()
        {
            page = new TabPage(name);
            page.Controls.Add(cells.CreateGrid());
            return page;
        }
    }

    internal class WorkbookList : Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        /// <summary>
        /// Template is ignored in this stub, while Excel uses it to choose the file or kind of
        /// sheet the new workbook is based on.
        /// </summary>
        public Workbook Add(object Template)
        {
            var book = new Workbook();
            books.Add(book);
            return book;
        }

        public IEnumerator GetEnumerator() => books.GetEnumerator();
    }

    /// <summary>the cells of a sheet by (row, column), both from 1; shown in a grid once the sheet is shown</summary>
    internal class SheetCells : Range
    {
        private readonly Dictionary<(int, int), object> values = new Dictionary<(int, int), object>();
        private DataGridView grid;

        /// <summary>
        /// Reading a cell gives the stored value itself, or null if it was never set, while Excel's
        /// Cells[row, column] gives a Range for that cell.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                values.TryGetValue((System.Convert.ToInt32(RowIndex), System.Convert.ToInt32(ColumnIndex)), out object v);
                return v;
            }
            set
            {
                int row = System.Convert.ToInt32(RowIndex), col = System.Convert.ToInt32(ColumnIndex);
                values[(row, col)] = value;
                if (grid != null) Show(row, col, value);
            }
        }

        public object NumberFormatLocal { get; set; }

        internal DataGridView CreateGrid()
        {
            grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersWidth = 60 };
            foreach (var cell in values.OrderBy(c => c.Key.Item1))
                Show(cell.Key.Item1, cell.Key.Item2, cell.Value);
            return grid;
        }

        private void Show(int row, int col, object value)
        {
            while (grid.Columns.Count < col)
                grid.Columns.Add("C" + grid.Columns.Count, ((char)('A' + grid.Columns.Count % 26)).ToString());
            while (grid.Rows.Count < row)
                grid.Rows[grid.Rows.Add()].HeaderCell.Value = grid.Rows.Count.ToString();
            grid.Rows[row - 1].Cells[col - 1].Value = value?.ToString();
        }
    }
}
