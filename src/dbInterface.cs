/*
 * Manages one SQLite connection and the config.xml file in the startup folder. connectDatabase
 * reads databasePath from that file and opens the database. modifyDatabase brings the schema and
 * seed rows up to date. buildDataTable and executeNonQuery run SQL after Access-style #date#
 * literals are rewritten as quoted, sortable text. A date collation is registered once, in the
 * static constructor, so the date columns declared in the schema compare chronologically. Queries
 * need connectDatabase to have opened the connection, and closeDB releases it; config values are
 * re-read from disk on every access.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Mono.Data.Sqlite;

namespace elteMex
{
    /// <summary>
    /// The program's database layer. The database is an SQLite file (the .mdb files that the
    /// program creates, copies and opens), found through config.xml's databasePath.
    /// </summary>
    public partial class dbInterface
    {
        // Each table with its columns; modifyDatabase creates what is missing. feedFormatID is text
        // because Form1 selects the data format by the text of the connection's value.
        private static readonly string[][] schema = new string[][]
        {
            new string[] { "tbl_argos", "argosConnection TEXT" },
            new string[] { "tbl_feedFormat", "feedFormatID TEXT", "feedFormat TEXT" },
            new string[] { "tbl_connection", "connectionID TEXT", "name TEXT", "programNumber TEXT", "password TEXT",
                "username TEXT", "createDate TEXT COLLATE ARGOSDATE", "feedFormatID TEXT", "lastConnectionDate TEXT COLLATE ARGOSDATE" },
            new string[] { "tbl_beacon", "beaconID TEXT", "connectionID TEXT", "beaconReference TEXT" },
            new string[] { "tbl_doppler", "dopplerEntryID TEXT", "beaconID TEXT", "entryDate TEXT COLLATE ARGOSDATE", "lat DOUBLE",
                "lon DOUBLE", "locQualityIdx TEXT", "locAccuracy TEXT", "satelliteRef TEXT", "altitudeKM TEXT",
                "calculatedFrequency TEXT", "isDelete INTEGER DEFAULT 0" },
            new string[] { "tbl_gpsFix", "gpsFixEntryID TEXT", "beaconID TEXT", "entryDate TEXT COLLATE ARGOSDATE", "lat DOUBLE",
                "lon DOUBLE", "accuracy TEXT", "satelliteCount TEXT", "GPSState TEXT", "course DOUBLE", "speed DOUBLE",
                "aquisitionTime DOUBLE", "altitude DOUBLE", "altitudeErrorEst DOUBLE", "isDelete INTEGER DEFAULT 0" },
            new string[] { "tbl_sensorData", "sensorDataEntryID TEXT", "beaconID TEXT", "entryDate TEXT COLLATE ARGOSDATE",
                "modeValue TEXT", "modeDescription TEXT", "TXCount TEXT", "voltage DOUBLE", "temperature TEXT",
                "activity TEXT", "systemWeek TEXT", "systemHour TEXT", "isDelete INTEGER DEFAULT 0" }
        };

        // #...# date literals, skipping quoted text.
        private static readonly Regex dateLiteral = new Regex("'(?:[^']|'')*'|#([^#']*)#");

        /// <summary>
        /// Tried with invariant culture before the culture-dependent fallback, so US-style
        /// month/day literals and ISO literals parse the same way on any machine.
        /// </summary>
        private static readonly string[] literalFormats = new string[]
        {
            "M/d/yyyy", "M/d/yyyy H:mm:ss", "M/d/yyyy H:mm", "yyyy-MM-dd", "yyyy-MM-dd H:mm:ss"
        };

        private SqliteConnection _conn;
        private string _dbPath = "";
        /// <summary>
        /// Replaced by connectDatabase's argument; config.xml is always looked up relative to this
        /// folder.
        /// </summary>
        private string _startupPath = Application.StartupPath;

        public bool isConnected = false;
        public bool isEnglish = true;

        /// <summary>
        /// Runs once per process, before any instance opens a connection, so the ARGOSDATE
        /// collation named in the schema resolves on every connection.
        /// </summary>
        static dbInterface()
        {
            SqliteFunction.RegisterFunction(typeof(DateCollation));
        }

        /// <summary>
        /// Opens the database that config.xml names; an empty path or a missing file leaves the
        /// layer unconnected.
        /// </summary>
        public void connectDatabase(string startupPath)
        {
            // Closing first means a reconnect never keeps the old connection, and isConnected
            // stays false when the new path is empty or missing.
            _startupPath = startupPath;
            closeDB();

            XmlNode node = loadConfig().DocumentElement.SelectSingleNode("databasePath");
            string path = node == null ? "" : node.InnerText.Trim();
            if (path.Length == 0) return;
            // Path.Combine returns path unchanged when it is already absolute, so config.xml may
            // hold either a relative or a full path.
            _dbPath = Path.Combine(startupPath, path);
            if (!File.Exists(_dbPath)) return;

            // Opened only after File.Exists, so an absent file is not created here.
            _conn = new SqliteConnection("Data Source=" + _dbPath);
            _conn.Open();
            isConnected = true;
        }

        public void changeDBprovider(string dbPath)
        {
            // Only updates config.xml; the new path takes effect at the next connectDatabase.
            setConfigValue("databasePath", dbPath);
        }

        public string databasePath()
        {
            return _dbPath;
        }

        public DataTable buildDataTable(string sql)
        {
            DataTable dt = new DataTable();
            // The SQL is rewritten by fixDateLiterals before it runs, so callers may keep writing
            // #date# literals.
            using (SqliteCommand cmd = new SqliteCommand(fixDateLiterals(sql), _conn))
            using (SqliteDataAdapter da = new SqliteDataAdapter(cmd))
            {
                da.Fill(dt);
            }
            return dt;
        }

        public void executeNonQuery(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(fixDateLiterals(sql), _conn))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Turns the Access #date# literals into quoted text in one sortable form.
        /// </summary>
        public static string fixDateLiterals(string sql)
        {
            // The regex also matches whole quoted strings, so a # inside quotes never starts a
            // date. Those matches leave group 1 unset and are returned unchanged.
            return dateLiteral.Replace(sql, delegate(Match m)
            {
                if (!m.Groups[1].Success) return m.Value;
                string s = m.Groups[1].Value.Trim();
                DateTime d;
                // Exact formats are tried first, then a free parse in the current culture.
                if (DateTime.TryParseExact(s, literalFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                    || DateTime.TryParse(s, out d))
                {
                    // A literal written as "#M/d/yyyy#" becomes "'yyyy-MM-dd 00:00:00'". That
                    // fixed, zero-padded form also sorts correctly as plain text.
                    s = d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                }
                // Text that parses as no date is still quoted, with embedded quotes doubled:
                // "#abc#" becomes "'abc'".
                return "'" + s.Replace("'", "''") + "'";
            });
        }

        /// <summary>
        /// Creates each missing table and column, and seeds the processing centres and the data
        /// format when their tables are empty.
        /// </summary>
        public void modifyDatabase()
        {
            foreach (string[] table in schema)
            {
                // Creates a missing table with all its columns; the join skips element 0, which
                // holds the table name.
                executeNonQuery("CREATE TABLE IF NOT EXISTS " + table[0] + " (" + string.Join(", ", table, 1, table.Length - 1) + ")");
                DataTable cols = buildDataTable("PRAGMA table_info(" + table[0] + ")");
                for (int i = 1; i < table.Length; i++)
                {
                    // The first word of each definition is the column name.
                    string name = table[i].Split(' ')[0];
                    if (cols.Select("name = '" + name + "'").Length == 0)
                        executeNonQuery("ALTER TABLE " + table[0] + " ADD COLUMN " + table[i]);
                }
            }
            // Seeds the two processing-centre host names only when the table is empty, so repeated
            // calls never duplicate rows.
            if (Convert.ToInt32(buildDataTable("SELECT COUNT(*) AS n FROM tbl_argos").Rows[0]["n"]) == 0)
            {
                foreach (string host in new string[] { "ArgosServer.cls.fr", "ArgosServer.clsamerica.com" })
                    executeWithParameters("INSERT INTO tbl_argos (argosConnection) VALUES (@p0)", host);
            }
            if (Convert.ToInt32(buildDataTable("SELECT COUNT(*) AS n FROM tbl_feedFormat").Rows[0]["n"]) == 0)
                executeWithParameters("INSERT INTO tbl_feedFormat (feedFormatID, feedFormat) VALUES (@p0, @p1)", 1, "DS");
        }

        private void executeWithParameters(string sql, params object[] values)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, _conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
                cmd.ExecuteNonQuery();
            }
        }

        public int argosConnID()
        {
            XmlNode node = loadConfig().DocumentElement.SelectSingleNode("argosConnID");
            int id;
            // Returns 0 when the element is missing or its text is not an integer.
            return node != null && int.TryParse(node.InnerText, out id) ? id : 0;
        }

        public void setArgosConnID(int id)
        {
            setConfigValue("argosConnID", id.ToString());
        }

        /// <summary>
        /// Safe to call repeatedly; it always leaves isConnected false and _conn null.
        /// </summary>
        public void closeDB()
        {
            if (_conn != null)
            {
                _conn.Close();
                _conn.Dispose();
                _conn = null;
            }
            isConnected = false;
        }

        /// <summary>
        /// Compacts the database file through the DAO engine into a temporary copy, which then
        /// replaces the original.
        /// </summary>
        public void compactDb()
        {
            // Compaction writes a ".compact" copy beside the database. The original is deleted
            // only after CompactDatabase has returned, and the copy then takes its name.
            if (!File.Exists(_dbPath)) return;
            string tmp = _dbPath + ".compact";
            if (File.Exists(tmp)) File.Delete(tmp);

            dao._DBEngine engine = new dao.DBEngine();
            engine.CompactDatabase(_dbPath, tmp, Type.Missing, Type.Missing, Type.Missing);
            File.Delete(_dbPath);
            File.Move(tmp, _dbPath);
        }

        private XmlDocument loadConfig()
        {
            // XmlResolver is null, so no external resources referenced by the file are fetched
            // while it loads.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Path.Combine(_startupPath, "config.xml"));
            return doc;
        }

        /// <summary>
        /// Reads the whole file, sets or creates the named element directly under the root, and
        /// saves the whole file back.
        /// </summary>
        private void setConfigValue(string name, string value)
        {
            XmlDocument doc = loadConfig();
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            if (node == null)
                node = doc.DocumentElement.AppendChild(doc.CreateElement(name));
            node.InnerText = value;
            doc.Save(Path.Combine(_startupPath, "config.xml"));
        }

        /// <summary>
        /// Compares date columns as dates (current culture first, then invariant), and as ordinal
        /// text when either side is not a date.
        /// </summary>
        [SqliteFunction(Name = "ARGOSDATE", FuncType = FunctionType.Collation)]
        public class DateCollation : SqliteFunction
        {
            /// <summary>
            /// Dates are compared as dates only when both sides parse. Otherwise the comparison
            /// falls back to ordinal text, so non-date values still get a consistent order.
            /// </summary>
            public override int Compare(string param1, string param2)
            {
                DateTime d1, d2;
                if (readDate(param1, out d1) && readDate(param2, out d2))
                    return d1.CompareTo(d2);
                return string.CompareOrdinal(param1, param2);
            }

            /// <summary>
            /// The current culture is tried first, so ambiguous day/month text follows the user's
            /// settings. The yyyy-MM-dd HH:mm:ss text written by fixDateLiterals parses in either
            /// culture.
            /// </summary>
            private static bool readDate(string s, out DateTime d)
            {
                return DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                    || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
            }
        }
    }
}
