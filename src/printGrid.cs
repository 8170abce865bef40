using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace elteMex
{
    /// <summary>
    /// Prints the visible columns of a grid under a heading, over as many pages as the rows
    /// need, through a print preview.
    /// </summary>
    class printGrid
    {
        public string pageHeading = "";

        DataGridView _grid;
        bool _isEnglish;
        // The next grid row to print; set back to 0 when a print (or preview) begins.
        int _rowIndex;

        public printGrid(DataGridView grid, bool isEnglish)
        {
            _grid = grid;
            _isEnglish = isEnglish;
        }

        /// <summary>
        /// Shows the preview; the user prints from there.
        /// </summary>
        public void startPrint(string documentName)
        {
            using (PrintDocument doc = createDocument(documentName))
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = doc;
                // Mono's preview toolbar leaves its Print button (the first) to the caller.
                foreach (Control control in preview.Controls)
                {
                    ToolBar bar = control as ToolBar;
                    if (bar == null) continue;
                    bar.ButtonClick += delegate(object sender, ToolBarButtonClickEventArgs e)
                    {
                        if (e.Button != bar.Buttons[0]) return;
                        doc.PrintController = new StandardPrintController();
                        doc.Print();
                    };
                }
                preview.ShowDialog();
            }
        }

        internal PrintDocument createDocument(string documentName)
        {
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = documentName;
            // Many columns do not fit across a portrait page.
            if (visibleColumns().Count > 6) doc.DefaultPageSettings.Landscape = true;
            doc.BeginPrint += delegate { _rowIndex = 0; };
            doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                if (Type.GetType("Mono.Runtime") != null && !doc.PrintController.IsPreview)
                {
                    // Mono's printer places and sizes text in points but lines in the page unit;
                    // points scaled to 1/100 inch make both agree with the margins. The same
                    // Graphics comes back for each page, so the scale is set, not added.
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    e.Graphics.ResetTransform();
                    e.Graphics.ScaleTransform(0.72f, 0.72f);
                }
                e.HasMorePages = printPage(e.Graphics, e.MarginBounds);
            };
            return doc;
        }

        /// <summary>
        /// Draws one page (heading, column headers, then as many rows as fit) and returns
        /// true when rows remain for another page.
        /// </summary>
        internal bool printPage(Graphics g, Rectangle bounds)
        {
            List<DataGridViewColumn> columns = visibleColumns();
            float[] widths = columnWidths(columns, bounds.Width);
            int printed = 0;

            using (Font headingFont = new Font(_grid.Font.FontFamily, 14, FontStyle.Bold))
            using (Font headerFont = new Font(_grid.Font, FontStyle.Bold))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Trimming = StringTrimming.EllipsisCharacter;
                float y = bounds.Top;
                g.DrawString(pageHeading, headingFont, Brushes.Black, bounds.Left, y);
                y += lineHeightOf(headingFont) * 1.5f;

                string[] headers = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                {
                    headers[i] = columns[i].HeaderText;
                }
                y = drawLine(g, headerFont, format, headers, widths, bounds.Left, y);
                g.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
                y += 2;

                float lineHeight = lineHeightOf(_grid.Font);
                while (_rowIndex < _grid.Rows.Count)
                {
                    DataGridViewRow row = _grid.Rows[_rowIndex];
                    if (row.IsNewRow || !row.Visible)
                    {
                        _rowIndex++;
                        continue;
                    }
                    // At least one row goes on each page, so a tiny page cannot loop forever.
                    if (printed > 0 && y + lineHeight > bounds.Bottom) return true;

                    string[] cells = new string[columns.Count];
                    for (int i = 0; i < columns.Count; i++)
                    {
                        cells[i] = cellText(row.Cells[columns[i].Index]);
                    }
                    y = drawLine(g, _grid.Font, format, cells, widths, bounds.Left, y);
                    printed++;
                    _rowIndex++;
                }
            }
            return false;
        }

        /// <summary>
        /// The text a cell prints. For English, a date column's value (a DateTime, or text that
        /// parses as one) prints month-first; anything else prints as the grid formats it.
        /// </summary>
        internal string cellText(DataGridViewCell cell)
        {
            object value = cell.Value;
            if (_isEnglish && (value is DateTime || cell.OwningColumn.HeaderText.Contains("Date")))
            {
                DateTime date;
                if (value is DateTime)
                {
                    return ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                }
                if (value is string && DateTime.TryParse((string)value, out date))
                {
                    return date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                }
            }
            object formatted = cell.FormattedValue;
            return formatted == null ? "" : formatted.ToString();
        }

        /// <summary>
        /// The visible columns in the order the grid shows them.
        /// </summary>
        private List<DataGridViewColumn> visibleColumns()
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in _grid.Columns)
            {
                if (column.Visible) columns.Add(column);
            }
            columns.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
            return columns;
        }

        /// <summary>
        /// Shares the page width among the columns in proportion to their widths in the grid.
        /// </summary>
        private static float[] columnWidths(List<DataGridViewColumn> columns, int pageWidth)
        {
            float total = 0;
            foreach (DataGridViewColumn column in columns)
            {
                total += column.Width;
            }
            float[] widths = new float[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                widths[i] = total > 0 ? pageWidth * columns[i].Width / total : 0;
            }
            return widths;
        }

        /// <summary>
        /// A line's height in 1/100 inch, the unit of print pages; taken from the font so
        /// preview and printer lay out the same pages.
        /// </summary>
        private static float lineHeightOf(Font font)
        {
            return font.GetHeight(100) + 4;
        }

        private static float drawLine(Graphics g, Font font, StringFormat format, string[] texts,
            float[] widths, float x, float y)
        {
            float height = lineHeightOf(font);
            for (int i = 0; i < texts.Length; i++)
            {
                g.DrawString(texts[i], font, Brushes.Black, new RectangleF(x, y + 2, widths[i], height), format);
                x += widths[i];
            }
            return y + height;
        }
    }
}
