/*
 * Runs the main window. It opens the shared database interface, lists each connection with its
 * beacons in a check-box tree, and shows the checked beacons' doppler, GPS and sensor rows in
 * three grids and on a SharpMap map. New rows arrive in one of two ways: from a file on disk, or
 * from a telnet session whose output goes to a capture file. Both paths strip slashes, drop lines
 * naming ARGOS, Invalid or Failure, and hand the rest to processData. Checking nodes builds the
 * comma-joined _selectedBeaconID, which every grid, map, identify and export query turns into an
 * IN list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SharpMap;
using SharpMap.Data;
using SharpMap.Layers;
using SharpMap.Data.Providers; //used for ShapeFile
using SharpMap.Forms;
using SharpMap.Geometries;
using SharpMap.Styles;

namespace elteMex
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Public and static, so one database interface exists for the whole process. The
        /// constructor connects it, init tests isConnected, and the closing handlers close and
        /// compact it.
        /// </summary>
        public static dbInterface _dbInt = new dbInterface();
        /// <summary>
        /// Set by the constructor from the culture's display name. It picks the CSV or TXT button
        /// label and the grid date format, and it is the flag passed to exports and printing.
        /// </summary>
        public static bool _isEnglish = true;

        //zoom out factor
        private const float ZOOM_FACTOR = 0.30F;

        //Login Prompt constants
        private const string _loginPrompt = "Username:";
        private const string _altLoginPrompt = "Login:";
        /// <summary>
        /// InitializeComponent reads _loginPrompt and _passwordPrompt as the texts of the username
        /// and password labels.
        /// </summary>
        private const string _passwordPrompt = "Password:";
        private const string _argosPrompt = "/";
        private const string _dataMarker = "%%%";

        /// <summary>
        /// Count of base layers after buildMap. updateMap removes every layer at this index or
        /// above before adding fresh fix layers.
        /// </summary>
        private int _numMapLayers = 0;
        private int _osVer = 0;

        /// <summary>
        /// One context menu with a single Delete item, built in the constructor and attached to
        /// every beacon node by updateConnectionList.
        /// </summary>
        private ContextMenuStrip treeMenu;
        /// <summary>
        /// Log file object for the current telnet session; its path is where the capture is written
        /// and later read back.
        /// </summary>
        private createLogFile clf;

        /// <summary>
        /// Last node clicked in the tree, set on NodeMouseClick. deleteBeaconNode deletes this
        /// node's beacon, so the right-click that opens the node menu also picks the target.
        /// </summary>
        private TreeNode focusNode;
        /// <summary>
        /// Session settings copied in by telnetClientLocal; connectTelnet reads the server name,
        /// username, password and date range from these fields.
        /// </summary>
        private string _serverName;
        private string _serverIP;
        private string _username;
        private string _password;
        private string _dateRange;
        private string _programID;
        private string _platformID;
        private DateTime _startDTS;
        private DateTime _endDTS;
        /// <summary>
        /// displayText shows text only when this or its override argument is true.
        /// telnetClientLocal stores false here, and the receive loop passes true.
        /// </summary>
        private bool _showTNMsgs;
        private string _dataToProcess = "";

        /// <summary>
        /// Capture file of the latest telnet session; btnShowFile_Click opens it only when this is
        /// non-empty.
        /// </summary>
        public string telnetLogFilePath = "";

        /// <summary>
        /// Index into cmboArgos. It is loaded from the database in the constructor, applied by
        /// initDataTableFills and updated when a telnet session starts.
        /// </summary>
        public int defaultConnection = 0;

        /// <summary>
        /// Connection shown in the properties panel. newConnectionView sets a fresh GUID so Add
        /// inserts with it, and loaded data is handed to processData under this ID.
        /// </summary>
        private String _selectedConnectionID = "";
        /// <summary>
        /// Comma-joined IDs of the checked beacons, as in "a,b"; fixBeaconIDs turns this into a','b
        /// for IN ('a','b'). An empty value gives IN ('') and makes mapIdentify refuse to search.
        /// </summary>
        private String _selectedBeaconID = "";
        /// <summary>
        /// Checked beacons, cleared at the start of each AfterCheck event and refilled by
        /// updateSelectListUpdate.
        /// </summary>
        private List<beacon> _lstBeacons = new List<beacon>();

        /// <summary>
        /// Filtered lines of a loaded file, rebuilt on each load and passed by reference to
        /// processData.
        /// </summary>
        private List<string> l_fileLines = new List<string>();

        /// <summary>
        /// Map drawn into mapImageMain; buildMap adds the base layers and updateMap appends the fix
        /// layers on top.
        /// </summary>
        private Map _map = new Map();

        /// <summary>
        /// Active map tool: "zoomin", "zoomout", "pan" or "identify". The tool buttons set it and
        /// mapImageMain_MouseClick dispatches on it; any other value makes a click do nothing. The
        /// default matches the gold Zoom In button set in the designer.
        /// </summary>
        private string _mapTool = "zoomin";
        /// <summary>
        /// Cleared while code changes many check boxes in a loop, so the AfterCheck events those
        /// changes raise skip the grid and map queries. The caller then queries once afterwards.
        /// </summary>
        private bool _autoUpdate = true;
        private string _KMLLabel = "Sensor ID";
        public string processFilePath = "";

        /// <summary>
        /// Endpoint for the session, built in connectTelnet from the first address DNS returns.
        /// </summary>
        private IPEndPoint iep;

        /// <summary>
        /// Signature of UpdateText, used to marshal it through Invoke and BeginInvoke on
        /// tbTelnetDisplay.
        /// </summary>
        public delegate void UpdateTextCallback(string message);
        public delegate string getCBValueDelegate();

        /// <summary>
        /// Socket of the current telnet session; closeConnection shuts it when Cancel is clicked.
        /// </summary>
        private Socket s;
        /// <summary>
        /// Port 23, the standard telnet port.
        /// </summary>
        int port = 23;
        /// <summary>
        /// Receive buffer of 16384 bytes, reused for every Receive; only the first bytesRec bytes
        /// of each read are passed to telnetResponse.
        /// </summary>
        private byte[] m_byBuff = new byte[16384];


        /// <summary>
        /// Filtered capture lines. connectTelnet clears the list, processTelnetData fills it and
        /// passes it by reference to processData.
        /// </summary>
        List<string> l_elteMexData = new List<string>();

        StringBuilder sbRawTelnetData = new StringBuilder();


        #region Init
        /// <summary>
        /// 
        /// </summary>
        public Form1()
        {
            // The database is connected before the controls exist, so init, which runs later from
            // Load, can test _dbInt.isConnected.
            _dbInt.connectDatabase(Application.StartupPath);
            InitializeComponent();
            // Lets Form1_KeyDown see key presses even when a child control has the focus.
            KeyPreview = true;

            OperatingSystem sysInfo = Environment.OSVersion;
            //Check for Regional setting & assign to global bool.  used for CSV export
            _isEnglish = System.Globalization.CultureInfo.CurrentCulture.DisplayName.Contains("English");
            //share with dbInt class
            _dbInt.isEnglish = _isEnglish;
            
            // Only the major version number is kept.
            _osVer = sysInfo.Version.Major;
            // Unbinds the three grids and resizes their columns before any data is loaded.
            clearGrids();

            treeMenu = new ContextMenuStrip();
            ToolStripMenuItem tsmi = new ToolStripMenuItem();

            lblTelnetStatus.Text = "";

            tsmi.Text = "Delete";
            tsmi.Click += new EventHandler(deleteBeaconNode);
            // Saved index of the default processing center; initDataTableFills selects it once the
            // combo is bound.
            int defConn = _dbInt.argosConnID();
            defaultConnection = defConn;

            treeMenu.Items.AddRange(new ToolStripMenuItem[] { tsmi });

            // Outside English cultures the three CSV buttons read Export to TXT, and the same flag
            // goes to Export2CSV.
            if (!_isEnglish)
            {
                string str = @"Export to TXT";
                btnDopplerToCSV.Text = str;
                btnGPStoCSV.Text = str;
                btnSensortoCVS.Text = str;
            }
            string logFilePath = elteMex.Properties.Settings.Default.logFilePath;

            // When no log path is saved yet, C:\ is stored as the setting and frmLogFilePath opens
            // modally before the window appears.
            if (string.IsNullOrEmpty(logFilePath))
            {
                elteMex.Properties.Settings.Default.logFilePath = @"C:\";
                frmLogFilePath frm = new frmLogFilePath(false);
                frm.ShowDialog();
            }
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+G opens frmEditConfig without blocking this form; it works from any
            // control because KeyPreview is on.
            if (e.Control && e.Shift && e.KeyCode == Keys.G)
            {
                frmEditConfig frm = new frmEditConfig();
                frm.Show();
            }
        }

        private void Form1_Closing(System.Object sender, System.EventArgs e)
        {
            // The combo's current index is saved as the default before the connection closes.
            _dbInt.setArgosConnID(this.cmboArgos.SelectedIndex);
            // FormClosing runs before FormClosed, so the database is already closed when
            // Form1_FormClosed calls compactDb.
            _dbInt.closeDB();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            init();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Wired to ResizeEnd, so the map is rendered once at the new size when the user stops
            // dragging, not at every step.
            refreshMap();
        }

        /// <summary>
        /// 
        /// </summary>
        private void init()
        {
            // Any exception from the steps below is reported in a single message box.
            try
            {
                // Without a connection, the database-init dialog opens instead; initDb runs init
                // again after a database change.
                if (_dbInt.isConnected)
                {
                    //do a check on the eltemex database.  if tables are missing or structure is of,
                    //the check class will insert the differences
                    _dbInt.modifyDatabase();

                    // Binds both combos and rebuilds the connection tree before the map and grids
                    // are set up.
                    initDataTableFills();

                    // Adds the base shapefile layers and records how many there are.
                    buildMap();

                    tabMain.SelectedIndex = 0;
                    // Leaves the properties panel in blank Add mode with a fresh GUID.
                    newConnectionView();

                    //Set the default Date range for doppler grid
                    dateTimeDopplerBeg.Value = DateTime.Now.AddDays(-45);
                    // Copies the Doppler range (start 45 days back, end as set) to the GPS and
                    // sensor pickers and queries every grid. Those assignments raise ValueChanged
                    // and light the refresh buttons, then updateGrids greys them again.
                    setDateControls(dateTimeDopplerBeg, dateTimeDopplerEnd);

                    //default the combo box
                    cmboDateRange.SelectedIndex = 0;
                }
                else
                {
                    //if not show the add database first form
                    frmDatabaseInit frm = new frmDatabaseInit();
                    // Gives the dialog a reference to this form before it opens modally with this
                    // form as owner.
                    frm.pform = this;
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading database.  Please select another database. \n" + ex.Message);
            }
        }

        private void initDataTableFills()
        {
            // fillDTArgos runs first because cmboArgos must be bound before SelectedIndex is set
            // below.
            fillDTArgos();
            fillFeedFormat();
            updateConnectionList();
            // Restores the saved default processing center.
            cmboArgos.SelectedIndex = this.defaultConnection;
        }

        /// <summary>
        /// Create a database connection using the path provided.
        /// </summary>
        /// <param name="dbPath">must be a MDB file</param>
        public void initDb(string dbPath) 
        {   
            //change the connection provider
            _dbInt.changeDBprovider(dbPath);
            // changeDBprovider switches the file, connectDatabase reopens it, and init refills the
            // form from the new database.
            _dbInt.connectDatabase(Application.StartupPath);

            init(); 
        }

        /// <summary>
        /// 
        /// </summary>
        private void fillDTArgos()
        {
            // Display and value both come from argosConnection, so SelectedValue is the server
            // name that telnetClientLocal passes on to Dns.GetHostEntry.
            string sql = "Select * FROM tbl_argos";

            BindingSource bs = new BindingSource();
            bs.DataSource = _dbInt.buildDataTable(sql);
            cmboArgos.DataSource = bs;
            cmboArgos.DisplayMember = "argosConnection";
            cmboArgos.ValueMember = "argosConnection";
        }

        private void fillFeedFormat()
        {
            // feedFormatID is the value member, the number that updateConnectionTable writes into
            // tbl_connection.feedFormatID.
            string sql = "Select * FROM tbl_feedFormat";

            BindingSource bs = new BindingSource();
            bs.DataSource = _dbInt.buildDataTable(sql);
            cmboDataFormat.DataSource = bs;
            cmboDataFormat.DisplayMember = "feedFormat";
            cmboDataFormat.ValueMember = "feedFormatID";
        }

        public void telnetStatusUpdate(string stat)
        {
            lblTelnetStatus.Text = stat;
            // Refresh repaints at once, because the telnet work runs on the UI thread and would
            // otherwise hold back the repaint.
            lblTelnetStatus.Refresh();
        }

        /// <summary>
        /// 
        /// </summary>
        public void clearTelnetWindow()
        {
            tbTelnetDisplay.Text = "";
        }
        #endregion

        #region MenuActions

        /// <summary>
        /// 
        /// </summary>
        private void changeDatabaseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            changeDatabaseToolAction();
        }

        /// <summary>
        /// Lets the user pick an existing MDB or type a new name. OverwritePrompt is off, so
        /// choosing an existing file gives no warning; the chosen path goes to initDb.
        /// </summary>
        public void changeDatabaseToolAction()
        {
            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = _dbInt.isEnglish ? "MDB Microsoft Access|*.mdb" : "MDB Microsoft Access|*.mdb";
            saveFileDialog.Title = _dbInt.isEnglish ? "Select an MDB File" : "Select an MDB File";
            saveFileDialog.InitialDirectory = "c:\\";
            saveFileDialog.OverwritePrompt = false;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                initDb(saveFileDialog.FileName);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            elteMex.AboutBox1 frm = new elteMex.AboutBox1();
            frm.Show();
        }
        ///<summary>
        ///Called by the Open Button, will open a dialog for the user to 
        ///load a tab delimited file directly into the database.
        ///</summary>
        private void btnGetFile_Click(System.Object sender, System.EventArgs e)
        {
            // Only records the chosen path in tbFileWithPath; btnLoadData_Click does the reading.
            openFileDialog1.Filter = "Text or Cap Files|*.txt;*.cap;*.ds|All Files|*.*";

            //display open file dialog
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            //try and display the file in the text box
            try
            {
                tbFileWithPath.Text = openFileDialog1.FileName;
            }
            catch
            {
                MessageBox.Show("Error opening file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Imports a data file. Filtered lines go to a temporary file, are read back into
        /// l_fileLines and handed to processData, and the result is then reported. Nothing happens
        /// while the path box is empty.
        /// </summary>
        private void btnLoadData_Click(System.Object sender, System.EventArgs e)
        {
            // validate text box
            //check that it is not empty or null
            if (tbFileWithPath.Text.Length < 1) return;

            //try and open the file in the text box
            try
            {
                // The work below runs synchronously on the UI thread, so the button is disabled
                // and each Update call repaints the progress text at once.
                btnLoadData.Enabled = false;
                string curBtnText = btnLoadData.Text;
                btnLoadData.Text = "Processing ...";
                tbTelnetDisplay.Text = "Loading Data ...\r\n";
                tbTelnetDisplay.Update();
                btnLoadData.Update();
                
                // clear the list of lines
                l_fileLines.Clear();
                
                // createLogFile supplies the temporary file path used for the filtered lines.
                createLogFile clf = new createLogFile("loadData", "tmp");
                StreamReader strrdr = new StreamReader(tbFileWithPath.Text);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(clf.fileNameWithPath, false);
                string line = String.Empty;

                try
                {
                    // The body runs before Peek is checked, and the loop ends when Peek returns -1
                    // at the end of the file.
                    do
                    {
                        line = strrdr.ReadLine();
                        // Backslashes and slashes are removed from every line before filtering, so
                        // "a/b\c" becomes "abc".
                        line = line.Replace("\\", string.Empty);
                        line = line.Replace("/", string.Empty);

                        if (line.Length > 0)
                        {
                            // Lines containing ARGOS, Invalid or Failure in any letter case are
                            // dropped; empty lines are already skipped.
                            if (line.IndexOf("ARGOS", 0, StringComparison.CurrentCultureIgnoreCase) == -1 &&
                                line.IndexOf("Invalid", 0, StringComparison.CurrentCultureIgnoreCase) == -1 &&
                                line.IndexOf("Failure", 0, StringComparison.CurrentCultureIgnoreCase) == -1)
                                sw.WriteLine(line);
                        }
                    }
                    while (!(strrdr.Peek() == -1));
                }
                catch
                {
                    // An empty file or a read error closes the temporary file and goes to the
                    // error message below instead of processing what was read.
                    sw.Close();
                    throw;
                }
                finally
                {
                    // The source reader is closed whether the loop ends normally or by an
                    // exception.
                    strrdr.Close();
                }
                
                // Closing flushes the writer, so the temporary file is complete before it is
                // reopened for reading.
                sw.Close();

                // sb joins the kept lines without line breaks; that text later replaces the
                // progress messages in the telnet box.
                StringBuilder sb = new StringBuilder();

                // create the list of lines
                using (StreamReader reader = System.IO.File.OpenText(clf.fileNameWithPath))
                {
                    string l;
                    
                    // while there are still lines in the file
                    while ((l=reader.ReadLine()) != null)
                    {
                        l_fileLines.Add(l);
                        sb.Append(l);
                    }

                    reader.Close();
                }

                try
                {
                    // Once read back, the temporary file is deleted; a failed delete is ignored.
                    System.IO.File.Delete(clf.fileNameWithPath);
                }
                catch { }

                tbTelnetDisplay.Text += "Processing Data ...\r\n";
                tbTelnetDisplay.Update();
                // The processData constructor does the import from the line list, the shared
                // database and the current connection ID. The form then reads
                // ProgramNumberRecordFound, resultMessage and SelectedProgramNumber from it.
                processData pdb = new processData(ref l_fileLines, _dbInt, _selectedConnectionID);

                tbTelnetDisplay.Text += "Processing Complete ...\r\n";
                tbTelnetDisplay.Update();

                // clearTextDisplay and UpdateText write to the box from getTextBoxContextHandle,
                // which is tbTelnetDisplay unless another box has been set.
                this.clearTextDisplay();
                this.UpdateText(sb.ToString());
                // Rebinding rebuilds the connection tree so new beacons appear; the tree comes
                // back with nothing checked.
                this.initDataTableFills();
                // Restores the button's original text once the import has gone through.
                btnLoadData.Text = curBtnText;
                btnLoadData.Enabled = true;
                btnLoadData.Update();

                // ProgramNumberRecordFound decides between processData's own message and a
                // no-new-records message naming the program number.
                if (pdb.ProgramNumberRecordFound)
                    MessageBox.Show(pdb.resultMessage);
                else
                    MessageBox.Show("No new, unique records in this data set\nfor Program ID: " + pdb.SelectedProgramNumber);

            }
            catch
            {
                MessageBox.Show("Error opening or processing data file", "File Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void btnStartTelnet_Click(System.Object sender, System.EventArgs e)
        {
            // The current combo choice becomes the default that Form1_Closing saves.
            if (this.defaultConnection != this.cmboArgos.SelectedIndex)
                this.defaultConnection = this.cmboArgos.SelectedIndex;

            // One flag per required input; the session starts only when all five are set.
            bool faServ = false;
            bool faDateRange = false;
            bool faUname = false;
            bool faPwd = false;
            bool faPltFrm = false;

            string progNum = "";
            string platNum = "";

            // Trimmed values are written back to the boxes, and only the trimmed text is checked
            // and used.
            tbUsername.Text = tbUsername.Text.Trim();
            tbPassword.Text = tbPassword.Text.Trim();
            progNum = tbProgramNum.Text.Trim();
            
            if (cmboDateRange.Text.Length > 0)
                faDateRange = true;
            if (cmboArgos.Text.Length > 0)
                faServ = true;
            if (tbUsername.Text.Length > 0)
                faUname = true;
            if (tbPassword.Text.Length > 0)
                faPwd = true;
            if (progNum.Length > 0)
                faPltFrm = true;

            //telnet session tb
            this.clearTelnetWindow();

            if (faServ && faDateRange && faUname && faPwd && faPltFrm)
            {
                // startDTS is today at midnight and endDTS the day before; telnetClientLocal
                // stores both.
                DateTime startDTS = DateTime.Today;
                DateTime endDTS = DateTime.Today;
                endDTS = startDTS.AddDays(-1);

                tbTelnetDisplay.Text = "Start Telnet Connection ...\r\n";
                tbTelnetDisplay.Update();

                // SelectedValue is the argosConnection text. The server IP is empty, so DNS
                // resolves the name. The date range goes as the combo's text, for example "last 3
                // days", and the platform number is empty here.
                telnetClientLocal(cmboArgos.SelectedValue.ToString(), "", tbUsername.Text, tbPassword.Text, cmboDateRange.Text, startDTS, endDTS, progNum, platNum, false);


            }
            else
            {
                // Each missing input adds its own line under the error header.
                tbTelnetDisplay.Text += "[ERROR] Could not initiate telnet session.\r\n";
                if (!faServ)
                    tbTelnetDisplay.Text += "Server MUST BE SELECTED.\r\n";
                if (!faDateRange)
                    tbTelnetDisplay.Text += "Date Range MUST BE SELECTED.\r\n";
                if (!faUname)
                    tbTelnetDisplay.Text += "Username MUST BE PROVIDED.\r\n";
                if (!faPwd)
                    tbTelnetDisplay.Text += "Password MUST BE PROVIDED.\r\n";
                if (!faPltFrm)
                    tbTelnetDisplay.Text += "A Program MUST BE SELECTED.\r\n";
                if (!faPltFrm)
                    tbTelnetDisplay.Text += "EITHER A Program OR A Platform MUST BE SELECTED.\r\n";
                tbTelnetDisplay.Update();
            }
        }

        private void btnShowFile_Click(System.Object sender, System.EventArgs e)
        {
            // telnetClientLocal sets this path; the button itself is enabled after the first
            // processTelnetData.
            if (this.telnetLogFilePath.Length > 0)
            {
                openDocument(this.telnetLogFilePath.ToString());
            }
        }

        private void btnUpdateConnName_Click(System.Object sender, System.EventArgs e)
        {
            // Without a database connection only an alert is shown.
            if (_dbInt.isConnected)
            {
                updateConnectionTable();
                // Reloads the panel from the row saved under the same ID, which also switches the
                // panel into Update mode.
                updateConnectionView(_selectedConnectionID, true);
            }
            else
            {
                MessageBox.Show("Please create or change to a database using the Database Tools", "Alert");
            }
        }

        public void deleteConnection(object sender, System.EventArgs e)
        {
            // Deletes the selected connection with its beacons and their doppler, GPS and sensor
            // rows, children before parents. It then rebuilds the tree and resets the panel to Add
            // mode.
            if (MessageBox.Show("Delete connection and all associated data?", "Delete Connection", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                string beaconID = "";
                string sql = "";

                DataTable dtBeaconIDs = dtGetBeacons(_selectedConnectionID);
                foreach (DataRow dr in dtBeaconIDs.Rows)
                {
                    // Single quotes are doubled so each ID stays inside its SQL string literal.
                    beaconID = dr["beaconid"].ToString().Replace("'", "''");

                    sql = @"DELETE FROM tbl_doppler WHERE beaconID ='" + beaconID + "'";
                    _dbInt.executeNonQuery(sql);

                    sql = @"DELETE FROM tbl_gpsFix WHERE beaconID ='" + beaconID + "'";
                    _dbInt.executeNonQuery(sql);

                    sql = @"DELETE FROM tbl_sensorData WHERE beaconID ='" + beaconID + "'";
                    _dbInt.executeNonQuery(sql);
                }

                // Beacon rows go only after their data rows, and the connection row goes last.
                sql = @"DELETE FROM tbl_beacon WHERE connectionID ='" + _selectedConnectionID.Replace("'", "''") + "'";
                _dbInt.executeNonQuery(sql);

                sql = @"DELETE FROM tbl_connection WHERE connectionID ='" + _selectedConnectionID.Replace("'", "''") + "'";
                _dbInt.executeNonQuery(sql);

                updateConnectionList();
                newConnectionView();

            }
        }


        /// <summary>
        /// Runs from the beacon node menu against focusNode, the last clicked node, whose name is
        /// the beacon ID. Rows in the three data tables are deleted before the beacon row, then the
        /// tree is rebuilt.
        /// </summary>
        public void deleteBeaconNode(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Delete beacon and all associated data?", "Delete Beacon", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

                string beaconID = focusNode.Name.ToString().Replace("'", "''");
                string sql = "";

                sql = @"DELETE FROM tbl_doppler WHERE beaconID ='" + beaconID + "'";
                _dbInt.executeNonQuery(sql);
                
                sql = @"DELETE FROM tbl_gpsFix WHERE beaconID ='" + beaconID + "'";
                _dbInt.executeNonQuery(sql);
                
                sql = @"DELETE FROM tbl_sensorData WHERE beaconID ='" + beaconID + "'";
                _dbInt.executeNonQuery(sql);
                
                sql = @"DELETE FROM tbl_beacon WHERE beaconID ='" + beaconID + "'";
                _dbInt.executeNonQuery(sql);
                
                updateConnectionList();
            }
        }

        /// <summary>
        /// Rebuilds the tree with two levels. Each connection gets a node keyed by connectionID
        /// with image 0, and under it each beacon gets a node keyed by beaconID with image 1. The
        /// other tree handlers tell the two levels apart by that image index.
        /// </summary>
        private void updateConnectionList()
        {
            string connid;
            string connname;
            string beaconid;
            string beaconRef;

            string sql = "Select connectionID,name FROM tbl_connection ORDER BY name";

            DataTable dt = new DataTable();

            dt = _dbInt.buildDataTable(sql);

            // BeginUpdate holds back repainting until EndUpdate while nodes are cleared and
            // re-added.
            treeConnections.BeginUpdate();
            treeConnections.Nodes.Clear();
            // Counts the connection nodes added so far, so Nodes[i - 1] is the node just added;
            // the third connection gives i = 3 and Nodes[2].
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                connid = dr["connectionID"].ToString();
                connname = dr["name"].ToString();

                ListViewItem item = new ListViewItem();
                item.Text = connname;

                // Nodes.Add with a key sets Name to the connection ID, which AfterSelect and
                // AfterCheck pass to updateConnectionView.
                treeConnections.Nodes.Add(connid, connname, 0);
                i++;

                DataTable dtB = dtGetBeacons(connid);
                foreach (DataRow drB in dtB.Rows)
                {
                    beaconid = drB["beaconid"].ToString();
                    beaconRef = drB["beaconReference"].ToString();

                    TreeNode tnN = new TreeNode();
                    tnN.Name = beaconid;
                    // Every beacon node shares treeMenu, whose Delete item runs deleteBeaconNode.
                    tnN.ContextMenuStrip = treeMenu;
                    tnN.Text = beaconRef;
                    tnN.ImageIndex = 1;
                    tnN.SelectedImageIndex = 1;

                    treeConnections.Nodes[i - 1].Nodes.Add(tnN);
                }
            }

            treeConnections.EndUpdate();
        }

        private DataTable dtGetBeacons(string connid)
        {
            DataTable dt = new DataTable();
            // Beacons of one connection, ordered by beaconReference, so child nodes appear in that
            // order.
            string sql = "Select beaconID,beaconReference FROM tbl_beacon WHERE connectionID ='" + connid.Replace("'", "''") + "' ORDER BY beaconReference";
            return _dbInt.buildDataTable(sql);
        }

        /// <summary>
        /// Fills the properties panel from the connection row with this ID and switches to Update
        /// mode. With no matching row the fields keep their values, but the buttons still switch.
        /// </summary>
        private void updateConnectionView(string cnnID, bool showProperties)
        {
            DataTable dt = new DataTable();
            string sql = "Select * FROM tbl_connection WHERE connectionID = '" + cnnID.Replace("'", "''") + "'";

            dt = _dbInt.buildDataTable(sql);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                tbConnName.Text = dr["name"].ToString();
                tbProgramNum.Text = dr["programNumber"].ToString();
                tbUsername.Text = dr["username"].ToString();
                tbPassword.Text = dr["password"].ToString();

                // The program number is locked for a saved connection; updateConnectionTable
                // checks it for duplicates only when adding.
                tbProgramNum.Enabled = false;
                _selectedConnectionID = dr["connectionID"].ToString();

                cmboDataFormat.SelectedValue = dr["feedFormatID"].ToString();

                // An empty date, as from a null column, shows N/A. connectTelnet passes this label
                // text to telnetResponse, so whichever text is shown reaches it: the MM/dd/yyyy
                // HH:mm:ss GMT form, N/A, or the n/a set by newConnectionView.
                if (dr["lastConnectionDate"].ToString() != "")
                {
                    DateTime dts = Convert.ToDateTime(dr["lastConnectionDate"]);
                    string df = "MM/dd/yyyy HH:mm:ss";
                    lblConnLastAccess.Text = dts.ToString(df) + " GMT";

                }
                else
                {
                    lblConnLastAccess.Text = "N/A";
                }
            }

            // The button text holds state: updateConnectionTable updates when it reads Update and
            // inserts otherwise. The 70-pixel width fits the longer word.
            btnUpdateConnName.Text = "Update";
            btnUpdateConnName.Width = 70;
            btnDeleteConn.Visible = true;
            btnStartTelnet.Enabled = true;
            btnLoadData.Enabled = true;
            btnGetFile.Enabled = true;

            this.telnetStatusUpdate("");
        }

        /// <summary>
        /// Puts the panel into Add mode. A fresh GUID becomes the ID a new row will use and the
        /// fields are cleared. Telnet, file load and Delete stay unavailable until the connection
        /// is saved.
        /// </summary>
        private void newConnectionView()
        {
            Guid g;
            g = Guid.NewGuid();
            _selectedConnectionID = g.ToString();

            tbConnName.Text = "new connection";
            tbProgramNum.Text = "";
            tbProgramNum.Enabled = true;

            btnUpdateConnName.Text = "Add";
            btnUpdateConnName.Width = 53;
            lblConnLastAccess.Text = "n/a";
            treeConnections.SelectedNode = null;
            btnDeleteConn.Visible = false;
            btnStartTelnet.Enabled = false;
            btnLoadData.Enabled = false;
            btnGetFile.Enabled = false;
            tbUsername.Text = "";
            tbPassword.Text = "";

            cmboDataFormat.SelectedValue = 0;
        }

        /// <summary>
        /// Builds one SQL statement from the panel. It is either an UPDATE of the row with
        /// _selectedConnectionID, or an INSERT under that ID when no connection has the same
        /// program number. Text values have single quotes doubled, and feedFormatID goes in
        /// unquoted as a number.
        /// </summary>
        private void updateConnectionTable()
        {
            string sql = "";
            if (btnUpdateConnName.Text == "Update")
            {
                sql = "UPDATE tbl_connection SET name='" + tbConnName.Text.Replace("'", "''") + "'"
                    + ",programNumber='" + tbProgramNum.Text.Replace("'", "''") + "'"
                    + ",[password]='" + tbPassword.Text.Replace("'", "''") + "'"
                    + ",[username]='" + tbUsername.Text.Replace("'", "''") + "'"
                    + ",feedFormatID=" + cmboDataFormat.SelectedValue
                    + " WHERE connectionID = '" + _selectedConnectionID.Replace("'", "''") + "'";
            }
            else
            {
                DataTable tbl = new DataTable();
                // A second connection with the same program number is refused with a message box.
                sql = "Select * FROM tbl_connection WHERE programNumber = '" + tbProgramNum.Text.Replace("'", "''") + "'";
                tbl = _dbInt.buildDataTable(sql);


                if (tbl.Rows.Count == 0)
                {
                    sql = "INSERT INTO tbl_connection(connectionID,name,programNumber,[password],[username],createDate,feedFormatID)";
                    // createDate is DateTime.Now turned into text in the current culture.
                    sql = sql + " VALUES('" + _selectedConnectionID.Replace("'", "''") + "'"
                        + ",'" + tbConnName.Text.Replace("'", "''") + "'"
                        + ",'" + tbProgramNum.Text.Replace("'", "''") + "'"
                        + ",'" + tbPassword.Text.Replace("'", "''") + "'"
                        + ",'" + tbUsername.Text.Replace("'", "''") + "'"
                        + ",'" + DateTime.Now + "'"
                        + "," + cmboDataFormat.SelectedValue + ")";
                }
                else
                {
                    MessageBox.Show("A Connection already exists with \r\n the Program/Account # you have entered.", "Connection Form Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            _dbInt.executeNonQuery(sql);

            // The tree is rebuilt after the statement runs, so a new or renamed connection shows
            // at once.
            updateConnectionList();

        }

        /// <summary>
        /// Joins beacon IDs with commas and removes the trailing comma when the text is longer than
        /// two characters. IDs x1 and x2 give "x1,x2," then "x1,x2". A single one-character ID 7
        /// gives "7,", which keeps its comma, and an empty list gives an empty string.
        /// </summary>
        private string createBeaconString(List<beacon> bcns)
        {
            string bcnstr = "";

            foreach (beacon b in bcns)
            {
                bcnstr = bcnstr + b.beaconid.ToString() + ",";
            }

            if (bcnstr.Length > 2)
            {
                bcnstr = bcnstr.Substring(0, bcnstr.Length - 1);
            }

            return bcnstr;
        }


        #endregion

        #region ClickActions

        private void treeConnections_MouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Recorded on every click, left or right, for deleteBeaconNode.
            focusNode = e.Node;
        }

        private void treeConnections_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode sNode = treeConnections.SelectedNode;
            int imgIdx = sNode.ImageIndex;

            // Only connection nodes (image 0) load properties; selecting a beacon node changes
            // nothing.
            if (imgIdx != 0) return;

            updateConnectionView(sNode.Name, true);
        }

        /// <summary>
        /// Checking or unchecking a connection node does the same to all its beacon nodes, and a
        /// checked connection also loads its properties. Any check change that reaches the end with
        /// _autoUpdate set rebuilds the beacon list and requeries the grids and map.
        /// </summary>
        private void treeConnections_AfterCheck(object sender, TreeViewEventArgs e)
        {
            _lstBeacons.Clear();

            TreeNode cNode = e.Node;

            if (cNode.Checked && cNode.ImageIndex == 0)
            {
                updateConnectionView(cNode.Name, true);

                // Each child change raises this handler again. With _autoUpdate false those nested
                // calls only clear the list and skip the query, which runs once after the loop.
                _autoUpdate = false;
                foreach (TreeNode tnN in cNode.Nodes)
                {
                    tnN.Checked = true;
                }
                _autoUpdate = true;
            }

            if (!cNode.Checked && cNode.ImageIndex == 0)
            {
                _autoUpdate = false;
                foreach (TreeNode tnN in cNode.Nodes)
                {

                    tnN.Checked = false;
                }
                _autoUpdate = true;
            }

            if (_autoUpdate)
            {
                //compile a list of beacons for use in the queries
                updateSelectListUpdate();
            }

        }

        /// <summary>
        /// Collects every checked beacon node (image 1) under every connection into _lstBeacons,
        /// without clearing the list first, and sends their joined IDs to updateGrids.
        /// </summary>
        private void updateSelectListUpdate()
        {
            beacon b;
            foreach (TreeNode tnC in treeConnections.Nodes)
            {
                foreach (TreeNode tnN in tnC.Nodes)
                {
                    if (tnN.Checked && tnN.ImageIndex == 1)
                    {
                        b = new beacon();
                        b.beaconid = tnN.Name;
                        b.beaconRef = tnN.Text;
                        _lstBeacons.Add(b);
                    }

                }
            }
            updateGrids(createBeaconString(_lstBeacons));

        }

        private void tsBtnNewConnection_Click(object sender, EventArgs e)
        {

            // Switches to the properties tab before blanking it for a new entry.
            tabMain.SelectedIndex = 0;
            newConnectionView();
        }

        /// <summary>
        /// Builds the base map from shapefiles in the shpFiles directory under the program folder.
        /// Layers are drawn in the order added, so countries lie at the bottom and city labels on
        /// top. MaxVisible and MinVisible are compared with the map zoom, which is the visible
        /// width in map units.
        /// </summary>
        private void buildMap()
        {
            // Focuses Zoom In, the tool _mapTool starts with, and sizes the map before any render.
            btnZoomIn.Select();
            setMapSize();

            _map.BackColor = Color.LightBlue;
            mapImageMain.Map = _map;

            //Shape file
            VectorLayer layCounty = new VectorLayer("countries");
            string sPath = Application.StartupPath;

            string sfname = @"\shpFiles\ne_10m_admin_0_countries.shp";
            
            layCounty.DataSource = new ShapeFile(sPath + sfname);

            //No need to use ProjNet, because the datasource is geodetic.
            layCounty.Style.Fill = Brushes.Beige;
            layCounty.Style.EnableOutline = true;
            layCounty.Style.Outline = Pens.Silver;

            //create US states layer
            VectorLayer layUSstates = new VectorLayer("us_states");
            sfname = @"\shpFiles\us_states_2000.shp";
            layUSstates.DataSource = new ShapeFile(sPath + sfname);

            //Set the styles
            layUSstates.Style.Fill = Brushes.Beige;
            layUSstates.Style.EnableOutline = true;
            layUSstates.Style.Outline = Pens.Gray;

            //create urban areas layer
            VectorLayer layPopCenters = new VectorLayer("popCenters");
            sfname = @"\shpFiles\ne_10m_urban_areas.shp";
            layPopCenters.DataSource = new ShapeFile(sPath + sfname);

            //Set the styles
            layPopCenters.Style.Fill = Brushes.PapayaWhip;
            layPopCenters.Style.EnableOutline = true;
            layPopCenters.Style.Outline = Pens.Moccasin;
            // Urban areas draw only while the zoom is 70 or less; lakes and rivers use 100 and
            // roads 50.
            layPopCenters.MaxVisible = 70;

            //create lake layer
            VectorLayer layLakes = new VectorLayer("lakes");
            sfname = @"\shpFiles\ne_10m_lakes.shp";
            layLakes.DataSource = new ShapeFile(sPath + sfname);

            //Set the styles
            layLakes.Style.Fill = Brushes.LightBlue;
            layLakes.MaxVisible = 100;

            //create river layer
            VectorLayer layRivers = new VectorLayer("rivers");
            sfname = @"\shpFiles\ne_10m_rivers.shp";
            layRivers.DataSource = new ShapeFile(sPath + sfname);

            //Set the river colors
            layRivers.Style.Line.Color = Color.LightBlue;
            layRivers.MaxVisible = 100;

            //create road layer
            VectorLayer layRoads = new VectorLayer("roads");
            sfname = @"\shpFiles\ne_10m_roads.shp";
            layRoads.DataSource = new ShapeFile(sPath + sfname);

            //Set the road colors
            layRoads.Style.Line.Color = Color.Gold;
            layRoads.MaxVisible = 50;

            //create city layer
            VectorLayer gfLayer = new VectorLayer("GeometryLayer");
            sfname =  @"\shpFiles\world_cities_timezones.shp";
            gfLayer.DataSource = new ShapeFile(sPath + sfname);
            // City points use the third symbol image scaled to 4 by 4 pixels.
            gfLayer.Style.Symbol = new Bitmap(iListSymbols.Images[2], new Size(4,4));
            

            //Labels - Country Names
            LabelLayer lblLayer = new LabelLayer("Country Names");

            // Shares the countries data source and labels each shape with its sovereignt
            // attribute. Collision detection with a 10 by 10 buffer drops labels that would crowd
            // others.
            lblLayer.DataSource = layCounty.DataSource;
            lblLayer.LabelColumn = "sovereignt";
            lblLayer.Style.CollisionDetection = true;

            //the offset of the labels
            lblLayer.Style.CollisionBuffer = new SizeF(10, 10);
            lblLayer.MultipartGeometryBehaviour = LabelLayer.MultipartGeometryBehaviourEnum.CommonCenter;

            lblLayer.Style.Font = new Font(FontFamily.GenericSansSerif, 8);
            lblLayer.Style.ForeColor = Color.Black;
            
            lblLayer.MaxVisible = 100; //Labels will be visible up till 100
            lblLayer.MinVisible = 30; //...and from 30

            //Labels - City Names
            LabelLayer lblLayerCity = new LabelLayer("City Names");
            
            // City labels read the city attribute from the city layer's data source.
            lblLayerCity.DataSource = gfLayer.DataSource;
            lblLayerCity.LabelColumn = "city";
            lblLayerCity.Style.CollisionDetection = true;

            //the offset of the labels
            lblLayerCity.Style.CollisionBuffer = new SizeF(10, 10);
            lblLayerCity.MultipartGeometryBehaviour = LabelLayer.MultipartGeometryBehaviourEnum.CommonCenter;

            lblLayerCity.Style.Font = new Font(FontFamily.GenericSansSerif, 8);
            lblLayerCity.Style.ForeColor = Color.DarkBlue;

            //Only visible up till 30
            lblLayerCity.MaxVisible = 30;

            //Adds the layer to the map
            _map.Layers.Add(layCounty);
            _map.Layers.Add(layUSstates);
            _map.Layers.Add(layPopCenters);
            _map.Layers.Add(layRoads);
            _map.Layers.Add(layRivers);
            _map.Layers.Add(layLakes);
            _map.Layers.Add(gfLayer);
            _map.Layers.Add(lblLayer);
            _map.Layers.Add(lblLayerCity);

            // Everything added so far is base map; updateMap keeps exactly this many layers.
            _numMapLayers = _map.Layers.Count;
            // Starts with the full extent of every layer in view.
            _map.ZoomToExtents();
            refreshMap();
        }

        private void refreshMap()
        {
            // The map is resized to the current tab before GetMap renders a fresh bitmap.
            setMapSize();
            mapImageMain.Image = _map.GetMap();
        }

        private void setMapSize()
        {
            // The width leaves room for the layer group boxes plus a 20-pixel margin: a 645 by 506
            // tab with a 168-pixel group box gives 457 by 486.
            _map.Size = new Size(tabMap.Size.Width - groupBox1.Size.Width - 20, tabMap.Size.Height - 20);
        }

        private void resetMapTools()
        {
            // Clears every tool highlight so that the clicked tool's button can be the only gold
            // one.
            btnZoomIn.BackColor = Color.Transparent;
            btnZoomOut.BackColor = Color.Transparent;
            btnPan.BackColor = Color.Transparent;
            btnIdentify.BackColor = Color.Transparent;
        }

        private void mapImageMain_MouseClick(object sender, MouseEventArgs e)
        {
            setMapSize();

            // The tool chosen by the last tool button decides what a click does.
            switch (_mapTool)
            {
                case "zoomin":
                    mapZoomIn(e);
                    break;
                case "zoomout":
                    mapZoomOut(e);
                    break;
                case "pan":
                    mapPan(e);
                    break;
                case "identify":
                    mapIdentify(e);
                    break;
                default:
                    break;
            }

        }

        private void mapZoomIn(MouseEventArgs e)
        {
            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
            // Centres on the clicked pixel converted to map coordinates, then halves the zoom
            // width: 360 becomes 180, and the view covers half the span.
            _map.Center = _map.ImageToWorld(point);

            _map.Zoom *= 0.50;

            mapImageMain.Image = _map.GetMap();
        }

        private void mapZoomOut(MouseEventArgs e)
        {
            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
            _map.Center = _map.ImageToWorld(point);

            // Widens the view by ZOOM_FACTOR around the clicked point: a zoom of 360 becomes 360 +
            // 108 = 468.
            _map.Zoom += _map.Zoom * ZOOM_FACTOR;

            mapImageMain.Image = _map.GetMap();
        }

        private void mapPan(MouseEventArgs e)
        {
            // Moves the centre to the clicked point by changing the existing Center's X and Y,
            // then re-renders.
            SharpMap.Geometries.Point vCenter = _map.ImageToWorld(new System.Drawing.PointF((float)e.X, (float)e.Y));
            _map.Center.X = vCenter.X;
            _map.Center.Y = vCenter.Y;
            refreshMap();
        }

        /// <summary>
        /// Looks up GPS and doppler fixes of the checked beacons near the clicked point and shows
        /// them in frmIdentifyDetail. With no beacon checked, or nothing found, a message box
        /// appears instead.
        /// </summary>
        private void mapIdentify(MouseEventArgs e)
        {
            setMapSize();

            //Collect the map coordinates of clicked points
            if (_selectedBeaconID.Length > 0)
            {
                // Y of the world point is the latitude and X the longitude.
                SharpMap.Geometries.Point p = _map.ImageToWorld(new System.Drawing.PointF((float)e.X, (float)e.Y));
                
                DataTable gpsDT = getGPSDataForIdentify(p.Y, p.X);
                DataTable dopDT = getDopplerDataForIdentify(p.Y, p.X);
                
                if (gpsDT.Rows.Count > 0 || dopDT.Rows.Count > 0)
                {
                    frmIdentifyDetail idPnt = new frmIdentifyDetail();
                    idPnt.dispDataTable = gpsDT;
                    idPnt.dispDopDataTable = dopDT;
                    idPnt.Show();
                }
                else
                {
                    MessageBox.Show("No features found for this point");
                }
            }
            else
            { 
                MessageBox.Show("There is no data on the map to identify."); 
            }
        }

        /// <summary>
        /// Creates a KML document from the currently displayed data.
        /// </summary>
        private void btnExportKML_Click(System.Object sender, System.EventArgs e)
        {
            // Exports the GPS fixes of the checked beacons within the GPS-tab date range. The last
            // argument is false here and true in the doppler handler.
            frmKMLExport frm = new frmKMLExport(_dbInt, getGPSDataExtended(), tbConnName.Text.ToString(),false);
            frm.Show();
            return;

        }

        private void btnExportSHP_Click(System.Object sender, System.EventArgs e)
        {
            // Hands the connection name and the same GPS rows to the shapefile export.
            _dbInt.Export2SHP(tbConnName.Text, getGPSDataExtended());
        }


        private void btnExportDopKML_Click(System.Object sender, System.EventArgs e)
        {
            frmKMLExport frm = new frmKMLExport(_dbInt, getDopplerDataExtended(), tbConnName.Text.ToString(), true);
            frm.Show();
            return;
        }

        private void btnExportDopShp_Click(System.Object sender, System.EventArgs e)
        {
            // Doppler counterpart of the GPS shapefile export.
            _dbInt.Export2DopplerSHP(tbConnName.Text, getDopplerDataExtended());
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            // Each tool button sets _mapTool and turns itself gold after resetMapTools clears the
            // others.
            _mapTool = "zoomin";
            resetMapTools();
            btnZoomIn.BackColor = Color.Gold;
        }

        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            _mapTool = "zoomout";
            resetMapTools();
            btnZoomOut.BackColor = Color.Gold;
        }

        private void btnPan_Click(object sender, EventArgs e)
        {
            _mapTool = "pan";
            resetMapTools();
            btnPan.BackColor = Color.Gold;
        }

        private void btnIdentify_Click(object sender, EventArgs e)
        {
            _mapTool = "identify";
            resetMapTools();
            btnIdentify.BackColor = Color.Gold;
        }

        #endregion

        #region GridActions
        /// <summary>
        /// Stores the beacon ID string that every query reads, reloads the three grids and the map,
        /// and greys the refresh buttons because the grids now match the pickers.
        /// </summary>
        private void updateGrids(string bcnID)
        {
            _selectedBeaconID = bcnID;

            updateDoppler();
            updateSensor();
            updateGPS();

            highlightRefreshButton(false);

            updateMap();
        }

        private string fixBeaconIDs()
        {
            // Quotes are doubled first, then each comma becomes ',' so that, wrapped in ('...'),
            // the string forms a list: a,b gives IN ('a','b').
            return _selectedBeaconID.Replace("'", "''").Replace(",", "','");
        }

        private String fixDateFormat(DateTime d)
        {
            // Month/day/year without leading zeros, the order Access reads in #...# date literals;
            // March 5 gives 3/5/ followed by the year.
            return d.Month + "/" + d.Day + "/" + d.Year.ToString();
        }

        private DataTable getGPSData()
        {
            // The end bound is the day after the end picker. Because BETWEEN is inclusive, this
            // takes every fix of the end day and also any stamped at exactly midnight of the next
            // day.
            DateTime dte = dateTimeGPSEnd.Value.AddDays(1);

            DataTable dtGT = new DataTable();

            String dtBeginSQL = fixDateFormat(dateTimeGPSBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            string sqlGT = "Select lat,lon,bcn.beaconReference FROM tbl_gpsFix gps INNER JOIN tbl_beacon bcn ON gps.beaconID = bcn.beaconID ";
            sqlGT = sqlGT + "WHERE gps.isDelete = 0 AND gps.beaconID IN ('" + this.fixBeaconIDs() + "')";
            sqlGT = sqlGT + "AND entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "#";

            dtGT = _dbInt.buildDataTable(sqlGT);

            return dtGT;
        }

        private DataTable getDopplerData()
        {
            // Bounded by the GPS-tab pickers, which setDateControls sets equal to the doppler ones
            // at each refresh.
            DateTime dte = dateTimeGPSEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeGPSBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            DataTable dtDoppler = new DataTable();
            string sql = "Select lat,lon,bcn.beaconReference FROM tbl_doppler dop INNER JOIN tbl_beacon bcn ON dop.beaconID = bcn.beaconID ";
            sql = sql + "WHERE (dop.isDelete = 0) AND dop.beaconID IN ('" + fixBeaconIDs() + "')";
            sql = sql + "AND entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "#";

            dtDoppler = _dbInt.buildDataTable(sql);
            return dtDoppler;
        }

        /// <summary>
        /// GPS rows with connection name, program number and beacon reference, ordered by beacon
        /// and then time. updateMap relies on that order to join fixes in time order, and the GPS
        /// exports use the same rows.
        /// </summary>
        private DataTable getGPSDataExtended()
        {
            DateTime dte = dateTimeGPSEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeGPSBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            DataTable dtGT = new DataTable();
            string sqlGT = "SELECT cnn.programNumber, cnn.name, gps.*, bcn.beaconReference FROM tbl_connection cnn INNER JOIN (tbl_beacon bcn INNER JOIN tbl_gpsFix gps ON bcn.beaconID = gps.beaconID) ON cnn.connectionID = bcn.connectionID ";
            sqlGT = sqlGT + "WHERE (gps.isDelete = 0) AND gps.beaconID IN ('" + fixBeaconIDs() + "')";
            sqlGT = sqlGT + "AND gps.entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "#";
            sqlGT += " ORDER By bcn.beaconReference, entryDate";

            dtGT = _dbInt.buildDataTable(sqlGT);

            return dtGT;
        }

        /// <summary>
        /// Doppler counterpart with the same ordering, used by updateMap and the doppler exports.
        /// </summary>
        private DataTable getDopplerDataExtended()
        {
            DateTime dte = dateTimeGPSEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeGPSBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            DataTable dtDoppler = new DataTable();
            string sql = "SELECT cnn.programNumber, cnn.name, bcn.beaconReference, dop.* FROM (tbl_connection cnn INNER JOIN tbl_beacon bcn ON cnn.connectionID = bcn.connectionID) INNER JOIN tbl_doppler dop ON bcn.beaconID = dop.beaconID ";
            sql = sql + "WHERE dop.isDelete = 0 AND dop.beaconID IN ('" + fixBeaconIDs() + "')";
            sql = sql + "AND entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "#";
            sql += " ORDER By bcn.beaconReference, entryDate";

            dtDoppler = _dbInt.buildDataTable(sql);
            return dtDoppler;
        }

        //Returns a data table of GPS fixes within a small range of the given point.
        //This data will be used to identify points and populate a datagrid
        private DataTable getGPSDataForIdentify(double lat, double lon)
        {
            // Searches for fixes within 0.6 percent of the current view's height and width around
            // the point. For a view 360 wide and 180 tall the margins are 2.16 in longitude and
            // 1.08 in latitude, so latitude 10 searches 8.92 to 11.08.
            DataTable dt = new DataTable();
            SharpMap.Geometries.BoundingBox extVals = _map.Envelope;

            // A point as decimal separator keeps the numbers valid in SQL whatever the current
            // culture.
            System.Globalization.NumberFormatInfo prov = new System.Globalization.NumberFormatInfo();
            prov.NumberDecimalSeparator = ".";

            double ErnYDif = (Math.Abs(extVals.Max.Y - extVals.Min.Y)) * .006;
            double ErnXDif = (Math.Abs(extVals.Max.X - extVals.Min.X)) * .006;

            //gps fixes
            DateTime dte = dateTimeGPSEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeGPSBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            // The column aliases become the headers shown by frmIdentifyDetail; altitude and its
            // error estimate are divided by 1000.
            string sql = "Select bcn.beaconReference as [ID],entryDate as [Entry Date],lat as [Lat],lon as [Lon],accuracy as [Accuracy],course as [Course],speed as [Speed],(altitude/1000) as [Altitude],(altitudeErrorEst/1000) as [Altitude Error] FROM tbl_gpsFix gps INNER JOIN tbl_beacon bcn ON gps.beaconID = bcn.beaconID";
            sql = sql + " WHERE (gps.isDelete = 0) AND gps.beaconID IN ('" + fixBeaconIDs() + "')";
            sql = sql + " AND (entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "#)";
            sql = sql + " AND (gps.lat BETWEEN " + (lat - ErnYDif).ToString(prov) + " AND " + (lat + ErnYDif).ToString(prov) + ")";
            sql = sql + " AND (gps.lon BETWEEN " + (lon - ErnXDif).ToString(prov) + " AND " + (lon + ErnXDif).ToString(prov) + ")";
            dt = _dbInt.buildDataTable(sql);
            return dt;
        }

        //return for doppler fixes that identify function
        private DataTable getDopplerDataForIdentify(double lat, double lon)
        {
            // Applies the same margins and date bounds as the GPS lookup to tbl_doppler.
            SharpMap.Geometries.BoundingBox extVals = _map.Envelope;
            double ErnYDif = (Math.Abs(extVals.Max.Y - extVals.Min.Y)) * .006;
            double ErnXDif = (Math.Abs(extVals.Max.X - extVals.Min.X)) * .006;
            System.Globalization.NumberFormatInfo prov = new System.Globalization.NumberFormatInfo();
            prov.NumberDecimalSeparator = ".";

            //doppler fixes
            DateTime dte = dateTimeGPSEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeGPSBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            DataTable dtDoppler = new DataTable();
            string sql = "Select bcn.beaconReference as [ID],entryDate as [Entry Date],lat as [Lat],lon as [Lon],locQualityIdx as [LocQualityIdx],locAccuracy as [LocAccuracy],satelliteRef as [Satellite Ref],altitudeKM as [Altitude KM],calculatedFrequency as [Calc Freq] FROM tbl_doppler dop INNER JOIN tbl_beacon bcn ON dop.beaconID = bcn.beaconID";
            sql = sql + " WHERE (dop.isDelete = 0) AND dop.beaconID IN ('" + fixBeaconIDs() + "')";
            sql = sql + " AND (entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "#)";
            sql = sql + " AND (dop.lat BETWEEN " + (lat - ErnYDif).ToString(prov) + " AND " + (lat + ErnYDif).ToString(prov) + ")";
            sql = sql + " AND (dop.lon BETWEEN " + (lon - ErnXDif).ToString(prov) + " AND " + (lon + ErnXDif).ToString(prov) + ")";
            dtDoppler = _dbInt.buildDataTable(sql);
            return dtDoppler;
        }
        #endregion

        #region Map

        /// <summary>
        /// Redraws the fix layers. It removes every layer above the base map and groups GPS and
        /// doppler rows by beacon reference. For each group it makes a point per fix and a line
        /// from each fix to the next. Line layers are added before point layers, so points draw on
        /// top.
        /// </summary>
        private void updateMap()
        {
            setMapSize();

            //get rid of the extra map layers
            int ty = _map.Layers.Count-1;
            // Removes layers from the top down so indexes stay valid: with 9 base layers and 13 in
            // total, indexes 12, 11, 10 and 9 go.
            for (int i = ty; i > _numMapLayers-1; i--) 
            {
                _map.Layers.RemoveAt(i);
            }

            //Create point layer
            VectorLayer gpsLayer = new VectorLayer("GeometryLayer");
            List<SharpMap.Geometries.Geometry> geoms = new List<Geometry>();
            
            //Create line layer
            VectorLayer gpsLineLayer = new VectorLayer("GeometryLayer");
            List<SharpMap.Geometries.Geometry> geomsLines = new List<Geometry>();

            DataTable GPSData = getGPSDataExtended();
            // Sorting DefaultView does not reorder Rows, so the loop below follows the ORDER BY of
            // the query.
            GPSData.DefaultView.Sort = "beaconReference, entryDate asc";

            SharpMap.Geometries.Point p1 = null;
            SharpMap.Geometries.Point p2 = null;
            if (chkGPSLayer.Checked || chkGPSLine.Checked)
            {
                // One list of positions per beacon reference, keyed by that text, in row order.
                Dictionary<string, List<SensorPosition>> htSources = new Dictionary<string, List<SensorPosition>>();
                SensorPosition sPos;
                List<SensorPosition> litloc;
                
                foreach (DataRow r in GPSData.Rows)
                {
                    if (htSources.ContainsKey(r["beaconReference"].ToString()))
                    {
                        sPos = new SensorPosition();
                        sPos.SensorID = r["beaconReference"].ToString();
                        sPos.lat = Convert.ToDouble(r["lat"].ToString());
                        sPos.lon = Convert.ToDouble(r["lon"].ToString());

                        htSources[r["beaconReference"].ToString()].Add(sPos);
                    }
                    else
                    {
                        litloc = new List<SensorPosition>();
                        sPos = new SensorPosition();
                        sPos.SensorID = r["beaconReference"].ToString();
                        sPos.lat = Convert.ToDouble(r["lat"].ToString());
                        sPos.lon = Convert.ToDouble(r["lon"].ToString());
                        litloc.Add(sPos);
                        htSources.Add(r["beaconReference"].ToString(), litloc);
                    }
                }

               
                foreach (List<SensorPosition> cl in htSources.Values)
                {
                    litloc = cl;
                    // Reset for each beacon so that no line joins the last fix of one beacon to
                    // the first fix of the next.
                    p1 = null;
                    foreach (SensorPosition posx in litloc)
                    {
                        sPos = posx;
                        double lon = sPos.lon;
                        double lat = sPos.lat;

                        //Add the points to geoms
                        p2 = new SharpMap.Geometries.Point(lon, lat);
                        geoms.Add(p2);

                        //if p1 is not null, create a line start p1 and end p2
                        if (p1 != null)
                        {
                            // Three fixes A, B and C give the points A, B and C and the segments
                            // A-B and B-C.
                            geomsLines.Add(new LineString(new List<SharpMap.Geometries.Point> { p1, p2 }));
                        }
                        p1 = p2;

                    }
                }
            }

            //Bind it to a vectorlayer
            gpsLayer.DataSource = new GeometryProvider(geoms);

            //Set up the styles
            gpsLayer.Style.Symbol = new Bitmap(iListSymbols.Images[0], new Size(6, 6));

            gpsLineLayer.DataSource = new GeometryProvider(geomsLines);

            // Both layers are always built, but only the checked ones are added.
            if (chkGPSLine.Checked) { _map.Layers.Add(gpsLineLayer); }
            if (chkGPSLayer.Checked){ _map.Layers.Add(gpsLayer); }

            //Doppler POINTS
            //Create layer with geometries from a list of points
            VectorLayer dopplerLayer = new VectorLayer("GeometryLayer");
            List<SharpMap.Geometries.Geometry> geomsDop = new List<Geometry>();

            VectorLayer dopplerLineLayer = new VectorLayer("GeometryLayer");
            List<SharpMap.Geometries.Geometry> geomsDopLines = new List<Geometry>();


            SharpMap.Geometries.Point p1Dop = null;
            SharpMap.Geometries.Point p2Dop = null;
            DataTable dopData = getDopplerDataExtended();
            dopData.DefaultView.Sort = "beaconReference, entryDate asc";

            if (chkDopplerLayer.Checked || chkDopplerLine.Checked)
            {
                Dictionary<string, List<SensorPosition>> htSources = new Dictionary<string, List<SensorPosition>>();
                SensorPosition sPos;
                List<SensorPosition> litloc;


                foreach (DataRow r in dopData.Rows)
                {
                    if (htSources.ContainsKey(r["beaconReference"].ToString()))
                    {
                        sPos = new SensorPosition();
                        sPos.SensorID = r["beaconReference"].ToString();
                        sPos.lat = Convert.ToDouble(r["lat"].ToString());
                        sPos.lon = Convert.ToDouble(r["lon"].ToString());

                        htSources[r["beaconReference"].ToString()].Add(sPos);
                    }
                    else
                    {
                        litloc = new List<SensorPosition>();
                        sPos = new SensorPosition();
                        sPos.SensorID = r["beaconReference"].ToString();
                        sPos.lat = Convert.ToDouble(r["lat"].ToString());
                        sPos.lon = Convert.ToDouble(r["lon"].ToString());
                        litloc.Add(sPos);
                        htSources.Add(r["beaconReference"].ToString(), litloc);
                    }
                }


                foreach (List<SensorPosition> cl in htSources.Values)
                {
                    // Reset for each beacon, as in the GPS loop.
                    p1Dop = null;
                    litloc = cl;
                    foreach (SensorPosition posx in litloc)
                    {
                        sPos = posx;
                        double lon = sPos.lon;
                        double lat = sPos.lat;
                        
                        //Add the points to geoms
                        p2Dop = new SharpMap.Geometries.Point(lon, lat);

                        geomsDop.Add(p2Dop);

                        //if p1 is not null, create a line start p1 and end p2
                        if (p1Dop != null)
                        {
                            geomsDopLines.Add(new LineString(new List<SharpMap.Geometries.Point> { p1Dop, p2Dop }));
                            
                        }

                        p1Dop = p2Dop;
                    }
                }
            }

            //Bind it to a vectorlayer
            dopplerLayer.DataSource = new GeometryProvider(geomsDop);

            //Set up the styles
            dopplerLayer.Style.Symbol = new Bitmap(iListSymbols.Images[1], new Size(6, 6));

            //Doppler Bind the line
            dopplerLineLayer.DataSource = new GeometryProvider(geomsDopLines);

            if (chkDopplerLine.Checked) { _map.Layers.Add(dopplerLineLayer); }
            if (chkDopplerLayer.Checked) { _map.Layers.Add(dopplerLayer); }

            // Re-renders with the new layers.
            refreshMap();
        }

        #endregion

        #region Grids
        private void clearGrids()
        {
            dGridDoppler.DataSource = null;
            dGridSensor.DataSource = null;
            dGridGPS.DataSource = null;

            sizeColumns();
        }

        private void tabMain_Click(object sender, EventArgs e)
        {
            sizeColumns();
        }

        private void sizeColumns()
        {
            // AllCells sizes each column to fit its header and every cell.
            dGridGPS.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dGridDoppler.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dGridSensor.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// Fills the doppler grid for the checked beacons within the doppler pickers, leaving out
        /// rows marked with isDelete.
        /// </summary>
        private void updateDoppler()
        {
            DateTime dte = dateTimeDopplerEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeDopplerBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            DataTable dt = new DataTable();
            // The first column, itmid, is the entry ID that DeleteItemDop_Click reads from cell 0.
            // Aliases such as Entry Date/Time (GMT) and Lat are the names the CellFormatting
            // handlers match.
            string sql = "Select dopplerEntryID as [itmid], bcn.beaconReference as [ID],entryDate as [Entry Date/Time (GMT)],lat as [Lat],lon as [Lon], ";
            sql += "locQualityIdx as [Quality],locAccuracy as [Accuracy],satelliteRef as [Sat Ref] ";
            sql += "FROM tbl_doppler dop INNER JOIN tbl_beacon bcn ON dop.beaconID = bcn.beaconID ";
            sql = sql + "WHERE (dop.isDelete = 0) AND dop.beaconID IN ('" + fixBeaconIDs() + "')";
            sql = sql + "AND entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "# ORDER BY bcn.beaconReference,entryDate";

            dt = _dbInt.buildDataTable(sql);

            dGridDoppler.DataSource = dt;
            sizeColumns();
            // Hidden after binding and sizing; the value stays in cell 0 for deletes.
            dGridDoppler.Columns[0].Visible = false;
        }

        private void updateGPS()
        {
            DateTime dte = dateTimeGPSEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeGPSBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            DataTable dt = new DataTable();
            string sql = "Select gpsFixEntryID as [itmid], bcn.beaconReference as [ID],entryDate as [Entry Date/Time (GMT)],lat as [Lat],lon as [Lon],";
            // Altitude and its error estimate are divided by 1000 for the metre columns.
            sql += "accuracy as [Accuracy],course as [Course],speed as [Speed],(altitude/1000) as [Altitude(m)], (altitudeErrorEst/1000) as [Alt Error Est(m)],(gps.aquisitionTime) as [ACQ Time(s)] ";
            sql += "FROM tbl_gpsFix gps INNER JOIN tbl_beacon bcn ON gps.beaconID = bcn.beaconID ";
            sql = sql + "WHERE (gps.isDelete = 0) AND gps.beaconID IN ('" + fixBeaconIDs() + "')";
            sql = sql + "AND entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "#  ORDER BY bcn.beaconReference,entryDate";

            dt = _dbInt.buildDataTable(sql);
            dGridGPS.DataSource = dt;

            sizeColumns();
            dGridGPS.Columns[0].Visible = false;
        }

        private void updateSensor()
        {
            DateTime dte = dateTimeSensorEnd.Value.AddDays(1);
            String dtBeginSQL = fixDateFormat(dateTimeSensorBeg.Value);
            String dtEndSQL = fixDateFormat(dte);

            DataTable dt = new DataTable();

            // config.xml is read on every sensor refresh. A showsystime element with text 0 leaves
            // out System Hour; a missing element or any other text keeps it.
            System.Xml.XmlDocument _xmlDoc = new System.Xml.XmlDocument();
            // With no resolver set, loading fetches no external DTDs or entities.
            _xmlDoc.XmlResolver = null;
            _xmlDoc.Load(Application.StartupPath + @"\config.xml");
            System.Xml.XmlNode root = _xmlDoc.DocumentElement;
            System.Xml.XmlNode _xmlNode = root.SelectSingleNode("showsystime");
            bool isShowsystime = true;
            if (_xmlNode != null)
            {
                if (_xmlNode.InnerText == "0")
                {
                    isShowsystime = false;
                }
            }

            string sql = "Select sensorDataEntryID as [itmid], bcn.beaconReference as [ID],entryDate as [Entry Date/Time (GMT)],";
            if (isShowsystime)
            {
                sql += "voltage as [Voltage],temperature as [Temperature],activity as [Activity], txcount as [TX Count], systemWeek as [System Week], systemHour as [System Hour] ";
            }
            else
            {
                sql += "voltage as [Voltage],temperature as [Temperature],activity as [Activity], txcount as [TX Count], systemWeek as [System Week] ";
            }
            sql += "FROM tbl_sensorData sens INNER JOIN tbl_beacon bcn ON sens.beaconID = bcn.beaconID ";
            sql = sql + "WHERE (sens.isDelete = 0) AND sens.beaconID IN ('" + fixBeaconIDs() + "')";
            sql = sql + "AND entryDate BETWEEN #" + dtBeginSQL + "# AND #" + dtEndSQL + "# ORDER BY bcn.beaconReference, entryDate";

            dt = _dbInt.buildDataTable(sql);

            dGridSensor.DataSource = dt;

            sizeColumns();
            dGridSensor.Columns[0].Visible = false;
        }


        /// <summary>
        /// Runs for every cell drawn and sets formats on the whole column: the date format in
        /// English cultures, four decimals for Lat and Lon, and zero-padded courses.
        /// </summary>
        private void dGridGPS_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dGridGPS.Columns[e.ColumnIndex].Name == "Entry Date/Time (GMT)")
            {
                if (_isEnglish)
                {
                    string format = "MM/dd/yyyy  HH:mm:ss";
                    dGridGPS.Columns[e.ColumnIndex].DefaultCellStyle.Format = format;

                }
            }
            if ((dGridGPS.Columns[e.ColumnIndex].Name == "Lat") | (dGridGPS.Columns[e.ColumnIndex].Name == "Lon"))
            {
                dGridGPS.Columns[e.ColumnIndex].ValueType = typeof(double);
                // n4 rounds to four places with group separators, so 12.3456789 shows as 12.3457.
                dGridGPS.Columns[e.ColumnIndex].DefaultCellStyle.Format = "n4";
            }
            if (dGridGPS.Columns[e.ColumnIndex].Name == "Course")
            {
                // Pads the course value to three digits.
                FormatThreeDigits(e);
            }

        }

        private void dGridDoppler_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dGridDoppler.Columns[e.ColumnIndex].Name == "Entry Date/Time (GMT)")
            {
                if (_isEnglish)
                {
                    string format = "MM/dd/yyyy  HH:mm:ss";
                    dGridDoppler.Columns[e.ColumnIndex].DefaultCellStyle.Format = format;
                }
            }

            if (dGridDoppler.Columns[e.ColumnIndex].Name == "Quality")
            {
                // Quality values are centred.
                dGridDoppler.Columns[e.ColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            if ((dGridDoppler.Columns[e.ColumnIndex].Name == "Lat") | (dGridDoppler.Columns[e.ColumnIndex].Name == "Lon"))
            {
                dGridDoppler.Columns[e.ColumnIndex].ValueType = typeof(double);
                dGridDoppler.Columns[e.ColumnIndex].DefaultCellStyle.Format = "n4";
            }
        }

        private void dGridSensor_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dGridSensor.Columns[e.ColumnIndex].Name == "Entry Date/Time (GMT)")
            {
                if (_isEnglish)
                {
                    string format = "MM/dd/yyyy  HH:mm:ss";
                    dGridSensor.Columns[e.ColumnIndex].DefaultCellStyle.Format = format;
                }
            }
            if (dGridSensor.Columns[e.ColumnIndex].Name == "Voltage")
            {
                DataGridViewColumn col = dGridSensor.Columns[e.ColumnIndex];
                col.ValueType = typeof(double);
                // Voltage shows two decimals, so 3.456 appears as 3.46.
                col.DefaultCellStyle.Format = "n2";
            }
        }

        /// <summary>
        /// Left-pads a value to three characters: 7 shows as 007 and 45 as 045. Values of three or
        /// more characters, such as 123 or 7.5, are left as they are. Null or blank values keep the
        /// default formatting.
        /// </summary>
        private static void FormatThreeDigits(DataGridViewCellFormattingEventArgs formatting)
        {
            StringBuilder sb = new StringBuilder();

            if (formatting.Value != null && formatting.Value.ToString().Trim() != "")
            {
                switch (formatting.Value.ToString().Length)
                {
                    case 1:
                        sb.Append("00" + formatting.Value.ToString());
                        break;
                    case 2:
                        sb.Append("0" + formatting.Value.ToString());
                        break;
                    default:
                        //3
                        sb.Append(formatting.Value.ToString());
                        break;
                }

                formatting.Value = sb.ToString();
                formatting.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Pads a value's decimals with zeros up to decCnt. With 4, "12" becomes "12.0000" and
        /// "12.5" becomes "12.5000", while "12.34567" already has more and stays unchanged. For
        /// text with several points only the part after the first point is counted.
        /// </summary>
        private static void StandardDec(DataGridViewCellFormattingEventArgs formatting, int decCnt)
        {
            if (!string.IsNullOrEmpty(formatting.Value.ToString()))
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    string[] chkVal = formatting.Value.ToString().Split('.');

                    if (chkVal.Length > 0)
                    {
                        if (chkVal.Length == 1)
                        {
                            //no decimals add one and .0000
                            sb.Append(formatting.Value.ToString());
                            sb.Append(".");

                            for (int j = 0; j < decCnt; j++)
                            {
                                sb.Append("0");
                            }
                        }
                        else
                        {
                            sb.Append(formatting.Value.ToString());
                            for (int j = 0; j < decCnt - chkVal[1].Length; j++)
                            {
                                sb.Append("0");
                            }
                        }
                        formatting.Value = sb.ToString();
                    }
                    formatting.FormattingApplied = true;
                }
                catch (FormatException)
                {
                    formatting.FormattingApplied = false;
                }
            }
        }

        /// <summary>
        /// true enables the three refresh buttons with the coloured refresh image at index 1; false
        /// disables them with the grey image at index 0.
        /// </summary>
        private void highlightRefreshButton(bool dohighlight)
        {
            if (dohighlight)
            {
                btnDopplerRefresh.ImageIndex = 1;
                btnGPSRefresh.ImageIndex = 1;
                btnSensorRefresh.ImageIndex = 1;

                btnSensorRefresh.Enabled = true;
                btnGPSRefresh.Enabled = true;
                btnDopplerRefresh.Enabled = true;
            }
            else
            {
                btnDopplerRefresh.ImageIndex = 0; //"Grey";
                btnGPSRefresh.ImageIndex = 0; //"Grey";
                btnSensorRefresh.ImageIndex = 0; //"Grey";

                btnSensorRefresh.Enabled = false;
                btnGPSRefresh.Enabled = false;
                btnDopplerRefresh.Enabled = false;
            }
        }

        /// <summary>
        /// Copies one tab's date pair to all three tabs and reloads the grids and map, so each
        /// refresh keeps the tabs in step. Assigning a picker its own value raises no ValueChanged.
        /// </summary>
        private void setDateControls(DateTimePicker begObj, DateTimePicker endObj)
        {
            dateTimeSensorBeg.Value = begObj.Value;
            dateTimeGPSBeg.Value = begObj.Value;
            dateTimeDopplerBeg.Value = begObj.Value;

            dateTimeSensorEnd.Value = endObj.Value;
            dateTimeGPSEnd.Value = endObj.Value;
            dateTimeDopplerEnd.Value = endObj.Value;

            updateGrids(_selectedBeaconID);
        }

        /// <summary>
        /// Shared by all six pickers. A date change only lights the refresh buttons; queries wait
        /// until Refresh is clicked.
        /// </summary>
        private void dateTimeGrid_ValueChanged(object sender, EventArgs e)
        {
            highlightRefreshButton(true);
        }

        private void btnDopplerRefresh_Click(object sender, EventArgs e)
        {
            setDateControls(dateTimeDopplerBeg, dateTimeDopplerEnd);
        }

        private void btnSensorRefresh_Click(object sender, EventArgs e)
        {
            setDateControls(dateTimeSensorBeg, dateTimeSensorEnd);
        }

        private void btnGPSRefresh_Click(object sender, EventArgs e)
        {
            setDateControls(dateTimeGPSBeg, dateTimeGPSEnd);
        }

        private void btnDopplerToXLS_Click(object sender, EventArgs e)
        {
            // If Export2Excel throws for any reason, a save dialog offers the exportToExcel
            // fallback instead.
            try
            {
                _dbInt.Export2Excel(dGridDoppler, true);
            }
            catch
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel file|*.xls";
                saveFileDialog.Title = "Save a Excel File";
                saveFileDialog.OverwritePrompt = true;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    DataSet data = new DataSet();
                    DataTable dt = new DataTable();
                    dt = dGridDoppler.DataSource as DataTable;
                    // A copy is added because a DataTable can belong to only one DataSet at a
                    // time.
                    data.Tables.Add(dt.Copy());
                    dbInterface.exportToExcel(data, saveFileDialog.FileName);
                }
            }
        }

        private void btnDopplerToCSV_Click(object sender, EventArgs e)
        {
            // The file name starts with the program number, and _isEnglish is passed along.
            _dbInt.Export2CSV(dGridDoppler, tbProgramNum.Text + "_doppler", _isEnglish);
        }

        private void btnSensortoXLS_Click(object sender, EventArgs e)
        {
            // Here the dialog is created before the attempt, though it opens only on the fallback.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel file|*.xls";
            saveFileDialog.Title = "Save a Excel File";
            saveFileDialog.OverwritePrompt = true;
            try
            {
                _dbInt.Export2Excel(dGridSensor, true);
            }
            catch
            {
              
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    DataSet data = new DataSet();
                    DataTable dt = new DataTable();
                    dt = dGridSensor.DataSource as DataTable;
                    data.Tables.Add(dt.Copy());
                    dbInterface.exportToExcel(data, saveFileDialog.FileName);
                }
            }
        }

        private void btnSensortoCVS_Click(object sender, EventArgs e)
        {
            _dbInt.Export2CSV(dGridSensor, tbProgramNum.Text + "_sensor", _isEnglish);
        }

        private void btnGPStoXLS_Click(object sender, EventArgs e)
        {
            try
            {
                _dbInt.Export2Excel(dGridGPS, true);
            }
            catch
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel file|*.xls";
                saveFileDialog.Title = "Save a Excel File";
                saveFileDialog.OverwritePrompt = true;
            
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    DataSet data = new DataSet();
                    DataTable dt = new DataTable();
                    dt = dGridGPS.DataSource as DataTable;
                    data.Tables.Add(dt.Copy());
                    dbInterface.exportToExcel(data, saveFileDialog.FileName);
                }
            }
        }
        

        private void btnGPStoCSV_Click(object sender, EventArgs e)
        {
            _dbInt.Export2CSV(dGridGPS, tbProgramNum.Text + "_GPS", _isEnglish);
        }


        /// <summary>
        /// Target of UpdateText, ScrollToEnd and clearTextDisplay; while it is null they fall back
        /// to tbTelnetDisplay.
        /// </summary>
        private TextBox _tbDisplayHere;

        private void setTextBoxContext(TextBox tb)
        {
            _tbDisplayHere = tb;
        }

        private TextBox getTextBoxContextHandle()
        {
            if (_tbDisplayHere != null)
                return _tbDisplayHere;
            else
                return this.tbTelnetDisplay;
        }

        /// <summary>
        /// Runs one telnet session synchronously on the UI thread. It copies the settings into
        /// fields and names a capture file from the program ID. connectTelnet fills the file, then
        /// processTelnetData imports it; a failed connection only adds a message.
        /// </summary>
        private void telnetClientLocal(string serverName, string serverIP, string username, string password, string dateRange, DateTime startDTS, DateTime endDTS, string programID, string platformID, bool showTNMsgs)
        {
            setTextBoxContext(tbTelnetDisplay);
            this._serverName = serverName;
            this._serverIP = serverIP;
            this._username = username;
            this._password = password;
            this._dateRange = dateRange;
            this._programID = programID;
            this._platformID = platformID;
            this._startDTS = startDTS;
            this._endDTS = endDTS;
            this._showTNMsgs = showTNMsgs;

            this._dataToProcess = string.Empty;

            tbTelnetDisplay.Text += "Creating socket connection to " + _serverName + " ...\r\n";
            tbTelnetDisplay.Update();

            string TelnetLogAndDataStorageLocation = string.Empty;

            // createLogFile builds the capture file path from the program ID with a cap extension;
            // that path also becomes the Show Data File target.
            clf = new createLogFile(_programID, "cap");
            TelnetLogAndDataStorageLocation = clf.fileNameWithPath;
            this.telnetLogFilePath = clf.fileNameWithPath;

            if (connectTelnet(TelnetLogAndDataStorageLocation))
            {
                tbTelnetDisplay.Text += "\r\nProcessing Data ...\r\n";
                tbTelnetDisplay.Update();
                processTelnetData(TelnetLogAndDataStorageLocation);
                
                tbTelnetDisplay.Text += "... Processing Complete\r\n";
                ScrollToEnd();
            }
            else
            {
                tbTelnetDisplay.Text += "Telnet Connection Unsuccessful ... Action Terminated\r\n";
                tbTelnetDisplay.Update();
            }
        }

        /// <summary>
        /// Resolves the server and connects to the first address on port 23, then loops until
        /// telnetResponse reports completion or the server closes. Each pass receives, lets
        /// telnetResponse translate the bytes and choose a reply, shows the latest messages, copies
        /// data text to the capture file and sends the reply. Returns false after showing any
        /// error.
        /// </summary>
        private bool connectTelnet(string _sDataStorageLocation)
        {
            bool ret = true;

            l_elteMexData.Clear();
            IPHostEntry ipHostInfo;
            string replyText = string.Empty;
            // Sliding window of recent text for the display, starting with the box's current text.
            LinkedList<string> recentMsg = new LinkedList<string>();
            System.IO.StreamWriter sw = null;
            try
            {
                ipHostInfo = Dns.GetHostEntry(_serverName);
                IPAddress[] ipAddr = ipHostInfo.AddressList;

                // telnetResponse gets the credentials, the date range text, the last-access label
                // and the program number, and decides each reply from the server's messages.
                telnetResponse tnr = new telnetResponse(_username, _password, _dateRange, lblConnLastAccess.Text,tbProgramNum.Text);

                // A blocking IPv4 TCP socket, so Receive waits for data.
                s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                s.Blocking = true;

                //Make a connection
                if (s.IsBound == false)
                {
                    // The endpoint is built for each session, from the first address DNS
                    // returns for the chosen server, on port 23.
                    iep = new IPEndPoint(ipAddr[0], port);

                }

                try
                {
                    if (!s.Connected)
                    {
                        int i = 0;
                        // The status appears before Connect, which blocks until the server
                        // answers.
                        telnetStatusUpdate("Processing data, please wait");
                        s.Connect(iep);

                        int bytesRec = 1;
                        
                        
                        tbTelnetDisplay.Text += "Receiving Data ...\r\n";
                        tbTelnetDisplay.Update();

                        recentMsg.AddLast(tbTelnetDisplay.Text);

                        // Overwrites any earlier file at this path.
                        sw = new System.IO.StreamWriter(_sDataStorageLocation, false);

                        while (bytesRec > 0)
                        {
                            // Receive returns 0 when the server closes the connection, which ends
                            // the loop.
                            bytesRec = s.Receive(m_byBuff,m_byBuff.Length,SocketFlags.None);

                            i ++;

                            //translate to ascii/string
                            tnr.translateServerMsg(m_byBuff, bytesRec);

                            string curTelnetResponseCommand = tnr.ResponseCommand;
                            if (tnr.ServerMessage.Length > 0) 
                            {
                                // Keeps at most seven entries: when seven are held, the oldest
                                // goes before the new one is added.
                                if (recentMsg.Count > 6) recentMsg.RemoveFirst();
                                recentMsg.AddLast(tnr.ServerMessage);
                                
                                // Invoke on the form's own thread runs UpdateText directly. Its
                                // DoEvents call lets the Cancel button be clicked during the
                                // session.
                                displayText(recentMsg,true);

                                //Are we outputting data to file yet?
                                if (tnr.IsProcessingData && !tnr.IsFirstArgosPrompt)
                                {
                                    // Data is written only once telnetResponse is in its data
                                    // phase and past its first Argos prompt.
                                    sw.Write(tnr.ServerMessage);
                                }
                            }

                            if (tnr.IsProcessingComplete)
                            {
                                // The final message is written, setting bytesRec to 0 ends the
                                // loop, and the socket is shut down.
                                sw.Write(tnr.ServerMessage);
                                bytesRec = 0;
                                s.Shutdown(SocketShutdown.Both);
                                s.Close();
                            }
                            else
                            {
                                // The reply string is sent as one byte per character.
                                // Convert.ToByte throws OverflowException for a character above
                                // 255, which the catch below turns into an error.
                                byte[] arr1 = new byte[curTelnetResponseCommand.Length];
                                for (int cha = 0; cha < curTelnetResponseCommand.Length; cha++)
                                {
                                    arr1[cha] = System.Convert.ToByte(curTelnetResponseCommand[cha]);
                                }
                                s.Send(arr1);
                            }

                            

                        }

                        sw.Close();

                        // If the server closed first, the socket is shut down here.
                        if (s.Connected)
                        {
                            tbTelnetDisplay.Text += "End of Data - Closing Connection ...\r\n";
                            tbTelnetDisplay.Update();
                            s.Shutdown(SocketShutdown.Both);
                            s.Close();
                        }

                        this.telnetLogFilePath = _sDataStorageLocation;
                        GC.Collect();
                    }

                }
                catch (Exception e)
                {
                    // A session that breaks off closes the capture file and the socket.
                    if (sw != null) sw.Close();
                    s.Close();
                    // Rethrown with an Error prefix to the outer catch, which shows it and returns
                    // false.
                    throw new Exception("Error: " + e.Message);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Telnet Connection Error:  " + e.Message, "ConnectTelnet Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Reads the capture file with the same filter as btnLoadData_Click, stripping slashes and
        /// dropping empty lines and lines with ARGOS, Invalid or Failure. It imports the kept lines
        /// through processData and rebinds the form.
        /// </summary>
        private void processTelnetData(string _sDataStorageLocation)
        {
            try
            {
                string lineText = string.Empty;
                StreamReader strrdr = null;
                try
                {
                    strrdr = new StreamReader(_sDataStorageLocation);
                    do
                    {
                        lineText = strrdr.ReadLine();
                        lineText = lineText.Replace("\\", string.Empty);
                        lineText = lineText.Replace("/", string.Empty);

                        if (lineText.Length > 0)
                        {
                            if (lineText.IndexOf("ARGOS", 0, StringComparison.CurrentCultureIgnoreCase) == -1 &&
                                lineText.IndexOf("Invalid", 0, StringComparison.CurrentCultureIgnoreCase) == -1 &&
                                lineText.IndexOf("Failure", 0, StringComparison.CurrentCultureIgnoreCase) == -1)
                            {
                                l_elteMexData.Add(lineText);
                            }
                        }
                    }
                    while (!(strrdr.Peek() == -1));

                    strrdr.Close();
                }
                catch (Exception e)
                {
                    // An empty or unreadable capture file is reported, closed and not processed.
                    if (strrdr != null) strrdr.Close();
                    MessageBox.Show("Telnet Data File Error:  " + e.Message, "processTelnetData Application Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The rows are imported under the connection shown in the panel.
                processData pdb = new processData(ref l_elteMexData, _dbInt, _selectedConnectionID);
                this.initDataTableFills();
            }
            catch (Exception ex)
            {
                throw new Exception("Error: " + ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return after a read error, so the status
                // ends as complete and the capture file can be opened.
                telnetStatusUpdate("Processing complete");
                btnShowFile.Enabled = true;
                btnShowFile.ForeColor = Color.Black;
            }
            
        }

        /// <summary>
        /// Replaces the target box's text, moves the caret to the end so the box scrolls there, and
        /// repaints. DoEvents then processes waiting window messages while the session keeps the UI
        /// thread busy. Exceptions are swallowed.
        /// </summary>
        public void UpdateText(string message)
        {
            try
            {
                TextBox _tb = this.getTextBoxContextHandle();
                if (_tb != null)
                {
                    _tb.Text = message;

                    _tb.SelectionStart = _tb.Text.Length;
                    _tb.SelectionLength = 0;
                    _tb.ScrollToCaret();

                    _tb.Invalidate();
                    _tb.Update();
                    Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                string errMsg = e.InnerException.ToString();
            }
        }

        /// <summary>
        /// Same scrolling and repaint as UpdateText, without changing the text.
        /// </summary>
        private void ScrollToEnd()
        {
            try
            {
                TextBox _tb = this.getTextBoxContextHandle();
                _tb.SelectionStart = _tb.Text.Length;
                _tb.SelectionLength = 0;
                _tb.ScrollToCaret();
                _tb.Invalidate();
                _tb.Update();
                Application.DoEvents();
            }
            catch (Exception e)
            {
                string errMsg = e.InnerException.ToString();
            }
        }

        /// <summary>
        /// Normalises line breaks: trims, drops \n and \0, turns each \r into \r\n, collapses
        /// doubled breaks once and makes sure the text ends in a break. "a\r\nb\n" becomes
        /// "a\r\nb\r\n". Text of one to three characters always gets a break appended.
        /// </summary>
        private void displayText(string showThis, bool overrideShowTMMsgs)
        {
            string _s;
            _s = showThis;
            _s = _s.Trim();
            _s = _s.Replace("\n", "");
            _s = _s.Replace("\0", "");
            _s = _s.Replace("\r", "\r\n");
            _s = _s.Replace("\r\n\r\n", "\r\n");
            if (_s.Length > 0) 
            {
                if (_s.Length > 3)
                {
                    if (_s.Substring(_s.Length - 2, 2) != "\r\n") _s = _s + "\r\n";
                }
                else
                {
                    _s = _s + "\r\n";
                }
            }

            // BeginInvoke queues UpdateText without waiting for it.
            if (overrideShowTMMsgs || _showTNMsgs)
                tbTelnetDisplay.BeginInvoke(new UpdateTextCallback(this.UpdateText), new object[] { _s });
            else
            {   
            
            }
        }

        /// <summary>
        /// Joins the message window and normalises it as the single-string version does, then
        /// updates the box through Invoke, which waits for UpdateText to finish.
        /// </summary>
        private void displayText(LinkedList<string> llShowThis, bool overrideShowTMMsgs)
        {
            StringBuilder sbTelnetText = new StringBuilder();
            foreach (String s in llShowThis)
                sbTelnetText.Append(s);

            string _s = sbTelnetText.ToString();


            _s = _s.Trim();
            _s = _s.Replace("\n", "");
            _s = _s.Replace("\0", "");
            _s = _s.Replace("\r", "\r\n");
            _s = _s.Replace("\r\n\r\n", "\r\n");
            if (_s.Length > 0)
            {
                if (_s.Length > 3)
                {
                    if (_s.Substring(_s.Length - 2, 2) != "\r\n") _s = _s + "\r\n";
                }
                else
                {
                    _s = _s + "\r\n";
                }
            }
            if (overrideShowTMMsgs || _showTNMsgs)
            {
                this.tbTelnetDisplay.Invoke(new UpdateTextCallback(this.UpdateText), new object[] { _s });
            }
            else
            {
            }
        }

        /// <summary>
        /// Empties the target box; returns false only when there is no box.
        /// </summary>
        private bool clearTextDisplay()
        {
            TextBox _display = this.getTextBoxContextHandle();
            if (_display != null)
            {
                _display.Text = "";
                return true;
            }
            else
                return false;
        }

        #endregion

        private void btnCancelTelnet_Click(object sender, EventArgs e)
        {
            // The click is handled only while DoEvents runs inside UpdateText. Closing the socket
            // then makes the next Receive throw, which ends the session through the catch in
            // connectTelnet.
            closeConnection();
        }

        private void closeConnection()
        {
            // Only a connected socket is shut down and closed, and only then is the cancel notice
            // appended.
            if (s != null)
            {
                if (s.Connected)
                {
                    s.Shutdown(SocketShutdown.Both);
                    s.Close();
                    tbTelnetDisplay.Text += "\r\n-----------------------------------------\r\nTelnet Session Cancelled. Connection Closed\r\n";
                    tbTelnetDisplay.SelectionStart = tbTelnetDisplay.Text.Length;
                    tbTelnetDisplay.SelectionLength = 0;
                    tbTelnetDisplay.ScrollToCaret();
                }
            }
        }

        private void btnDopplerPrint_Click(object sender, EventArgs e)
        {
            // printGrid prints the grid under the given page heading, and _isEnglish is passed
            // along.
            printGrid pGrid = new printGrid(dGridDoppler,_isEnglish);
            pGrid.pageHeading = "Doppler Fix Summary";
            pGrid.startPrint("Doppler Data");
        }

        private void btnGPSPrint_Click(object sender, EventArgs e)
        {
            printGrid pGrid = new printGrid(dGridGPS,_isEnglish);
            pGrid.pageHeading = "GPS Fix Summary";
            pGrid.startPrint("GPS Data");
        }

        private void btnSensorPrint_Click(object sender, EventArgs e)
        {
            printGrid pGrid = new printGrid(dGridSensor,_isEnglish);
            pGrid.pageHeading = "Sensor Data Summary";
            pGrid.startPrint("Sensor Data");
        }

        private void helpDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openDocument(Application.StartupPath + "\\UserGuide.pdf");
        }

        /// <summary>
        /// Opens a document in its viewer. Mono's Process.Start refuses a document ("Access denied"),
        /// so under Mono the path goes to xdg-open, with backslashes as slashes.
        /// </summary>
        private static void openDocument(string path)
        {
            // The Mono.Runtime type exists only under Mono; the path is quoted so that spaces in
            // it stay inside one xdg-open argument.
            if (Type.GetType("Mono.Runtime") != null)
                Process.Start("xdg-open", "\"" + path.Replace('\\', '/') + "\"");
            else
                Process.Start(path);
        }

        private void createBackupDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "MDB Microsoft Access|*.mdb";
            saveFileDialog.Title = "Save a MDB File";
            saveFileDialog.OverwritePrompt = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Copies the current database file to the chosen path, replacing any file already
                // there.
                System.IO.File.Copy(_dbInt.databasePath(), saveFileDialog.FileName, true);
            }
        }

        private void createNewDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createNewDatabaseInt();
        }

        public void createNewDatabaseInt()
        {
            // A new database is a copy of the eltemex.mxx template from the program folder,
            // written over any file at the chosen path and then opened through initDb.
            string templDBFile = Application.StartupPath + @"\eltemex.mxx";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "MDB Microsoft Access|*.mdb";
            saveFileDialog.Title = "Set Location of PTT Tracker Database";
            saveFileDialog.InitialDirectory = "c:\\";
            saveFileDialog.OverwritePrompt = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.File.Copy(templDBFile, saveFileDialog.FileName, true);
                _dbInt.changeDBprovider(saveFileDialog.FileName);
                initDb(saveFileDialog.FileName);
            }
        }

        private void currentDatabaseLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(_dbInt.databasePath());
        }

        private void lblCheckAll_Click(object sender, EventArgs e)
        {
            // Checks connection nodes only, and each one's AfterCheck checks its beacons. The
            // beacon list is then rebuilt and queried once more.
            _autoUpdate = false;
            foreach (TreeNode tnN in treeConnections.Nodes)
            {
                
                tnN.Checked = true;
            }

            updateSelectListUpdate();
            _autoUpdate = true;
        }

        private void lblUncheckAll_Click(object sender, EventArgs e)
        {
            // Unchecks both levels directly, then rebuilds the now-empty beacon list, which
            // empties the grids and the fix layers on the map.
            _autoUpdate = false;
            foreach (TreeNode tnN in treeConnections.Nodes)
            {
                
                tnN.Checked = false;
                foreach (TreeNode tn2 in tnN.Nodes)
                {
                    tn2.Checked = false;
                }

            }
            updateSelectListUpdate();
            _autoUpdate = true;
        }

        private void chkDopplerLayer_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the four map check boxes rebuilds every fix layer with fresh queries.
            updateMap();
        }

        private void chkDopplerLine_CheckedChanged(object sender, EventArgs e)
        {
            updateMap();
        }

        private void chkGPSLayer_CheckedChanged(object sender, EventArgs e)
        {
            updateMap();
        }

        private void chkGPSLine_CheckedChanged(object sender, EventArgs e)
        {
            updateMap();
        }

        /// <summary>
        /// Marks the selected doppler rows deleted rather than removing them: isDelete becomes -1,
        /// the value Access stores for True, and the rows leave the grid. The queries here select
        /// isDelete = 0, so they no longer show; the map keeps them until the next updateGrids or
        /// updateMap.
        /// </summary>
        private void DeleteItemDop_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection rws =  dGridDoppler.SelectedRows;
            String msg;
            int cnt = rws.Count;
            if (cnt > 0)
            {
                if (rws.Count > 1)
                {
                    msg = "Delete these records?";
                }
                else
                {
                    msg = "Delete this record?";
                }
                if (MessageBox.Show(msg, "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    String dp = "";
                    String updqry;
                    foreach (DataGridViewRow rw in rws)
                    {
                        // Cell 0 is the hidden itmid column, which holds the doppler entry ID.
                        dp = rw.Cells[0].Value.ToString().Replace("'", "''");
                        updqry = "UPDATE tbl_doppler SET isDelete = -1 WHERE dopplerEntryID = '" + dp + "'";
                        _dbInt.executeNonQuery(updqry);
                        dGridDoppler.Rows.Remove(rw);
                        
                    }
                }
            
            }
            dGridDoppler.ClearSelection();
        }

        /// <summary>
        /// A right-click selects only the row under the pointer before the context menu opens, so
        /// Delete acts on that row. A right-click off the rows leaves nothing selected, and Delete
        /// then does nothing.
        /// </summary>
        private void dGridDoppler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = dGridDoppler.HitTest(e.X, e.Y);
                dGridDoppler.ClearSelection();
                if (info.RowIndex >= 0)
                    dGridDoppler.Rows[info.RowIndex].Selected = true;
            }
        }

        private void DeleteItemGPS_Click(object sender, EventArgs e)
        {
            // Same soft delete for GPS rows, keyed on gpsFixEntryID from the hidden first column.
            DataGridViewSelectedRowCollection rws =  dGridGPS.SelectedRows;
            String msg;
            int cnt = rws.Count;
            if (cnt > 0)
            {
                if (rws.Count > 1)
                {
                    msg = "Delete these records?";
                }
                else
                {
                    msg = "Delete this record?";
                }
                if (MessageBox.Show(msg, "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    String dp = "";
                    String updqry;
                    foreach (DataGridViewRow rw in rws)
                    {
                        dp = rw.Cells[0].Value.ToString().Replace("'", "''");
                        updqry = "UPDATE tbl_gpsFix SET isDelete = -1 WHERE gpsFixEntryID = '" + dp + "'";

                        _dbInt.executeNonQuery(updqry);
                        dGridGPS.Rows.Remove(rw);
                    }
                }
            }
            dGridGPS.ClearSelection();
        }

        /// <summary>
        /// Right-click row selection, as for the doppler grid.
        /// </summary>
        private void dGridGPS_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = dGridGPS.HitTest(e.X, e.Y);
                dGridGPS.ClearSelection();
                if (info.RowIndex >= 0)
                    dGridGPS.Rows[info.RowIndex].Selected = true;
            }
        }

        private void DeleteItemSens_Click(object sender, EventArgs e)
        {
            // Same soft delete for sensor rows, keyed on sensorDataEntryID.
            DataGridViewSelectedRowCollection rws = dGridSensor.SelectedRows;
            String msg;
            int cnt = rws.Count;
            if (cnt > 0)
            {
                if (rws.Count > 1)
                {
                    msg = "Delete these records?";
                }
                else
                {
                    msg = "Delete this record?";
                }
                if (MessageBox.Show(msg, "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    String dp = "";
                    String updqry;
                    foreach (DataGridViewRow rw in rws)
                    {
                        dp = rw.Cells[0].Value.ToString().Replace("'", "''");
                        updqry = "UPDATE tbl_sensorData SET isDelete = -1 WHERE sensorDataEntryID = '" + dp + "'";

                        _dbInt.executeNonQuery(updqry);
                        dGridSensor.Rows.Remove(rw);
                    }
                }
            }
            dGridSensor.ClearSelection();
        }

        private void dGridSensor_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = dGridSensor.HitTest(e.X, e.Y);
                dGridSensor.ClearSelection();
                if (info.RowIndex >= 0)
                    dGridSensor.Rows[info.RowIndex].Selected = true;
            }

        }

        private void changeLogFilePathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reopens the log path dialog modally.
            frmLogFilePath frm = new frmLogFilePath(false);
            frm.ShowDialog();
        }

        /// <summary>
        /// Runs after Form1_Closing has closed the database.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            //compact the database
            _dbInt.compactDb();
        }

    }
}
