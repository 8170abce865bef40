/*
 * Checks the static export routines on dbInterface against a small table of fixes. Excel XML, KML,
 * shapefile and CSV output are written into a temporary directory and read back with an XML
 * parser, the shapefile reader or File.ReadAllLines. xUnit makes a new instance for each test and
 * calls Dispose afterwards, so every test starts with its own empty directory and removes it with
 * everything it wrote. The CSV test also switches the thread culture to show how the separator and
 * decimal mark interact.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NetTopologySuite.IO.Esri;
using Xunit;

namespace elteMex.Tests
{
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps repeated or parallel runs from sharing a directory. The
        /// initializer runs on construction, so it runs once for each test.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eltemex-export-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // The recursive delete removes the exported files together with the directory.
            Directory.Delete(dir, true);
        }

        // Shaped like Form1.getGPSDataExtended's result (a few of the fix columns).
        static DataTable gpsFixes()
        {
            // Three rows: two for beacon b1 and one for b2. The name holds &, < and >, so every
            // export must escape XML characters. The second row's altitudeErrorEst is DBNull,
            // which tests empty cells.
            DataTable dt = new DataTable();
            dt.Columns.Add("programNumber", typeof(string));
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("beaconID", typeof(string));
            dt.Columns.Add("entryDate", typeof(string));
            dt.Columns.Add("lat", typeof(double));
            dt.Columns.Add("lon", typeof(double));
            dt.Columns.Add("altitudeErrorEst", typeof(double));
            dt.Columns.Add("isDelete", typeof(long));
            dt.Columns.Add("beaconReference", typeof(string));
            dt.Rows.Add("1234", "Sea & <Sky>", "b1", "2020-01-01 10:00:00", 45.5, -122.25, 3.5, 0L, "B-1");
            dt.Rows.Add("1234", "Sea & <Sky>", "b1", "2020-01-01 11:00:00", 45.75, -122.5, DBNull.Value, 0L, "B-1");
            dt.Rows.Add("1234", "Sea & <Sky>", "b2", "2020-01-02 09:30:00", -10.25, 170.125, 1.0, 0L, "B-2");
            return dt;
        }

        [Fact]
        public void ExcelXmlHasARowPerDataRowWithTypedNumbers()
        {
            DataSet data = new DataSet();
            data.Tables.Add(gpsFixes());
            string file = Path.Combine(dir, "fixes.xls");

            dbInterface.exportToExcel(data, file);

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlNodeList rows = doc.SelectNodes("/ss:Workbook/ss:Worksheet/ss:Table/ss:Row", ns);
            // Four rows: one header row of column names, plus one row per data row.
            Assert.Equal(4, rows.Count);
            Assert.Equal("programNumber", rows[0].SelectSingleNode("ss:Cell/ss:Data", ns).InnerText);
            XmlNodeList cells = rows[1].SelectNodes("ss:Cell", ns);
            // Nine cells match the nine columns.
            Assert.Equal(9, cells.Count);
            Assert.Equal("Sea & <Sky>", cells[1].InnerText);
            // lon, at index 5, is a double column, so its Data element must carry the Number type
            // and hold -122.25.
            Assert.Equal("Number", ((XmlElement)cells[5].FirstChild).GetAttribute("Type", "urn:schemas-microsoft-com:office:spreadsheet"));
            Assert.Equal("-122.25", cells[5].InnerText);
            // Row 2 is the second fix, whose altitudeErrorEst is DBNull, so that cell must have
            // empty content.
            Assert.Equal("", rows[2].SelectNodes("ss:Cell", ns)[6].InnerXml);
        }

        [Fact]
        public void KmlHasAPlacemarkPerFixAndAPathPerBeacon()
        {
            string file = Path.Combine(dir, "fixes.kml");

            dbInterface.writeKML(file, "conn", gpsFixes(), "Date/Time Stamp", true, "ff0000ff");

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("k", "http://www.opengis.net/kml/2.2");
            Assert.Equal("conn", doc.SelectSingleNode("/k:kml/k:Document/k:name", ns).InnerText);
            // Only Placemarks with a Point are fixes; the path Placemarks hold a LineString
            // instead.
            XmlNodeList points = doc.SelectNodes("//k:Placemark[k:Point]", ns);
            Assert.Equal(3, points.Count);
            Assert.Equal("2020-01-01 11:00:00", points[1].SelectSingleNode("k:name", ns).InnerText);
            // KML coordinates are written longitude first, so the second fix, with lat 45.75 and
            // lon -122.5, becomes -122.5,45.75.
            Assert.Equal("-122.5,45.75", points[1].SelectSingleNode("k:Point/k:coordinates", ns).InnerText);
            XmlNodeList paths = doc.SelectNodes("//k:Placemark/k:LineString/k:coordinates", ns);
            // Each beacon gets one path. b1's two fixes are joined in row order, and b2's single
            // fix still yields a second path.
            Assert.Equal(2, paths.Count);
            Assert.Equal("-122.25,45.5 -122.5,45.75", paths[0].InnerText);
        }

        [Fact]
        public void ShapefileReadsBackAPointPerFixWithAttributes()
        {
            string file = Path.Combine(dir, "fixes.shp");

            dbInterface.writeSHP(file, gpsFixes());

            var features = Shapefile.ReadAllFeatures(file);
            Assert.Equal(3, features.Length);
            Assert.Equal(170.125, features[2].Geometry.Coordinate.X);
            Assert.Equal(-10.25, features[2].Geometry.Coordinate.Y);
            // dBase field names hold at most ten characters, so beaconReference and
            // altitudeErrorEst come back truncated as beaconRefe and altitudeEr.
            Assert.Equal("B-2", features[2].Attributes["beaconRefe"]);
            Assert.Equal(1.0, Convert.ToDouble(features[2].Attributes["altitudeEr"]));
            // The .prj beside the shapefile must describe the WGS 1984 geographic system.
            Assert.Contains("WGS_1984", File.ReadAllText(Path.ChangeExtension(file, ".prj")));
        }

        [Fact]
        public void CsvWritesTheGridAsShownWithTheSeparator()
        {
            // The thread culture is saved here and restored in finally, because this test changes
            // it and anything else running later on the thread would inherit the change.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                using (Form form = new Form())
                using (DataGridView grid = new DataGridView())
                {
                    // Putting the grid on a form gives it a BindingContext, which the grid needs
                    // before setting DataSource creates its columns and rows.
                    form.Controls.Add(grid);
                    grid.DataSource = gpsFixes();
                    grid.Columns["beaconID"].Visible = false;
                    string file = Path.Combine(dir, "fixes.csv");

                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    dbInterface.writeCSV(grid, file, ",");
                    string[] lines = File.ReadAllLines(file);
                    Assert.Equal(4, lines.Length);
                    Assert.Equal("programNumber,name,entryDate,lat,lon,altitudeErrorEst,isDelete,beaconReference", lines[0]);
                    Assert.Equal("1234,Sea & <Sky>,2020-01-01 11:00:00,45.75,-122.5,,0,B-1", lines[2]);

                    CultureInfo german = new CultureInfo("de-DE");
                    Thread.CurrentThread.CurrentCulture = german;
                    dbInterface.writeCSV(grid, file, german.TextInfo.ListSeparator);
                    lines = File.ReadAllLines(file);
                    // Under de-DE the doubles are written with a decimal comma, as 45,75. That is
                    // why the culture's list separator, ';', has to be passed instead of ','.
                    Assert.Equal("1234;Sea & <Sky>;2020-01-01 11:00:00;45,75;-122,5;;0;B-1", lines[2]);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
