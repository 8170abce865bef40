/*
 * Each test builds a fresh TestApp, with its own database, config and log folder, and drives Form1
 * through reflection. It writes a data file, selects the first connection node and clicks the load
 * handler while every message box is answered OK, then checks tables, grids or the map. Most tests
 * share the loaded helper, which also keeps the one message the load shows in lastSaid. The fixes
 * query joins four table counts into one string, so a second load can be compared with the first
 * in a single check.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace elteMex.Tests
{
    /// <summary>A data file loaded with Open and Load, then the grids and the map over its fixes.</summary>
    public class DataTests
    {
        /// <summary>
        /// Gives one cell such as "2/40/3/60", the beacon, Doppler, GPS and sensor counts in that
        /// order, so any change in any of the four tables changes the string.
        /// </summary>
        const string fixes = "SELECT (SELECT COUNT(*) FROM tbl_beacon) || '/' || (SELECT COUNT(*) FROM tbl_doppler) || '/' || (SELECT COUNT(*) FROM tbl_gpsFix) || '/' || (SELECT COUNT(*) FROM tbl_sensorData)";

        /// <summary>
        /// Shifts every date in the sample by days. If yesterday is 30 days before the sample's
        /// last day, days is -30 and each date moves back 30 days. lines replaces the sample
        /// entirely when given.
        /// </summary>
        static Form1 loaded(TestApp app, string[] lines = null)
        {
            // The sample's last day moved to yesterday, so the grids' default dates take it in.
            int days = (DateTime.UtcNow.Date.AddDays(-1) - new DateTime(2026, 12, 13)).Days;
            string file = Path.Combine(app.Dir, "sample.ds");
            File.WriteAllLines(file, lines ?? TestApp.Sample(days).ToArray());
            // The program number matches the first field of the data lines, so the load files them
            // under this connection; tree.Nodes[0] is then taken as that connection.
            TestApp.AddConnection("12345");

            var form = new Form1();
            // Showing the form creates its controls' handles before the handlers are called
            // directly.
            form.Show();
            TreeView tree = Ui.Get<TreeView>(form, "treeConnections");
            tree.SelectedNode = tree.Nodes[0];
            Ui.Get<TextBox>(form, "tbFileWithPath").Text = file;
            // Answering clicks OK on each box the load opens; Assert.Single fails if the load says
            // nothing or says more than one thing.
            var said = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "btnLoadData_Click"));
            Assert.Single(said);
            lastSaid = said[0];
            return form;
        }

        /// <summary>
        /// Static, so it holds the message of the latest loaded call only; tests that need it must
        /// read it before loading again.
        /// </summary>
        static string lastSaid;

        // A GPS fix with altitude whose quality byte 2D has the state bit set, then a 4-byte sensor
        // message whose temperature byte FF is minus one degree.
        static readonly string[] gpsAndSensor = {
            "12345 222   2 31 G G 2026-12-10 09:12:44   47.6201  237.6420  0.000 401680130",
            "      2026-12-10 09:12:44  1   9B 2D ED 54 64 07 44 29",
            "                               6B 1A 6C 68 2D 5A 03 E0",
            "                               6B 1A 6C 68 00 02 53 50",
            "                               00 00 21 34 81 00 00",
            "      2026-12-10 09:14:00  1   02 A5 FF 58" };

        [Fact]
        public void LoadingAFileStoresItsFixesOnceAndWritesTheLogs()
        {
            using (var app = new TestApp())
            using (Form1 form = loaded(app))
            {
                // The counts are read before the second load, which uses the same file.
                string counts = Form1._dbInt.buildDataTable(fixes).Rows[0][0].ToString();
                Assert.Equal(2, TestApp.Count("SELECT COUNT(*) FROM tbl_beacon"));
                Assert.NotEqual(0, TestApp.Count("SELECT COUNT(*) FROM tbl_doppler"));
                Assert.NotEqual(0, TestApp.Count("SELECT COUNT(*) FROM tbl_sensorData"));
                Assert.Single(Directory.GetFiles(app.Logs, "*_hex.txt"));
                Assert.Single(Directory.GetFiles(app.Logs, "*_processed.txt"));
                Assert.Equal(2, Ui.Get<TreeView>(form, "treeConnections").Nodes[0].Nodes.Count);

                // The message count is not checked here, only that the four table counts stay the
                // same, so loading a file twice adds no duplicate fixes.
                Ui.Answering(DialogResult.OK, () => Ui.Click(form, "btnLoadData_Click"));
                Assert.Equal(counts, Form1._dbInt.buildDataTable(fixes).Rows[0][0].ToString());
            }
        }

        [Fact]
        public void GpsFixOfAThirtyOneByteMessageIsStoredUnderACommaCulture()
        {
            using (var app = new TestApp())
            {
                // Set after TestApp has set en-US, so only the load runs with a comma decimal
                // separator; the finally block puts en-US back even when an assertion fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    // The four hex lines hold 8 + 8 + 8 + 7 = 31 bytes.
                    using (loaded(app, new[] {
                        "12345 222   2 31 G G 2026-12-10 09:12:44   47.6201  237.6420  0.000 401680130",
                        "      2026-12-10 09:12:44  1   9A 2C ED 54 64 07 44 29",
                        "                               6B 1A 6C 68 2D 5A 03 E0",
                        "                               6B 1A 6C 68 00 02 53 50",
                        "                               00 00 21 34 81 00 00" }))
                    {
                        var row = Form1._dbInt.buildDataTable("SELECT lat, lon FROM tbl_gpsFix").Rows;
                        Assert.Single(row);
                        Assert.Equal(47.6201m, Convert.ToDecimal(row[0][0]));
                        // A longitude of 237.6420 east is stored as 237.642 - 360 = -122.358.
                        // Convert.ToDecimal compares exact values whether the column yields a
                        // number or a string.
                        Assert.Equal(-122.358m, Convert.ToDecimal(row[0][1]));
                    }
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                }
            }
        }

        [Fact]
        public void DecodingKeepsTheSignOfTemperaturesAndTheGpsStateBit()
        {
            using (var app = new TestApp())
            using (Form1 form = loaded(app, gpsAndSensor))
            {
                // Assert.Equal here compares as object, so the cell must be the string "-1", not a
                // number.
                Assert.Equal("-1", Form1._dbInt.buildDataTable("SELECT temperature FROM tbl_sensorData").Rows[0][0]);
                Assert.Equal("Navigation", Form1._dbInt.buildDataTable("SELECT GPSState FROM tbl_gpsFix").Rows[0][0]);

                // An empty Course cell is left as it is.
                Ui.Click(form, "lblCheckAll_Click");
                DataGridView gps = Ui.Get<DataGridView>(form, "dGridGPS");
                // Row 0 with a null value, as the grid would pass for an empty Course cell; the
                // handler may change cell.Value, which is then checked.
                var cell = new DataGridViewCellFormattingEventArgs(gps.Columns["Course"].Index, 0, null, typeof(string), new DataGridViewCellStyle());
                Ui.Call(form, "dGridGPS_CellFormatting", gps, cell);
                Assert.Null(cell.Value);
            }
        }

        [Fact]
        public void AFailedSensorInsertIsReportedInsteadOfSuccess()
        {
            using (var app = new TestApp())
            {
                // Created after TestApp builds the database and before the load, so every insert
                // into tbl_sensorData aborts while the other tables still fill.
                Form1._dbInt.executeNonQuery("CREATE TRIGGER diskFull BEFORE INSERT ON tbl_sensorData BEGIN SELECT RAISE(ABORT, 'database or disk is full'); END");
                using (loaded(app, gpsAndSensor))
                    Assert.Contains("insert4ByteSensorFixes Processing Error", lastSaid);
            }
        }

        [Fact]
        public void ASetFixMessageKeepsNothingOfThePreviousOne()
        {
            var fix = new GPSorDopplerFix();
            fix.fixMessage = "12345 54321 2 4 K 2 2026-11-20 11:02:45 47.605 237.671 0.015 401677790";
            Assert.Equal("NOAA15", fix.SatelliteName);
            // A shorter message must clear every field the longer one set, and a blank one even
            // clears FixType.
            fix.fixMessage = "12345 54322 1 4";
            Assert.Equal("No Fix", fix.FixType);
            Assert.Null(fix.SatelliteName);
            Assert.Null(fix.LocClassAccuracyDescr);
            Assert.Null(fix.Latitude);
            fix.fixMessage = " ";
            Assert.Null(fix.FixType);
        }

        [Fact]
        public void CheckedBeaconsFillTheGridsAndDeletedRowsStayGone()
        {
            using (var app = new TestApp())
            using (Form1 form = loaded(app))
            {
                DataGridView doppler = Ui.Get<DataGridView>(form, "dGridDoppler");
                // The grids stay empty after a load until beacons are checked.
                Assert.Equal(0, doppler.Rows.Count);
                Ui.Click(form, "lblCheckAll_Click");
                int rows = doppler.Rows.Count;
                Assert.NotEqual(0, rows);
                Assert.NotEqual(0, Ui.Get<DataGridView>(form, "dGridSensor").Rows.Count);
                Assert.Equal("System Hour", Ui.Get<DataGridView>(form, "dGridSensor").Columns[8].HeaderText);

                // The begin date moved past every fix empties the grid after Refresh.
                Ui.Get<DateTimePicker>(form, "dateTimeDopplerBeg").Value = DateTime.Now.AddDays(1);
                Ui.Click(form, "btnDopplerRefresh_Click");
                Assert.Equal(0, doppler.Rows.Count);
                // Forty-five days back is expected to cover all the sample's fixes, so the count
                // must match the one before.
                Ui.Get<DateTimePicker>(form, "dateTimeDopplerBeg").Value = DateTime.Now.AddDays(-45);
                Ui.Click(form, "btnDopplerRefresh_Click");
                Assert.Equal(rows, doppler.Rows.Count);

                doppler.Rows[0].Selected = true;
                // Yes answers the delete confirmation.
                Ui.Answering(DialogResult.Yes, () => Ui.Click(form, "DeleteItemDop_Click"));
                Assert.Equal(rows - 1, doppler.Rows.Count);
                // The row stays in the table, marked with isDelete = -1, and a refresh must not
                // bring it back.
                Assert.Equal(1, TestApp.Count("SELECT COUNT(*) FROM tbl_doppler WHERE isDelete = -1"));
                Ui.Click(form, "btnDopplerRefresh_Click");
                Assert.Equal(rows - 1, doppler.Rows.Count);
            }
        }

        [Fact]
        public void SensorGridDropsSystemHourWhenConfigSaysSo()
        {
            using (var app = new TestApp())
            using (Form1 form = loaded(app))
            {
                string config = Path.Combine(Application.StartupPath, "config.xml");
                // Changes the config file beside the host; TestApp's Dispose writes the saved copy
                // back.
                File.WriteAllText(config, File.ReadAllText(config).Replace("<showsystime>1<", "<showsystime>0<"));
                Ui.Click(form, "lblCheckAll_Click");
                DataGridView sensor = Ui.Get<DataGridView>(form, "dGridSensor");
                // With the default config column 8 is System Hour; with the flag cleared the last
                // column is System Week.
                Assert.Equal("System Week", sensor.Columns[sensor.Columns.Count - 1].HeaderText);
            }
        }

        [Fact]
        public void MapShowsCheckedFixesAndIdentifiesThem()
        {
            using (var app = new TestApp())
            using (Form1 form = loaded(app))
            {
                // Before any beacon is checked the map has no fix layers, so identify reports that
                // there is nothing to identify.
                var said = Ui.Answering(DialogResult.OK, () => Ui.Call(form, "mapIdentify", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Contains("There is no data on the map to identify.", said[0]);

                Ui.Click(form, "lblCheckAll_Click");
                SharpMap.Map map = Ui.Get<SharpMap.Map>(form, "_map");
                // Points and path lines of both fix kinds; unchecking a box takes its layer away.
                Assert.Equal(Ui.Get<int>(form, "_numMapLayers") + 4, map.Layers.Count);
                // Red pixels appear only while the Doppler layer is on, as the next check shows,
                // so red is taken as the Doppler drawing.
                Assert.True(has((Bitmap)map.GetMap(), Color.Red));
                Ui.Get<CheckBox>(form, "chkDopplerLayer").Checked = false;
                Assert.Equal(Ui.Get<int>(form, "_numMapLayers") + 3, map.Layers.Count);
                Assert.False(has((Bitmap)map.GetMap(), Color.Red));
                Ui.Get<CheckBox>(form, "chkDopplerLayer").Checked = true;

                // Zoomed on the first Doppler fix, identify there lists it; far away it finds nothing.
                map.Center = new SharpMap.Geometries.Point(-122.335, 47.612);
                // A view one map unit wide around the fix, so the centre pixel lies well within a
                // fix's reach.
                map.Zoom = 1;
                System.Drawing.Point centre = new System.Drawing.Point(map.Size.Width / 2, map.Size.Height / 2);
                said = Ui.Answering(DialogResult.OK, () => Ui.Call(form, "mapIdentify", new MouseEventArgs(MouseButtons.Left, 1, centre.X, centre.Y, 0)));
                // No message box opens; the result is a frmIdentifyDetail form, found among the
                // open forms and closed before the next call.
                Assert.Empty(said);
                Form found = null;
                foreach (Form f in Application.OpenForms) if (f is frmIdentifyDetail) found = f;
                Assert.NotEqual(0, Ui.Get<DataGridView>(found, "dGridDoppler").Rows.Count);
                found.Close();

                // Pixel (1,1) at zoom 1 lies about half a unit from the centre, away from every
                // fix.
                said = Ui.Answering(DialogResult.OK, () => Ui.Call(form, "mapIdentify", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
                Assert.Contains("No features found for this point", said[0]);
            }
        }

        /// <summary>
        /// Compares exact ARGB values, so blended edge pixels of another shade do not count; stops
        /// at the first match.
        /// </summary>
        static bool has(Bitmap image, Color colour)
        {
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (image.GetPixel(x, y).ToArgb() == colour.ToArgb()) return true;
            return false;
        }
    }
}
