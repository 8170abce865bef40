/*
 * Exports program data to files. A grid can be saved as delimited text or copied into a live Excel
 * workbook, a DataSet can be written as an XML Spreadsheet 2003 workbook, and a fix table can be
 * written as KML or as a point shapefile. The public entry points ask for a file name through
 * askFileName and return quietly when the dialog is cancelled, then hand the work to internal
 * static writers. Fix tables must have lon, lat and beaconReference columns, and entryDate when
 * KML placemarks are labelled by date. isNumeric is shared and decides number versus text both for
 * spreadsheet cells and for shapefile field types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;

namespace elteMex
{
    public partial class dbInterface
    {
        /// <summary>
        /// Written as the shapefile's .prj text, so GIS software reads the point coordinates as
        /// geographic longitude and latitude in degrees on WGS 84.
        /// </summary>
        private const string wgs84Wkt = "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]";
        /// <summary>
        /// Serves both as the workbook's default namespace and as the namespace of the ss prefix on
        /// the Name and Type attributes.
        /// </summary>
        private const string spreadsheetNs = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Saves the grid's visible columns and rows as a delimited text file chosen by the user.
        /// </summary>
        public void Export2CSV(DataGridView grid, string defaultName, bool isEnglish)
        {
            // English mode gives a .csv name with a comma separator. Otherwise the name ends in
            // .txt and the separator follows the list separator of the current Windows regional
            // settings.
            string fileName = askFileName(isEnglish ? "CSV file|*.csv" : "Text file|*.txt", defaultName + (isEnglish ? ".csv" : ".txt"), "Save a Text File");
            if (fileName == null) return;

            writeCSV(grid, fileName, isEnglish ? "," : CultureInfo.CurrentCulture.TextInfo.ListSeparator);
        }

        // The file chosen in a save dialog, or null when it is cancelled.
        private static string askFileName(string filter, string defaultName, string title)
        {
            // OverwritePrompt makes the dialog ask the user before an existing file is chosen, so
            // the writers called afterwards overwrite without asking again.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = filter;
            dlg.FileName = defaultName;
            dlg.Title = title;
            dlg.OverwritePrompt = true;
            return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
        }

        /// <summary>
        /// Writes a header line of the visible columns' header texts, then one line per data row.
        /// Each line holds the same columns' FormattedValue, so values appear as the grid displays
        /// them. Values are joined as they are, with no quoting.
        /// </summary>
        internal static void writeCSV(DataGridView grid, string fileName, string separator)
        {
            // false truncates an existing file instead of appending to it.
            using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                List<string> values = new List<string>();
                foreach (DataGridViewColumn col in grid.Columns)
                {
                    if (col.Visible) values.Add(col.HeaderText);
                }
                sw.WriteLine(string.Join(separator, values));

                foreach (DataGridViewRow row in grid.Rows)
                {
                    // Skips the blank row the grid shows for adding new entries, which holds no
                    // data.
                    if (row.IsNewRow) continue;
                    values.Clear();
                    foreach (DataGridViewColumn col in grid.Columns)
                    {
                        if (col.Visible) values.Add(Convert.ToString(row.Cells[col.Index].FormattedValue));
                    }
                    sw.WriteLine(string.Join(separator, values));
                }
            }
        }

        /// <summary>
        /// Copies the grid's visible columns and rows into a new Excel workbook. Throws when Excel
        /// cannot be started.
        /// </summary>
        public void Export2Excel(DataGridView grid, bool show)
        {
            // A null type here means no Excel is registered on the machine. Everything after this
            // uses late binding through InvokeMember, so no Excel interop reference is needed.
            Type excelType = Type.GetTypeFromProgID("Excel.Application");
            if (excelType == null) throw new InvalidOperationException("Excel is not installed.");

            object app = Activator.CreateInstance(excelType);
            object books = comGet(app, "Workbooks");
            // Workbooks.Add with no arguments creates a new default workbook; its ActiveSheet then
            // receives the data.
            object book = books.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, books, null);
            object sheet = comGet(book, "ActiveSheet");
            object cells = comGet(sheet, "Cells");

            // Excel cell indices start at 1. Headers go on row 1 and data starts on row 2. c
            // counts only visible columns, so hidden ones leave no gaps: with A visible, B hidden
            // and C visible, A goes to column 1 and C to column 2.
            int c = 1;
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (!col.Visible) continue;
                setExcelCell(cells, 1, c, col.HeaderText);
                c++;
            }

            int r = 2;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow) continue;
                c = 1;
                foreach (DataGridViewColumn col in grid.Columns)
                {
                    if (!col.Visible) continue;
                    setExcelCell(cells, r, c, row.Cells[col.Index].FormattedValue);
                    c++;
                }
                r++;
            }

            // Visibility is set only after all cells are filled. When show is false, the Excel
            // process keeps running without a window.
            app.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, app, new object[] { show });
        }

        /// <summary>
        /// Reads a named property of a COM object through late-bound property access.
        /// </summary>
        private static object comGet(object target, string property)
        {
            return target.GetType().InvokeMember(property, BindingFlags.GetProperty, null, target, null);
        }

        /// <summary>
        /// Fetches Cells.Item(row, col) and then sets its Value, so each cell costs two late-bound
        /// calls.
        /// </summary>
        private static void setExcelCell(object cells, int row, int col, object value)
        {
            object cell = cells.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, cells, new object[] { row, col });
            cell.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, cell, new object[] { value });
        }

        /// <summary>
        /// Writes every table of the data set to an XML Spreadsheet 2003 file that Excel opens.
        /// </summary>
        public static void exportToExcel(DataSet data, string fileName)
        {
            // Writes the nesting Workbook > Worksheet > Table > Row > Cell > Data, one worksheet
            // per table in the order the tables appear in the DataSet.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter xw = XmlWriter.Create(fileName, settings))
            {
                xw.WriteStartDocument();
                // The mso-application processing instruction marks the XML as a workbook that
                // Excel should open.
                xw.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xw.WriteStartElement("Workbook", spreadsheetNs);
                // Declaring the ss prefix on the root element lets the later ss:Name and ss:Type
                // attributes reuse it instead of the writer declaring a generated prefix on each
                // element.
                xw.WriteAttributeString("xmlns", "ss", null, spreadsheetNs);

                for (int t = 0; t < data.Tables.Count; t++)
                {
                    DataTable table = data.Tables[t];
                    xw.WriteStartElement("Worksheet");
                    xw.WriteAttributeString("ss", "Name", spreadsheetNs, sheetName(table.TableName, t));
                    xw.WriteStartElement("Table");

                    // The first row holds the column names, so data rows follow from the second
                    // row.
                    xw.WriteStartElement("Row");
                    foreach (DataColumn col in table.Columns)
                    {
                        writeExcelCell(xw, col.ColumnName);
                    }
                    xw.WriteEndElement();

                    foreach (DataRow row in table.Rows)
                    {
                        xw.WriteStartElement("Row");
                        foreach (DataColumn col in table.Columns)
                        {
                            // DBNull values become empty cells; writeExcelCell decides the cell
                            // type from the value's runtime type.
                            writeExcelCell(xw, row[col]);
                        }
                        xw.WriteEndElement();
                    }

                    xw.WriteEndElement();
                    xw.WriteEndElement();
                }

                xw.WriteEndElement();
                xw.WriteEndDocument();
            }
        }

        /// <summary>
        /// Removes the characters Excel forbids in sheet names, falls back to a 1-based "SheetN"
        /// name when nothing is left, and cuts the result to Excel's 31-character limit. For
        /// example, "a/b" becomes "ab", and an all-forbidden name for the first table becomes
        /// "Sheet1".
        /// </summary>
        private static string sheetName(string tableName, int index)
        {
            string name = tableName;
            foreach (char ch in "[]:*?/\\")
            {
                name = name.Replace(ch.ToString(), "");
            }
            if (name.Length == 0) name = "Sheet" + (index + 1);
            if (name.Length > 31) name = name.Substring(0, 31);
            return name;
        }

        /// <summary>
        /// A DBNull value gives a Cell with no Data element, which Excel shows as an empty cell.
        /// </summary>
        private static void writeExcelCell(XmlWriter xw, object value)
        {
            xw.WriteStartElement("Cell");
            if (value != DBNull.Value)
            {
                bool number = isNumeric(value.GetType());
                xw.WriteStartElement("Data");
                xw.WriteAttributeString("ss", "Type", spreadsheetNs, number ? "Number" : "String");
                // Numbers are written in invariant culture so the text always uses "." as the
                // decimal point, as the Number type needs; 1.5 stays "1.5" even where the user's
                // culture would write "1,5". Other values use their own ToString.
                xw.WriteString(number ? Convert.ToString(value, CultureInfo.InvariantCulture) : value.ToString());
                xw.WriteEndElement();
            }
            xw.WriteEndElement();
        }

        /// <summary>
        /// True only for integral, floating-point and decimal type codes. Boolean, Char, DateTime
        /// and String therefore count as text.
        /// </summary>
        private static bool isNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// GPS and Doppler exports differ only in the suggested file suffix and the colour passed
        /// for their placemarks and lines.
        /// </summary>
        public void ExportGPS2KML(string name, DataTable fixes, string label, bool lines)
        {
            exportKML(name + "_gps.kml", name, fixes, label, lines, "ff0000ff");
        }

        public void ExportDoppler2KML(string name, DataTable fixes, string label, bool lines)
        {
            exportKML(name + "_doppler.kml", name, fixes, label, lines, "ffff0000");
        }

        /// <summary>
        /// Asks for the target file, suggesting defaultName, and does nothing more if the dialog is
        /// cancelled.
        /// </summary>
        private void exportKML(string defaultName, string name, DataTable fixes, string label, bool lines, string colour)
        {
            string fileName = askFileName("KML file|*.kml", defaultName, "Save a KML File");
            if (fileName == null) return;

            writeKML(fileName, name, fixes, label, lines, colour);
        }

        /// <summary>
        /// Writes a KML file with a placemark per fix and, with lines, a path per beacon.
        /// colour is a KML aabbggrr colour.
        /// </summary>
        internal static void writeKML(string fileName, string name, DataTable fixes, string label, bool lines, string colour)
        {
            // Every element is written in the KML 2.2 namespace.
            const string ns = "http://www.opengis.net/kml/2.2";
            // Only the exact label text "Date/Time Stamp" labels placemarks with entryDate; any
            // other label uses beaconReference.
            string labelColumn = label == "Date/Time Stamp" ? "entryDate" : "beaconReference";
            // beacons keeps the beacons in the order they are first seen, so paths are written in
            // that order; the dictionary alone does not guarantee an enumeration order.
            List<string> beacons = new List<string>();
            Dictionary<string, List<string>> paths = new Dictionary<string, List<string>>();

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter xw = XmlWriter.Create(fileName, settings))
            {
                xw.WriteStartDocument();
                xw.WriteStartElement("kml", ns);
                xw.WriteStartElement("Document", ns);
                xw.WriteElementString("name", ns, name);

                // A single style, "fix", gives both the point icons and the path lines the same
                // colour.
                xw.WriteStartElement("Style", ns);
                xw.WriteAttributeString("id", "fix");
                xw.WriteStartElement("IconStyle", ns);
                xw.WriteElementString("color", ns, colour);
                xw.WriteEndElement();
                xw.WriteStartElement("LineStyle", ns);
                xw.WriteElementString("color", ns, colour);
                xw.WriteElementString("width", ns, "2");
                xw.WriteEndElement();
                xw.WriteEndElement();

                foreach (DataRow row in fixes.Rows)
                {
                    string coords = Convert.ToDouble(row["lon"]).ToString(CultureInfo.InvariantCulture) + ","
                        + Convert.ToDouble(row["lat"]).ToString(CultureInfo.InvariantCulture);
                    StringBuilder description = new StringBuilder();
                    foreach (DataColumn col in fixes.Columns)
                    {
                        // The description lists every column of the row, one "name: value" per
                        // line.
                        description.AppendLine(col.ColumnName + ": " + row[col]);
                    }

                    xw.WriteStartElement("Placemark", ns);
                    xw.WriteElementString("name", ns, row[labelColumn].ToString());
                    xw.WriteElementString("description", ns, description.ToString());
                    xw.WriteElementString("styleUrl", ns, "#fix");
                    xw.WriteStartElement("Point", ns);
                    xw.WriteElementString("coordinates", ns, coords);
                    xw.WriteEndElement();
                    xw.WriteEndElement();

                    // Coordinates are grouped per beacon in the table's row order, so each path
                    // follows the order in which the caller sorted the fixes.
                    string beacon = row["beaconReference"].ToString();
                    if (!paths.ContainsKey(beacon))
                    {
                        beacons.Add(beacon);
                        paths[beacon] = new List<string>();
                    }
                    paths[beacon].Add(coords);
                }

                // Paths are written after all points, one LineString per beacon. tessellate 1
                // makes each line follow the ground surface.
                if (lines)
                {
                    foreach (string beacon in beacons)
                    {
                        xw.WriteStartElement("Placemark", ns);
                        xw.WriteElementString("name", ns, beacon);
                        xw.WriteElementString("styleUrl", ns, "#fix");
                        xw.WriteStartElement("LineString", ns);
                        xw.WriteElementString("tessellate", ns, "1");
                        xw.WriteElementString("coordinates", ns, string.Join(" ", paths[beacon]));
                        xw.WriteEndElement();
                        xw.WriteEndElement();
                    }
                }

                xw.WriteEndElement();
                xw.WriteEndElement();
                xw.WriteEndDocument();
            }
        }

        /// <summary>
        /// Suggests a "_gps" name; the Doppler variant below differs only in that suffix.
        /// </summary>
        public void Export2SHP(string name, DataTable fixes)
        {
            exportSHP(name + "_gps.shp", fixes);
        }

        public void Export2DopplerSHP(string name, DataTable fixes)
        {
            exportSHP(name + "_doppler.shp", fixes);
        }

        /// <summary>
        /// Asks for the target .shp file and does nothing more if the dialog is cancelled.
        /// </summary>
        private void exportSHP(string defaultName, DataTable fixes)
        {
            string fileName = askFileName("Shapefile|*.shp", defaultName, "Save a Shapefile");
            if (fileName == null) return;

            writeSHP(fileName, fixes);
        }

        /// <summary>
        /// Writes a WGS 84 point shapefile (.shp, .shx, .dbf, .prj) with a point per fix and the
        /// table's columns as attributes.
        /// </summary>
        internal static void writeSHP(string fileName, DataTable fixes)
        {
            // A Point shapefile, with the projection text that becomes the .prj file.
            ShapefileWriterOptions options = new ShapefileWriterOptions(ShapeType.Point);
            options.Projection = wgs84Wkt;

            // dBase field names are at most 10 characters and must be unique.
            string[] fieldNames = new string[fixes.Columns.Count];
            // Names are compared ignoring case, so "Lat" and "lat" count as a clash.
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < fixes.Columns.Count; i++)
            {
                DataColumn col = fixes.Columns[i];
                string field = col.ColumnName.Length > 10 ? col.ColumnName.Substring(0, 10) : col.ColumnName;
                // On a clash, a numeric suffix replaces the end of the name so it still fits in 10
                // characters. Example: "beaconReference" takes "beaconRefe"; a later
                // "beaconReferenceOld" also cuts to "beaconRefe", so n = 1 gives the 9-character
                // stem "beaconRef" plus "1", which is "beaconRef1".
                for (int n = 1; used.Contains(field); n++)
                {
                    string suffix = n.ToString();
                    string stem = col.ColumnName.Length > 10 - suffix.Length ? col.ColumnName.Substring(0, 10 - suffix.Length) : col.ColumnName;
                    field = stem + suffix;
                }
                used.Add(field);
                fieldNames[i] = field;

                // Numeric columns become double fields. Everything else becomes a 254-character
                // text field, the widest dBase character field.
                if (isNumeric(col.DataType))
                    options.AddNumericDoubleField(field);
                else
                    options.AddCharacterField(field, 254);
            }

            // Disposing the writer closes the .shp, .shx, .dbf and .prj files it opened.
            using (ShapefileWriter writer = Shapefile.OpenWrite(fileName, options))
            {
                foreach (DataRow row in fixes.Rows)
                {
                    AttributesTable attributes = new AttributesTable();
                    for (int i = 0; i < fixes.Columns.Count; i++)
                    {
                        // Column i pairs with fieldNames[i]. Values are converted to match the
                        // field type: DBNull becomes null, numeric values become double and
                        // everything else becomes a string.
                        object value = row[i];
                        if (value == DBNull.Value)
                            value = null;
                        else if (isNumeric(fixes.Columns[i].DataType))
                            value = Convert.ToDouble(value);
                        else
                            value = value.ToString();
                        attributes.Add(fieldNames[i], value);
                    }
                    // The point's X is longitude and its Y is latitude, matching the WGS 84
                    // projection written above.
                    Point point = new Point(Convert.ToDouble(row["lon"]), Convert.ToDouble(row["lat"]));
                    writer.Write(new Feature(point, attributes));
                }
            }
        }
    }
}
