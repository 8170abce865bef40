/*
 * Exercises the database layer reached through the static Form1._dbInt, with each test inside a
 * TestApp using block that is disposed at the end. The tests check what a fresh database holds,
 * and that a close, compact and reconnect keeps both rows and the stored Argos connection ID. They
 * also check that a missing path never connects or creates a file, and that modifyDatabase widens
 * an older table. The last test covers how entryDate strings written in mixed forms compare
 * against #...# date literals.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace elteMex.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void NewDatabaseGetsSchemaSeedsAndSurvivesCompact()
        {
            using (var app = new TestApp())
            {
                dbInterface db = Form1._dbInt;
                Assert.True(db.isConnected);
                Assert.Equal(app.DbPath, db.databasePath());
                // A fresh database is expected to hold two tbl_argos rows and a feed format row
                // with ID 1, seeded when it was created.
                Assert.Equal(2, TestApp.Count("SELECT COUNT(*) FROM tbl_argos"));
                Assert.Equal("DS", db.buildDataTable("SELECT feedFormat FROM tbl_feedFormat WHERE feedFormatID = 1").Rows[0][0]);
                string id = TestApp.AddConnection("12345");

                db.setArgosConnID(1);
                // The order matters: setArgosConnID is written before closeDB, compactDb runs on
                // the closed file, and connectDatabase reopens it from the startup path. The
                // asserts that follow therefore read values that have gone through the compaction.
                db.closeDB();
                db.compactDb();
                db.connectDatabase(System.Windows.Forms.Application.StartupPath);

                Assert.Equal(1, TestApp.Count("SELECT COUNT(*) FROM tbl_connection WHERE connectionID = '" + id + "'"));
                Assert.Equal(1, db.argosConnID());
                // Compacting must leave no .compact file beside the database.
                Assert.False(File.Exists(app.DbPath + ".compact"));
            }
        }

        [Fact]
        public void EmptyOrMissingPathLeavesTheLayerUnconnected()
        {
            using (var app = new TestApp(false))
            {
                // TestApp(false) is expected to start unconnected. Pointing the provider at that
                // path and reconnecting still must neither connect nor create the file.
                Assert.False(Form1._dbInt.isConnected);
                Form1._dbInt.changeDBprovider(app.DbPath);
                Form1._dbInt.connectDatabase(System.Windows.Forms.Application.StartupPath);
                Assert.False(Form1._dbInt.isConnected);
                Assert.False(File.Exists(app.DbPath));
            }
        }

        [Fact]
        public void ModifyDatabaseAddsMissingColumns()
        {
            using (var app = new TestApp())
            {
                Form1._dbInt.executeNonQuery("DROP TABLE tbl_beacon");
                Form1._dbInt.executeNonQuery("CREATE TABLE tbl_beacon (beaconID TEXT)");
                // Recreating tbl_beacon with only beaconID gives an older shape. The insert naming
                // connectionID and beaconReference can only succeed if modifyDatabase added those
                // columns back.
                Form1._dbInt.modifyDatabase();
                Form1._dbInt.executeNonQuery("INSERT INTO tbl_beacon (beaconID, connectionID, beaconReference) VALUES ('b', 'c', 'r')");
                Assert.Equal(2, TestApp.Count("SELECT COUNT(*) FROM tbl_argos"));
            }
        }

        [Fact]
        public void DatesCompareAsDatesWhateverTheirForm()
        {
            using (var app = new TestApp())
            {
                // The inserts write the current culture's DateTime.ToString() or the Argos text.
                foreach (string date in new[] { "12/9/2026 10:00:00 PM", "2026-12-10 08:00:00", "11/30/2026 1:00:00 AM", "2027-01-02 00:00:00" })
                    Form1._dbInt.executeNonQuery("INSERT INTO tbl_doppler (dopplerEntryID, beaconID, entryDate, lat, lon) VALUES ('" + date + "', 'b', '" + date + "', 1, 2)");

                // The December range keeps only the first two strings, one in month/day form with
                // PM and one in ISO form, while the November and January rows fall outside. ORDER
                // BY must sort the two kept rows as dates, not as text.
                DataTable dt = Form1._dbInt.buildDataTable("SELECT dopplerEntryID FROM tbl_doppler WHERE isDelete = 0 AND entryDate BETWEEN #12/1/2026# AND #12/31/2026# ORDER BY entryDate");
                Assert.Equal(new object[] { "12/9/2026 10:00:00 PM", "2026-12-10 08:00:00" }, new[] { dt.Rows[0][0], dt.Rows[1][0] });
                Assert.Equal(2, dt.Rows.Count);
                // The literal with leading zeros and 24-hour time must match the row stored as
                // month/day text with PM.
                Assert.Equal(1, TestApp.Count("SELECT COUNT(*) FROM tbl_doppler WHERE entryDate = #12/09/2026 22:00:00#"));
                // A '#' inside quoted text is not a date literal.
                Assert.Equal(0, TestApp.Count("SELECT COUNT(*) FROM tbl_doppler WHERE beaconID = '#1/1/2026#'"));
            }
        }
    }
}
