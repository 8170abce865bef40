/*
 * Exercises the WinForms windows against a database prepared by TestApp: Form1 start-up, the
 * configuration editor, the about box, connection add, duplicate, rename and delete, and the
 * backup menu. Each test drives a handler and then checks both the controls and the database rows
 * or files. A handler change must therefore keep the UI and the stored data in step.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace elteMex.Tests
{
    public class FormTests
    {
        [Fact]
        public void StartFillsTheProcessingCentreAndFormatFromTheDatabase()
        {
            using (var app = new TestApp())
            using (var form = new Form1())
            {
                // Show raises Load. The asserts after it expect the processing centre and format
                // combo boxes to be filled from the database by then, and config.xml and the user
                // guide to be present.
                form.Show();
                Assert.Equal(2, Ui.Get<ComboBox>(form, "cmboArgos").Items.Count);
                Assert.Equal("ArgosServer.cls.fr", Ui.Get<ComboBox>(form, "cmboArgos").Text);
                Assert.Single(Ui.Get<ComboBox>(form, "cmboDataFormat").Items);
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "config.xml")));
                Assert.True(File.Exists(Path.Combine(TestApp.Output, "UserGuide.pdf")));
            }
        }

        [Fact]
        public void ConfigEditorShowsConfigAndRefusesAMissingDatabase()
        {
            using (var app = new TestApp())
            using (var frm = new frmEditConfig())
            {
                string config = File.ReadAllText(Path.Combine(Application.StartupPath, "config.xml"));
                // The editor is never shown, so its fields must already hold the config values
                // when the constructor returns.
                Assert.Equal(app.DbPath, Ui.Get<TextBox>(frm, "txtDbPath").Text);
                Assert.True(Ui.Get<CheckBox>(frm, "chkShowSystime").Checked);

                Ui.Get<TextBox>(frm, "txtDbPath").Text = Path.Combine(app.Dir, "none.mdb");
                // Saving a path that does not exist must be refused with a message, and config.xml
                // must keep the exact text read before the attempt.
                var said = Ui.Answering(DialogResult.OK, () => Ui.Click(frm, "butSave_Click"));

                Assert.Contains("Invalid database path.", said[0]);
                Assert.Equal(config, File.ReadAllText(Path.Combine(Application.StartupPath, "config.xml")));
            }
        }

        [Fact]
        public void AboutBoxShowsTheAssemblyAttributes()
        {
            using (var about = new AboutBox1())
            {
                Assert.Equal("elteMex", Ui.Get<Label>(about, "labelProductName").Text);
                // The version is checked by prefix only, so build and revision numbers can vary.
                Assert.StartsWith("Version 1.0", Ui.Get<Label>(about, "labelVersion").Text);
            }
        }

        [Fact]
        public void ConnectionsAreAddedRefusedWhenDuplicateUpdatedAndDeleted()
        {
            using (var app = new TestApp())
            using (var form = new Form1())
            {
                form.Show();
                addConnection(form, "first", "12345");
                Assert.Equal(1, TestApp.Count("SELECT COUNT(*) FROM tbl_connection WHERE programNumber = '12345' AND name = 'first' AND username = 'user'"));
                // Only the date part of createDate is compared, so the time of day the row was
                // written does not matter.
                Assert.Equal(System.DateTime.Today, System.Convert.ToDateTime(Form1._dbInt.buildDataTable("SELECT createDate FROM tbl_connection").Rows[0][0]).Date);
                TreeView tree = Ui.Get<TreeView>(form, "treeConnections");
                Assert.Equal("first", tree.Nodes[0].Text);

                Ui.Click(form, "tsBtnNewConnection_Click");
                // A second connection with the same program number must be refused even under
                // another name, leaving exactly one row.
                var said = Ui.Answering(DialogResult.OK, () => addConnection(form, "second", "12345"));
                Assert.Contains("A Connection already exists", said[0]);
                Assert.Equal(1, TestApp.Count("SELECT COUNT(*) FROM tbl_connection"));

                // With the existing node selected, the same update handler renames that connection
                // instead of inserting a new one.
                tree.SelectedNode = tree.Nodes[0];
                Ui.Get<TextBox>(form, "tbConnName").Text = "renamed";
                Ui.Click(form, "btnUpdateConnName_Click");
                Assert.Equal(1, TestApp.Count("SELECT COUNT(*) FROM tbl_connection WHERE name = 'renamed'"));

                // The node's Name is used as the connectionID, so a beacon and a Doppler row can
                // be attached to this connection.
                string id = tree.Nodes[0].Name;
                Form1._dbInt.executeNonQuery("INSERT INTO tbl_beacon (beaconID, connectionID, beaconReference) VALUES ('b1', '" + id + "', '54321')");
                Form1._dbInt.executeNonQuery("INSERT INTO tbl_doppler (dopplerEntryID, beaconID, entryDate) VALUES ('d1', 'b1', '2026-12-01 10:00:00')");
                Ui.Answering(DialogResult.Yes, () => Ui.Click(form, "deleteConnection"));
                // One summed count covers all three tables. Deleting the connection must also
                // remove its beacon and that beacon's Doppler row, and empty the tree.
                Assert.Equal(0, TestApp.Count("SELECT (SELECT COUNT(*) FROM tbl_connection) + (SELECT COUNT(*) FROM tbl_beacon) + (SELECT COUNT(*) FROM tbl_doppler)"));
                Assert.Empty(tree.Nodes);
            }
        }

        [Fact]
        public void BackupCopiesTheDatabaseOverAFileTheUserAgreesToReplace()
        {
            using (var app = new TestApp())
            using (var form = new Form1())
            {
                form.Show();
                string backup = Path.Combine(app.Dir, "backup.mdb");
                File.WriteAllText(backup, "older backup");
                // With Yes as the answer and the backup path supplied, exactly one prompt is
                // expected, and the old file must be overwritten by a byte-for-byte copy of the
                // database.
                var said = Ui.Answering(DialogResult.Yes, () => Ui.Click(form, "createBackupDatabaseToolStripMenuItem_Click"), backup);
                Assert.Single(said);
                Assert.Equal(File.ReadAllBytes(app.DbPath), File.ReadAllBytes(backup));
            }
        }

        /// <summary>
        /// Fills every connection field and runs the update handler. With no node selected this is
        /// expected to insert a new connection.
        /// </summary>
        static void addConnection(Form1 form, string name, string program)
        {
            Ui.Get<TextBox>(form, "tbConnName").Text = name;
            Ui.Get<TextBox>(form, "tbProgramNum").Text = program;
            Ui.Get<TextBox>(form, "tbUsername").Text = "user";
            Ui.Get<TextBox>(form, "tbPassword").Text = "secret";
            Ui.Get<ComboBox>(form, "cmboDataFormat").SelectedIndex = 0;
            Ui.Click(form, "btnUpdateConnName_Click");
        }
    }
}
