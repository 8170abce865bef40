/*
 * Runs the Argos telnet download from Form1 against a local ArgosServer.exe process started under
 * mono, and tests telnetResponse directly by feeding it byte blocks. The main test reuses one form
 * and one connection for a sequence of sessions: an unreachable centre, a wrong password, a good
 * download, a repeat that must add nothing, and a killed server. prepare adds the connection and
 * two tbl_argos rows once. On every call it reselects the tree node, the centre, the date range
 * and the password, so each session starts from the same settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace elteMex.Tests
{
    /// <summary>
    /// Start on the Connection tab against the Argos server stand-in, picked as a processing centre row
    /// holding 127.0.0.1 on the telnet port.
    /// </summary>
    public class TelnetTests
    {
        [Fact]
        public void StartDownloadsOnceAndWrongPasswordImportsNothing()
        {
            using (var app = new TestApp())
            using (Process server = startServer(app))
            using (var form = new Form1())
            try
            {
                form.Show();
                // Joins the three row counts into one text value, so a later run can be compared
                // with a single string.
                string counts = "SELECT (SELECT COUNT(*) FROM tbl_beacon) || '/' || (SELECT COUNT(*) FROM tbl_doppler) || '/' || (SELECT COUNT(*) FROM tbl_sensorData)";
                TextBox display = Ui.Get<TextBox>(form, "tbTelnetDisplay");

                // A centre with no server first; the next sessions go to the centre picked then.
                prepare(form, "secret");
                Ui.Get<ComboBox>(form, "cmboArgos").SelectedIndex = 3;
                // Index 3 is the second added tbl_argos row, where the server process does not
                // listen.
                Assert.Contains("Telnet Connection Error", Ui.Answering(DialogResult.OK, () => Ui.Click(form, "btnStartTelnet_Click"))[0]);

                prepare(form, "wrong");
                // A wrong password must produce no prompts. The refusal shows only in the display
                // text, and nothing is imported.
                Assert.Empty(Ui.Answering(DialogResult.OK, () => Ui.Click(form, "btnStartTelnet_Click")));
                Assert.Contains("User Authorization Failure - Username or Password Invalid", display.Text);
                Assert.Equal(0, TestApp.Count("SELECT COUNT(*) FROM tbl_beacon"));

                prepare(form, "secret");
                Ui.Click(form, "btnStartTelnet_Click");
                Assert.Contains("Processing Complete", display.Text);
                // The sample archive is expected to yield two beacons.
                Assert.Equal(2, TestApp.Count("SELECT COUNT(*) FROM tbl_beacon"));
                Assert.True(File.Exists(form.telnetLogFilePath));
                Assert.Contains("12345", File.ReadAllText(form.telnetLogFilePath));
                string first = Form1._dbInt.buildDataTable(counts).Rows[0][0].ToString();

                prepare(form, "secret");
                Ui.Click(form, "btnStartTelnet_Click");
                // A second download of the same range must leave all three counts unchanged, so
                // rows already stored are not added again.
                Assert.Equal(first, Form1._dbInt.buildDataTable(counts).Rows[0][0].ToString());

                server.Kill();
                // With the server gone, the same start must fail when connecting and report the
                // failure both in a message and in the display.
                var said = Ui.Answering(DialogResult.OK, () => Ui.Click(form, "btnStartTelnet_Click"));
                Assert.Contains("Telnet Connection Error", said[0]);
                Assert.Contains("Telnet Connection Unsuccessful ... Action Terminated", display.Text);
            }
            finally
            {
                // finally kills the server if an assert fails first, so the process never outlives
                // the test. It runs before the using blocks dispose the form, the process and the
                // app.
                if (!server.HasExited) server.Kill();
            }
        }

        [Fact]
        public void StartWithoutCredentialsListsWhatIsMissing()
        {
            using (var app = new TestApp())
            using (var form = new Form1())
            {
                form.Show();
                prepare(form, "");
                // A single space must count as a missing username, just like the empty password.
                Ui.Get<TextBox>(form, "tbUsername").Text = " ";
                Ui.Click(form, "btnStartTelnet_Click");
                string text = Ui.Get<TextBox>(form, "tbTelnetDisplay").Text;
                Assert.Contains("Username MUST BE PROVIDED.", text);
                Assert.Contains("Password MUST BE PROVIDED.", text);
                // Validation must stop the session before any socket is created.
                Assert.DoesNotContain("Creating socket", text);
            }
        }

        [Fact]
        public void CancelClosesAnOpenDownload()
        {
            // Port 0 lets the system choose a free port. The test socket is connected and
            // accepted, so Cancel has an open connection to close.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            using (var app = new TestApp())
            using (var form = new Form1())
            using (var socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
            try
            {
                form.Show();
                socket.Connect((System.Net.IPEndPoint)listener.LocalEndpoint);
                listener.AcceptSocket();
                Ui.Set(form, "s", socket);
                Ui.Get<Button>(form, "btnCancelTelnet").PerformClick();
                // Cancel must close the socket and report the cancellation in the display.
                Assert.False(socket.Connected);
                Assert.Contains("Telnet Session Cancelled", Ui.Get<TextBox>(form, "tbTelnetDisplay").Text);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void OtherTelnetCommandsAndAnEscapedByteAreTakenOutOfTheServerText()
        {
            var tnr = new telnetResponse("user", "secret", "last 10 days", "n/a", "12345");
            // IAC NOP before the login prompt, then an escaped 255 data byte before the password prompt.
            Assert.Equal("user\r\n", answer(tnr, "\xFF\xF1Username:"));
            Assert.Equal("secret\r\n", answer(tnr, "\xFF\xFFPassword:"));
        }

        [Fact]
        public void TheRequestIsBuiltUnderACultureThatReadsNoEnglishMonth()
        {
            // ar-SA uses a non-Gregorian default calendar and non-English month names. The request
            // must still start with the program number and DS even when the current culture cannot
            // read English month names.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-SA");
            try
            {
                var tnr = new telnetResponse("user", "secret", "last 10 days", "n/a", "12345");
                Assert.StartsWith("PRV,12345,DS,", answer(tnr, "ARGOS READY\r\n/"));
            }
            finally
            {
                // en-US is set here rather than the culture in force before the test, so later
                // tests on this thread run under en-US.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            }
        }

        /// <summary>
        /// Copies each char into one byte, so the \xFF escapes stay as byte 255, and returns the
        /// reply telnetResponse prepared. The parse runs on a task with a five-second wait, so a
        /// parser stuck on an escape sequence fails the test instead of hanging it.
        /// </summary>
        static string answer(telnetResponse tnr, string block)
        {
            byte[] bytes = new byte[block.Length];
            for (int i = 0; i < block.Length; i++) bytes[i] = (byte)block[i];
            Assert.True(System.Threading.Tasks.Task.Run(() => tnr.translateServerMsg(bytes, bytes.Length)).Wait(5000), "translateServerMsg did not return");
            return tnr.ResponseCommand;
        }

        static void prepare(Form1 form, string password)
        {
            TreeView tree = Ui.Get<TreeView>(form, "treeConnections");
            // The connection and the two tbl_argos rows are added only on the first call.
            // initDataTableFills then reloads the controls from the database so the new rows
            // appear.
            if (tree.Nodes.Count == 0)
            {
                TestApp.AddConnection("12345");
                Form1._dbInt.executeNonQuery("INSERT INTO tbl_argos (argosConnection) VALUES ('127.0.0.1')");
                Form1._dbInt.executeNonQuery("INSERT INTO tbl_argos (argosConnection) VALUES ('127.0.0.2')");
                Ui.Call(form, "initDataTableFills");
            }
            tree.SelectedNode = tree.Nodes[0];
            // Index 2 is the first added tbl_argos row, which is where the server process listens.
            Ui.Get<ComboBox>(form, "cmboArgos").SelectedIndex = 2;
            Ui.Get<ComboBox>(form, "cmboDateRange").SelectedItem = "last 10 days";
            Ui.Get<TextBox>(form, "tbPassword").Text = password;
        }

        static Process startServer(TestApp app)
        {
            // The archive's last day moved to yesterday, inside "last 10 days".
            string archive = Path.Combine(app.Dir, "archive.ds");
            // The gap in whole days between yesterday and the sample's fixed last day is passed to
            // Sample. Every record shifts by that gap, so the data always lies inside "last 10
            // days" on the day the test runs.
            File.WriteAllLines(archive, TestApp.Sample((DateTime.UtcNow.Date.AddDays(-1) - new DateTime(2026, 12, 13)).Days));
            var info = new ProcessStartInfo("mono", "ArgosServer.exe 23 user secret " + archive)
            {
                WorkingDirectory = TestApp.Output,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            Process server = Process.Start(info);
            // Reading the first output line blocks until the server reports that it is listening,
            // so the form never connects before the port is open.
            string line = server.StandardOutput.ReadLine();
            Assert.StartsWith("Argos stand-in listening", line);
            return server;
        }
    }
}
