/*
 * Turns a list of raw beacon text lines into database rows and two log files. doit first joins
 * indented continuation lines onto the line they follow, then decides from the byte words whether
 * the data is written as hex pairs or as decimal numbers, and rewrites decimal data as two-digit
 * hex. translateData then reads the lines in order: a line that starts with a number chooses the
 * current beacon and may store a Doppler location, and the dated lines after it are decoded as 4-,
 * 16- or 31-byte messages for that beacon and queued in lists. Only after every line is read are
 * the queues sorted, cleared of repeats, checked against the database and inserted. All SQL is
 * built in one shared StringBuilder, and notes about each line are collected in sResultMessage and
 * moved into the processed log right after that line.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Collections.Generic;  //need this for the lists 
using System.Windows.Forms;

namespace elteMex
{
    /// <summary>
    /// Holds all state for one processing run. The queues, the processed log list and the duplicate
    /// counter are instance fields that are filled during doit and only emptied when the object is
    /// discarded, so calling doit a second time on the same instance carries over the queued
    /// records and log lines of the first run.
    /// </summary>
    class processData
    {

        #region local variables
        // lists used for storing processed data
        private List<string> hexLogResultsList = new List<string>();
        /// <summary>
        /// GPS positions taken from GPS_GPS 31-byte messages. Each one has already passed the
        /// checksum, time and coordinate-range checks in ProcessMsg_ThirtyOneByteHex, and
        /// insertGPSFixes writes them only after all lines have been read.
        /// </summary>
        private List<GPSMessage> listGPSFixes = new List<GPSMessage>();
        /// <summary>
        /// Whole 31-byte GPS_Altitude messages with a valid GPS checksum and in-range coordinates.
        /// insertAltFixes writes them to tbl_gpsFix, where they take the place of plain GPS rows
        /// for the same beacon and time.
        /// </summary>
        private List<ThirtyOneByteMessage> listAltitudeMsgs = new List<ThirtyOneByteMessage>();
        /// <summary>
        /// 31-byte GPS_Sensor messages whose GPS and sensor checksums both passed.
        /// insertGPS16ByteSensorFixes stores only their sensor part.
        /// </summary>
        private List<ThirtyOneByteMessage> listGPSSensorMsgs = new List<ThirtyOneByteMessage>();
        /// <summary>
        /// 16-byte sensor sets that have a valid checksum and were not repeats within the current
        /// beacon block.
        /// </summary>
        private List<SixteenByteMessage> listSensorMsgs = new List<SixteenByteMessage>();
        /// <summary>
        /// 4-byte sensor readings that have a valid checksum. Unlike the longer kinds, they are not
        /// screened against msgCache, so repeats are dropped later, in insert4ByteSensorFixes.
        /// </summary>
        private List<FourByteMessage> listSingleSensorMsg = new List<FourByteMessage>();

        // list holding the processed messages
        private List<string> msgCache = new List<string>();

        /// <summary>
        /// Collects notes about the line being read. translateData moves it into the log after each
        /// non-empty line and then empties it, so a note always sits right after the line it refers
        /// to. Errors from the final insert steps stay here and become the value of resultMessage.
        /// </summary>
        private string sResultMessage;

        //database interface
        private dbInterface dbInt;
        /// <summary>
        /// Connection GUID used to find the program number in tbl_connection and to scope beacon
        /// lookups and inserts in tbl_beacon. It must be set before doit runs, either by the second
        /// constructor or through ConnectionGUID.
        /// </summary>
        private string sConnectionID;

        /// <summary>
        /// Program number read from tbl_connection at the start of translateData, or empty when no
        /// row matches. While it is empty no number-first line sets a beacon, so every dated line
        /// in the batch is ignored.
        /// </summary>
        private string sSelectedProgramNumber;

        /// <summary>
        /// One builder shared by every query in the class. Each step clears it before appending,
        /// and the error handlers read it back, so a note shows the statement that was running when
        /// the error happened.
        /// </summary>
        private System.Text.StringBuilder sbSQL = new System.Text.StringBuilder();
        private FourByteMessage bMsg4 = new FourByteMessage();
        /// <summary>
        /// Replaced with a new object on every call to ProcessMsg_SetOf4Sensors, so each entry
        /// added to listSensorMsgs is a separate message object.
        /// </summary>
        private SixteenByteMessage bMsg16;
        /// <summary>
        /// Replaced with a new object on every call to ProcessMsg_ThirtyOneByteHex, so each message
        /// queued in the altitude or GPS-sensor list is a separate object.
        /// </summary>
        private ThirtyOneByteMessage bMsg31;

        //flag that indicates whether valid data was processed
        private bool bProgNumRecFound;

        /// <summary>
        /// Each constructor creates its own Form1; this class only writes text to it and clears its
        /// telnet display.
        /// </summary>
        private Form1 mainForm;

        /// <summary>
        /// Counts 16- and 31-byte messages that were skipped because their joined hex string was
        /// already in msgCache for the current beacon block.
        /// </summary>
        private int dupRecCnt = 0;
        #endregion

        //main constructor destined to run processes from file
        public processData(dbInterface dbInterface)
        {
            // This constructor does no processing and sets no connection ID. A caller must set
            // ConnectionGUID and call doit itself; otherwise the program number lookup in
            // translateData searches for an empty connection ID.
            mainForm = new Form1();
            mainForm.UpdateText("Processing data ... \n\r");
            bProgNumRecFound = false;
           
            dbInt = dbInterface;
        }

        /// <summary>
        /// Runs the whole job during construction: the input is processed, the database is written
        /// and the log files are created before the constructor returns. Results are read
        /// afterwards through resultMessage, SelectedProgramNumber and ProgramNumberRecordFound.
        /// </summary>
        public processData(ref List<string> inList, dbInterface dbInterface, string ConnectionGUID)
        {
            mainForm = new Form1();

            //This is to clear the trace telnet window.  
            mainForm.clearTelnetWindow();
            // Invalidate followed by Update forces the cleared box to repaint at once, and
            // DoEvents lets pending window messages run. doit starts synchronously right after
            // this and would otherwise hold the repaint back.
            mainForm.tbTelnetDisplay.Invalidate();
            mainForm.tbTelnetDisplay.Update();
            Application.DoEvents();


            bProgNumRecFound = false;
            // The connection ID has to be stored before doit runs, because the first query in
            // translateData reads it through ConnectionGUID.
            sConnectionID = ConnectionGUID;
            dbInt = dbInterface;

            doit(ref inList);
        }


        #region result message
        /// <summary>
        /// Empty until doit runs. Afterwards it holds the success text, or an error note left by
        /// the final insert steps, which takes the place of the success text.
        /// </summary>
        public string resultMessage
        {
            get { return sResultMessage; }
        }
        #endregion

        #region connectionGUID
        /// <summary>
        /// Changing this after construction changes which connection the next doit call uses for
        /// its program number and beacon queries.
        /// </summary>
        public string ConnectionGUID
        {
            set { sConnectionID = value; }
            get { return sConnectionID; }
        }
        #endregion

        #region programNumberRecordFound
        /// <summary>
        /// Becomes true after any successful insert into tbl_gpsFix or tbl_sensorData. Doppler and
        /// beacon inserts do not set it, and nothing sets it back to false after construction.
        /// </summary>
        public bool ProgramNumberRecordFound
        {
            get { return bProgNumRecFound; }
        }
        #endregion

        #region selectedProgramNumber
        /// <summary>
        /// Empty until translateData looks it up. doit also resets it to empty at its start.
        /// </summary>
        public string SelectedProgramNumber
        {
            get { return sSelectedProgramNumber; }
        }
        #endregion

        // beginning of database entry point
        public void doit(ref List<string> inList)
        {
            #region variable declaration
            int i = 0, j = 0, loopCounter = 0;
            string tempResults = "", byteString = "";
            //clear variables for tracking program number
            sSelectedProgramNumber = "";

            List<string> joinedData = new List<string>();
            List<string> convertedWords = new List<string>();
            string joinedData_oneByteGroup = string.Empty;
            int refWC = 0;
            int targetWC = 0;
            int wordCountDiff = 0;
            string dbgString = string.Empty;
            #endregion

            //first join all the one byte words together
            for (loopCounter = 0; loopCounter < inList.Count; loopCounter++)
            {
                try
                {
                    //get the lengths ... if the ref length is longer ... could mean
                    //we have left spaced data. 
                    refWC = inList[loopCounter].Length;
                    // The difference between the full length and the left-trimmed length is the
                    // number of leading whitespace characters. For example, a line with ten
                    // leading spaces gives 10, which is more than 6, so the line is joined onto
                    // the group before it.
                    targetWC = inList[loopCounter].TrimStart().Length;
                    wordCountDiff = refWC - targetWC;


                    // Six or fewer leading whitespace characters start a new group. Continuation
                    // lines that come before any starting line build a group that begins with a
                    // space, and the trim pass below removes it.
                    if (wordCountDiff > 6)
                    {
                        //current line is a space delimited byte
                        joinedData_oneByteGroup = joinedData_oneByteGroup + " " + inList[loopCounter].Trim();
                    }
                    else
                    {
                        //date found... reset string
                        if (joinedData_oneByteGroup.Length > 0)
                            joinedData.Add(joinedData_oneByteGroup);
                        // The previous group was stored just above only if it had content, so
                        // empty groups are never added to joinedData.
                        joinedData_oneByteGroup = inList[loopCounter].Trim();
                    }
                }
                catch (Exception ex)
                {
                    // An exception on one line is caught and its message kept only in a local
                    // variable, so that line is left out of the join and the loop goes on.
                    dbgString = ex.Message;
                }
            }

            // The last group has no later starting line to push it out, so it is added here.
            if (joinedData_oneByteGroup.Length > 0)
                joinedData.Add(joinedData_oneByteGroup);

            for (loopCounter = 0; loopCounter < joinedData.Count; loopCounter++)
            {
                i = 0;
                j = 0;
                // Each group is trimmed and every run of whitespace becomes one space, so the code
                // below can split on single spaces. For example, a group reading 'A  B' with a tab
                // before C becomes 'A B C'.
                joinedData[loopCounter] = joinedData[loopCounter].ToString().Trim();

                //replace multiple spaces with a single space
                joinedData[loopCounter] = System.Text.RegularExpressions.Regex.Replace(joinedData[loopCounter], @"\s+", " ");
            }


            //determine if existing string conatains space delimited representations
            // of non decimal value.  Ex. AA vs. 170
            bool hasSpaceDelimited = false;
            // The counter restarts at each dated line, so only the words from the fourth on are
            // tested.
            int recDataHasByteSpacing = 0;
            j = 0;
            string sTrimmedString = "";
            // Scans the groups until one byte word settles the format. A two-character word that
            // contains a letter A-F means hex pairs, and a three-character integer means decimal.
            // Two-digit words such as '12' fit both, so the scan goes on past them. If no word
            // settles it, hasSpaceDelimited stays false and the data is treated as decimal.
            for (loopCounter = 0; loopCounter < joinedData.Count; loopCounter++)
            {
                tempResults = joinedData[loopCounter].ToString();
                i = 0;

                sTrimmedString = "";

                //get the header
                j = tempResults.IndexOf(" ");
                // j > 0 needs a first word followed by a space, so a group that is a single word,
                // or that has no space, is not examined.
                if (j > 0)
                {
                    byteString = tempResults.Substring(0, j);

                    sTrimmedString += byteString;

                    // Only groups whose first word parses as a date under the current culture are
                    // scanned for byte words; all other groups are passed over.
                    if (IsDate(byteString))
                    {
                        //skip the header
                        tempResults = tempResults.Substring(j + 1);
                        recDataHasByteSpacing = 1;
                        //start with the byte buffer ... the fourth byte ... starting w/ what would be
                        //th fourth char...  (which is position 3)
                        while ((j = tempResults.IndexOf(" ")) > 0)
                        {

                            byteString = tempResults.Substring(0, j);
                            // Counting the date word as 1, the first word after it makes 2, so the
                            // test below starts at the third word after the date. The while loop
                            // only takes words that are followed by a space, so the last word of a
                            // group is never tested here.
                            recDataHasByteSpacing++;
                            tempResults = tempResults.Substring(j + 1);
                            //data buffer starts on byte 4.  But this little construct
                            //doesnt stop until the 3rd word ... so have to index j-1
                            if (recDataHasByteSpacing > 3)
                            {
                                // Words such as 'AA' or '0F' settle the data as hex.
                                if (byteString.Length == 2 && is2CharWithHexChar(byteString))
                                {
                                    hasSpaceDelimited = true;
                                    // Setting loopCounter to Count ends the outer loop after this
                                    // pass, and emptying tempResults makes IndexOf return -1,
                                    // which ends the inner loop.
                                    loopCounter = joinedData.Count;
                                    tempResults = "";
                                }
                                else if (byteString.Length == 3 && isDecimal(byteString))
                                {
                                    // A three-character integer such as '170' settles the data as
                                    // decimal, and the scan stops with hex left off.
                                    loopCounter = joinedData.Count;
                                    tempResults = "";
                                }
                            }

                        }
                    }
                }
            }



            //fix bytes back to two decimal places
            int t = 0;
            // Rewrites each dated group with its byte words as two-digit uppercase hex. The
            // trailing space added below lets the while loop reach the last word of the group too.
            if (!hasSpaceDelimited)
            {
                for (loopCounter = 0; loopCounter < joinedData.Count; loopCounter++)
                {
                    // Trace: a group of a date, a time, a third word, then 170 and 5 keeps its
                    // first three words and becomes the date, time and third word followed by AA
                    // and 05.
                    tempResults = joinedData[loopCounter].ToString() + " ";
                    i = 0;

                    sTrimmedString = "";

                    // The group is added unchanged first. Dated groups replace their entry at the
                    // end of the pass, and groups without a date stay as they were.
                    convertedWords.Add(joinedData[loopCounter]);
                    //get the header
                    j = tempResults.IndexOf(" ");
                    if (j > 0)
                    {
                        byteString = tempResults.Substring(0, j);

                        sTrimmedString += byteString;

                        if (IsDate(byteString))
                        {
                            //skip the header
                            tempResults = tempResults.Substring(j + 1);
                            recDataHasByteSpacing = 1;
                            //start with the byte buffer ... the fourth byte ... starting w/ what would be
                            //th fourth char...  (which is position 3)
                            while ((j = tempResults.IndexOf(" ")) > 0)
                            {
                                byteString = tempResults.Substring(0, j);

                                recDataHasByteSpacing++;

                                tempResults = tempResults.Substring(j + 1);

                                if (recDataHasByteSpacing > 3)
                                {
                                    //thie try is so svm formatted data gets through...
                                    //this is how earlier data is formatted though this all
                                    //needs to be reviewed for reprocessing.  (8/28/2009)
                                    try
                                    {
                                        // Convert.ToInt32 throws on words that are not integers,
                                        // such as hex letters, and those words become 0, written
                                        // as '00'. Values above 255 give three or more hex digits,
                                        // for example 300 becomes '12C', and they are not
                                        // shortened.
                                        t = Convert.ToInt32(byteString);
                                    }
                                    catch
                                    {
                                        t = 0;
                                    }
                                    byteString = t.ToString("X");
                                    // The X format gives uppercase hex with no padding, so
                                    // single-digit results get a leading zero: 5 becomes '05' and
                                    // 10 becomes '0A'.
                                    if (byteString.Length == 1)
                                        byteString = "0" + byteString;

                                }
                                // Words before the byte position, such as the time, are copied
                                // unchanged.
                                sTrimmedString = sTrimmedString + " " + byteString;
                            }
                            // convertedWords gains exactly one entry per pass, so the entry at
                            // loopCounter is always the last one. Removing it and appending the
                            // rebuilt string replaces it in place and keeps the list in input
                            // order.
                            convertedWords.RemoveAt(loopCounter);
                            convertedWords.Add(sTrimmedString);
                        }
                    }
                }
            }
            else
            {
                // Hex input needs no change, so the groups are copied as they are.
                for (loopCounter = 0; loopCounter < joinedData.Count; loopCounter++)
                {
                    convertedWords.Add(joinedData[loopCounter]);
                }
            }


            // The log files are written only when translation returns true; translateData returns
            // false only when an exception escapes its outer try. An error left by the final
            // inserts stays as the result instead of the success text.
            if (translateData(convertedWords))
            {
                if (string.IsNullOrEmpty(sResultMessage))
                    sResultMessage = "Translation complete successfully.";

                // create the log files
                createLogFile cfd1 = new createLogFile(convertedWords, this.SelectedProgramNumber, dbInt, "hex");
                // The first log receives the converted groups. The second receives every line
                // translateData read, each followed by any note attached to it. Both carry the
                // program number found during translation.
                createLogFile cfd2 = new createLogFile(hexLogResultsList, this.SelectedProgramNumber, dbInt, "processed"); 


            }

        }

        /// <summary>
        /// Uses the current culture, so which strings count as dates depends on the machine's
        /// regional settings. This decides both which groups hold bytes in doit and which lines
        /// translateData treats as message lines.
        /// </summary>
        public bool IsDate(string sDate)
        {
            DateTime dt;
            if (DateTime.TryParse(sDate, out dt))
                return true;
            else
                return false;

        }

        /// <summary>
        /// Returns false for any value that is not two or three characters long, and returns false
        /// through the catch when the value is null. A two-character hex value such as 'A7' returns
        /// true, and '1234' returns false.
        /// </summary>
        private bool IsDataItem(string inVal)
        {
            bool retVal = true;
            try
            {
                if (inVal.Length == 2 || inVal.Length == 3)
                {
                    if (is2CharHex(inVal))
                    {
                        retVal = true;
                    }
                    else if (isDecimal(inVal))
                    {
                        int val = Convert.ToInt32(inVal);
                        if (val <= 255)
                            retVal = true;
                    }
                    else
                        retVal = false;
                }
                else
                    retVal = false;
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }


        /// <summary>
        /// int.TryParse with its default style accepts a leading sign and surrounding whitespace,
        /// so '-12' and ' 7' count as decimal, while '1.5' and 'AA' do not. Values outside the int
        /// range also return false.
        /// </summary>
        public bool isDecimal(string inVal)
        {
            int intValue = 0;
            bool isValid = int.TryParse(inVal, out intValue);
            return isValid;

        }


        /// <summary>
        /// True only for a two-character string whose characters are all hex digits, such as '0f'
        /// or 'A9'. 'G1' and any three-character string give false, and a null value reaches the
        /// catch and gives false.
        /// </summary>
        public bool is2CharHex(string inVal)
        {
            bool retVal = true;
            Regex regExpr = new Regex("^[A-Fa-f0-9]*$");
            try
            {
                if (inVal.Length == 2)
                {
                    char c = inVal[0];
                    Match m = regExpr.Match(inVal);
                    if (!m.Success)
                        retVal = false;

                }
                else
                    retVal = false;
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Unlike is2CharHex, this needs at least one letter A-F and does not check the other
        /// character, so '1A' and 'AZ' return true while '12' returns false. doit uses it to tell
        /// hex pairs apart from two-digit decimals.
        /// </summary>
        public bool is2CharWithHexChar(string inVal)
        {
            bool retVal = false;
            Regex regExpr = new Regex("[A-Fa-f]+");
            try
            {
                if (inVal.Length == 2)
                {
                    Match m = regExpr.Match(inVal);
                    retVal = m.Success;
                }
                else
                    retVal = false;
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        // doubles single quotes so a value can be placed inside a quoted SQL literal
        private static string sqlText(object value)
        {
            // A null value becomes an empty literal, not the word NULL.
            if (value == null)
                return "";
            // For example, O'Neil becomes O''Neil, which keeps the surrounding quoted literal
            // intact.
            return value.ToString().Replace("'", "''");
        }

        // returns the value as a numeric SQL literal, or NULL when it is not a number
        private static string sqlNumber(object value)
        {
            decimal d;
            string s = value == null ? "" : value.ToString().Trim();
            // Parsed with the invariant culture and the Float style: a sign, a decimal point, an
            // exponent and surrounding spaces are allowed, but thousands separators are not. So
            // '12.5' returns '12.5', while '1,200', 'abc', null and empty all return NULL. The
            // trimmed original text is returned, not a reformatted number.
            if (decimal.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                return s;
            return "NULL";
        }

        // returns the value for a #date# SQL literal when it reads as a date
        private static string sqlDate(object value)
        {
            DateTime dt;
            string s = value == null ? "" : value.ToString();
            // A value containing # or a single quote, or one that does not parse as a date in the
            // current culture, returns empty, which leaves the literal as ##.
            if (s.IndexOf('#') < 0 && s.IndexOf('\'') < 0 && DateTime.TryParse(s, out dt))
                return s;
            return "";
        }


        /// <summary>
        /// Reads the converted lines in order, with PttGUID as the running state: a number-first
        /// line sets or clears the current beacon, and dated lines are decoded only while a beacon
        /// is set. Decoded messages are queued, and the queues are written in one pass after the
        /// last line.
        /// </summary>
        private bool translateData(List<string> inList)
        {
            bool retVal = true;
            // Commas count as separators as well as spaces, so comma-separated location fields
            // split the same way as the byte words.
            char[] whiteSpace = new char[] { ' ', ',' };

            string[] words;
            int ct = 0;
            int cnt = 0;
            // GUID of the current beacon. It is set by a number-first line and read by every dated
            // line after it; while it is empty, dated lines are ignored.
            string PttGUID = "";
            // Platform ID of the current beacon, copied into each queued message.
            string PttID = "";
            // Zero-based index of the current line, which the error notes report as the data line
            // count.
            int out_cnt = 0;

            //get universal datetime
            DateTime dtsNow = DateTime.Now.ToUniversalTime();
            
            MessagesCommonLibrary mcl;
            try
            {
                mcl = new MessagesCommonLibrary();

                // An empty list skips all database work, and the method returns true.
                if (inList.Count > 0)
                {
                    //get the programNumber for the connection ID
                    this.sbSQL.Remove(0, this.sbSQL.Length);
                    // The program number found here controls beacon creation below: a beacon line
                    // whose ProgramID differs from it is never inserted into tbl_beacon.
                    this.sbSQL.Append("SELECT * FROM tbl_connection WHERE connectionID='" + sqlText(this.ConnectionGUID) + "'");
                    // If this query fails, the exception goes to the outer catch, and no line is
                    // processed.
                    DataTable tempDT = dbInt.buildDataTable(this.sbSQL.ToString());
                    if (tempDT.Rows.Count > 0)
                    {
                        // Only the first matching row is read.
                        this.sSelectedProgramNumber = tempDT.Rows[0]["programNumber"].ToString();
                    }
                    else
                        this.sSelectedProgramNumber = "";

                    tempDT.Dispose();

                    for (out_cnt = 0; out_cnt < inList.Count; out_cnt++)
                    {
                        //save record for log
                        hexLogResultsList.Add(inList[out_cnt]);


                        //split the line into an array
                        words = inList[out_cnt].Split(whiteSpace, StringSplitOptions.RemoveEmptyEntries);
                        // cnt is the word count. A blank line gives 0, so it is logged but gets no
                        // note and changes no state.
                        cnt = inList[out_cnt].Split(whiteSpace, StringSplitOptions.RemoveEmptyEntries).Count(); //words.Length;

                        //empty Guid insert based on program number entry ... one new beacon
                        Guid gBeaconReference = Guid.NewGuid();

                        // A new GUID is drawn for every line, but only number-first lines use it,
                        // as the beaconID of a newly created beacon and as the key of a new
                        // Doppler row.
                        if (cnt > 0)
                        {
                            // A dated line carries message bytes for the beacon chosen by the
                            // latest number-first line. While PttGUID is empty such lines are
                            // dropped without a note.
                            if (IsDate(words[0]))
                            {
                                //process the hex data pending date found
                                if (PttGUID.Length > 0)
                                {
                                    // The first three words, which include the date and time, come
                                    // before the bytes, so ct is the byte count. For example, a
                                    // line of 34 words gives 31.
                                    ct = inList[out_cnt].Split(whiteSpace, StringSplitOptions.RemoveEmptyEntries).Count() - 3; //words.Length;
                                    switch (ct)
                                    {
                                        // A seven-byte line is handled like a four-byte reading;
                                        // ProcessSingleSensorMsg reads only the first four bytes.
                                        case 04:  //single sensor reading data
                                        case 07:  //duplicate single sensor data
                                            // A set that fails validHexDataMessage is not decoded,
                                            // and the note is logged after this line.
                                            if (mcl.validHexDataMessage(words) == true)
                                            {
								    	        ProcessSingleSensorMsg(words, PttGUID, PttID);
                                            }
                                            else
                                            {
                                                sResultMessage = sResultMessage + "   >> Invalid Data Previous Line: Hex data outside limits";
                                            }
                                            break;
                                        // A nineteen-byte line is handled like a sixteen-byte set,
                                        // and only bytes 1 to 16 are read.
                                        case 16:  //16 byte Set
                                        case 19:  //19 byte set
                                            if (mcl.validHexDataMessage(words) == true)
                                            {
                                                ProcessMsg_SetOf4Sensors(words, PttGUID, PttID);
                                            }
                                            else
                                            {
                                                sResultMessage = sResultMessage + "   >> Invalid Data Previous Line: Hex data outside limits";
                                            }
                                            break;
                                        // The 31-byte handler reads every byte from the fourth
                                        // word to the thirty-fourth.
                                        case 31: //31 byte set supercedes one second data
                                            if (mcl.validHexDataMessage(words) == true)
                                            {
                                                ProcessMsg_ThirtyOneByteHex(words, PttGUID, PttID);
                                            }
                                            else
                                            {
                                                sResultMessage = sResultMessage + "   >> Invalid Data Previous Line: Hex data outside limits";
                                            }
                                            break;
                                        // Any other byte count, for example 10, only adds a note.
                                        default:
                                            sResultMessage = sResultMessage + "   >> Invalid Data Previous Line: incorrect word count";
                                            break;
                                    }
                                }
                            }
                            else if (isDecimal(words[0]))
                            //process data as GPS_Doppler Fix
                            {
                                // PttGUID is cleared first, so if any check below fails, the dated
                                // lines that follow are dropped until another number-first line
                                // sets a beacon.
                                PttGUID = "";
                                GPSorDopplerFix FixMsg = new GPSorDopplerFix(words);
                                // A platform ID and a known program number are both needed;
                                // without them the line sets no beacon.
                                if (FixMsg.PlatformID.Length > 0 && this.sSelectedProgramNumber.Length > 0)
                                {
                                    // Clear message cache. we have a new beacon ref
                                    msgCache.Clear();

                                    // Clearing msgCache just above means repeat detection in the
                                    // 16- and 31-byte handlers only looks at the dated lines of
                                    // one beacon block.
                                    PttID = FixMsg.PlatformID;
                                    string sPttProgNum = FixMsg.ProgramID;
                                    //message is good, get beacon ID for mssage
                                    this.sbSQL.Remove(0, this.sbSQL.Length);
                                    // The beacon is looked up by its platform reference within
                                    // this connection only, so the same platform under another
                                    // connection gets a separate beaconID.
                                    this.sbSQL.Append("SELECT * FROM tbl_beacon");
                                    this.sbSQL.Append(" WHERE beaconReference='" + sqlText(PttID) + "'"); 
                                    this.sbSQL.Append(" AND connectionID='" + sqlText(this.ConnectionGUID) + "'");
                                    DataTable s_connDT = dbInt.buildDataTable(this.sbSQL.ToString());
                                    // Only the first matching row's beaconID is used.
                                    if (s_connDT.Rows.Count > 0)
                                    {
                                        //get beacon  ID to fill in the rest of the details
                                        PttGUID = s_connDT.Rows[0]["beaconID"].ToString();
                                    }
                                    else
                                    {
                                        //create new beaconID to associate with connection
                                        if (sSelectedProgramNumber == sPttProgNum)
                                        {
                                            // A beacon that is unknown for this connection is
                                            // created only when the line's ProgramID equals the
                                            // connection's program number, and this line's GUID
                                            // becomes its beaconID. When the two differ, PttGUID
                                            // stays empty and the whole block is skipped.
                                            this.sbSQL.Remove(0, this.sbSQL.Length);
                                            this.sbSQL.Append("INSERT INTO tbl_beacon");
                                            this.sbSQL.Append(" (beaconID, connectionID, beaconReference)");
                                            this.sbSQL.Append(" VALUES");
                                            this.sbSQL.Append(" ('" + gBeaconReference + "', '" + sqlText(ConnectionGUID) + "', '" + sqlText(PttID) + "')");
                                            try
                                            {
                                                // PttGUID is set only after the insert succeeds, so
                                                // a failed insert leaves the block without a beacon
                                                // and adds the SQL text to the note.
                                                dbInt.executeNonQuery(this.sbSQL.ToString());
                                                PttGUID = gBeaconReference.ToString();  //PttGUID is newly created object
                                            }
                                            catch (Exception e_exp)
                                            {
                                                sResultMessage = this.sResultMessage +
                                                    " >> Processing Error(" + e_exp.Message +
                                                    "):  Data line count:" + out_cnt.ToString() +
                                                    "  SQL: " + this.sbSQL.ToString();
                                            }
                                        }
                                    }
                                    s_connDT.Dispose();

                                    //update connection table so user can see last received date-time 
                                    this.sbSQL.Remove(0, this.sbSQL.Length);
                                    // Runs for every accepted number-first line, even when no
                                    // beacon was found or created. The time is written in the
                                    // DateTime's default string form inside quotes.
                                    this.sbSQL.Append("UPDATE tbl_connection SET lastConnectionDate='" + dtsNow + "'");
                                    this.sbSQL.Append(" WHERE connectionID='" + sqlText(ConnectionGUID) + "' ");
                                    try
                                    {
                                        dbInt.executeNonQuery(this.sbSQL.ToString());
                                    }
                                    catch
                                    {
                                        // Unlike the other handlers, this note carries only the
                                        // statement, not the exception text.
                                        sResultMessage = this.sResultMessage +
                                            " >> Processing Error:  Data line count:" + out_cnt.ToString() +
                                            "  SQL: " + this.sbSQL.ToString();
                                    }

                                    // Only a line with a beacon stores location data, and FixType
                                    // decides what is stored.
                                    if (PttGUID.Length > 0)
                                    {
                                        // A GPS Fix line keeps PttGUID, so the dated lines after
                                        // it are still decoded, but the line itself writes no
                                        // location.
                                        if (FixMsg.FixType == "GPS Fix")
                                        {
                                            // not currently used.
                                            this.sbSQL.Remove(0, this.sbSQL.Length);
                                        }
                                        else if (FixMsg.FixType == "Doppler Fix")
                                        {
                                            //update beaconID record with total count for easy pulldown
                                            //at a later date.
                                            this.sbSQL.Remove(0, this.sbSQL.Length);
                                            // Looks for a tbl_doppler row with the same beacon,
                                            // time, quality index, accuracy and satellite. If the
                                            // count query fails, cnt stays 0 and an insert is
                                            // tried.
                                            cnt = 0;
                                            this.sbSQL.Append("SELECT COUNT(*) AS CNT FROM tbl_doppler WHERE ");
                                            this.sbSQL.Append("beaconID = '" + PttGUID + "' AND ");
                                            this.sbSQL.Append("entryDate = #" + sqlDate(FixMsg.DateTimeStamp) + "# AND ");
                                            this.sbSQL.Append("LocQualityIdx = '" + sqlText(FixMsg.LocationClassAccuracy) + "' AND ");
                                            this.sbSQL.Append("locAccuracy = '" + sqlText(FixMsg.LocClassAccuracyDescr) + "' AND ");
                                            this.sbSQL.Append("satelliteRef = '" + sqlText(FixMsg.SatelliteName) + "' ");

                                            try
                                            {
                                                DataTable cDT = dbInt.buildDataTable(this.sbSQL.ToString());
                                                if (cDT.Rows.Count > 0)
                                                {
                                                    cnt = Convert.ToInt16(cDT.Rows[0]["CNT"]);
                                                }
                                                else
                                                {
                                                    cnt = 0;
                                                }
                                                cDT.Dispose();
                                            }
                                            catch (Exception e_exp)
                                            {
                                                sResultMessage = this.sResultMessage +
                                                    " >> Processing Error(" + e_exp.Message +
                                                    "):  Data line count:" + out_cnt.ToString() +
                                                    "  SQL: " + this.sbSQL.ToString();
                                            }

                                            // With no match, a full row is inserted. With a match,
                                            // only position, altitude and frequency are updated,
                                            // because the other columns form the match key.
                                            if (cnt < 1)
                                            {
                                                //insert new record...
                                                this.sbSQL.Remove(0, this.sbSQL.Length);
                                                this.sbSQL.Append("INSERT INTO tbl_doppler ");
                                                this.sbSQL.Append("(dopplerEntryID, beaconID, entryDate, lat, lon, locQualityIdx, ");
                                                this.sbSQL.Append("locAccuracy, satelliteRef, altitudeKM, calculatedFrequency) ");
                                                this.sbSQL.Append("VALUES ");
                                                this.sbSQL.Append("(");
                                                // When this line also created the beacon, the same
                                                // GUID is used as its beaconID; the two values live
                                                // in different tables.
                                                this.sbSQL.Append("'" + gBeaconReference.ToString() + "', ");
                                                this.sbSQL.Append("'" + PttGUID + "', ");
                                                this.sbSQL.Append("'" + sqlText(FixMsg.DateTimeStamp) + "', ");
                                                // A coordinate that does not parse as a number is
                                                // stored as NULL through sqlNumber.
                                                this.sbSQL.Append(sqlNumber(FixMsg.Latitude) + ", ");
                                                this.sbSQL.Append(sqlNumber(FixMsg.Longitude) + ", ");
                                                this.sbSQL.Append("'" + sqlText(FixMsg.LocationClassAccuracy) + "', ");
                                                this.sbSQL.Append("'" + sqlText(FixMsg.LocClassAccuracyDescr) + "', ");
                                                this.sbSQL.Append("'" + sqlText(FixMsg.SatelliteName) + "', ");
                                                this.sbSQL.Append("'" + sqlText(FixMsg.Altitude) + "', ");
                                                this.sbSQL.Append("'" + sqlText(FixMsg.Frequency) + "'");
                                                this.sbSQL.Append(")");

                                                try
                                                {
                                                    dbInt.executeNonQuery(this.sbSQL.ToString());
                                                }
                                                catch (Exception e_exp)
                                                {
                                                    sResultMessage = this.sResultMessage +
                                                        " >> Processing Error(" + e_exp.Message +
                                                        "):  Data line count:" + out_cnt.ToString() +
                                                        "  SQL: " + this.sbSQL.ToString();
                                                }
                                            }
                                            else
                                            {
                                                //update existing record...
                                                this.sbSQL.Remove(0, this.sbSQL.Length);
                                                this.sbSQL.Append("UPDATE tbl_doppler SET ");
                                                this.sbSQL.Append("lat=" + sqlNumber(FixMsg.Latitude) + ", ");
                                                this.sbSQL.Append("lon=" + sqlNumber(FixMsg.Longitude) + ", ");
                                                this.sbSQL.Append("altitudeKM='" + sqlText(FixMsg.Altitude) + "', ");
                                                this.sbSQL.Append("calculatedFrequency='" + sqlText(FixMsg.Frequency) + "' ");
                                                this.sbSQL.Append("WHERE ");
                                                this.sbSQL.Append("beaconID = '" + PttGUID + "' AND ");
                                                this.sbSQL.Append("entryDate = #" + sqlDate(FixMsg.DateTimeStamp) + "# AND ");
                                                this.sbSQL.Append("LocQualityIdx = '" + sqlText(FixMsg.LocationClassAccuracy) + "' AND ");
                                                this.sbSQL.Append("locAccuracy = '" + sqlText(FixMsg.LocClassAccuracyDescr) + "' AND ");
                                                this.sbSQL.Append("satelliteRef = '" + sqlText(FixMsg.SatelliteName) + "' ");

                                                try
                                                {
                                                    dbInt.executeNonQuery(this.sbSQL.ToString());
                                                }
                                                catch (Exception e_exp)
                                                {
                                                    sResultMessage = this.sResultMessage +
                                                        " >> Processing Error(" + e_exp.Message +
                                                        "):  Data line count:" + out_cnt.ToString() +
                                                        "  SQL: " + this.sbSQL.ToString();
                                                }
                                            }
                                        }
                                        else if (FixMsg.FixType == "No Fix")
                                        {
                                            // A No Fix line keeps PttGUID, so the dated lines
                                            // after it are still decoded; only the note is added.
                                            sResultMessage = sResultMessage + "   >> PTT NO FIX record.  No Doppler or GPS record created for this entry.";
                                        }
                                        else
                                        {
                                            //reset fact table ID to an empty string for
                                            // incorrect data or data that belongs to an unknown beacon
                                            PttGUID = "";
                                        }
                                    }
                                    else
                                    {
                                        // No beacon was found or created, so the dated lines after
                                        // this one are dropped.
                                        PttGUID = "";
                                    }
                                }
                                else
                                {
                                    // The platform ID or the program number is missing, so no
                                    // beacon is set for the block.
                                    PttGUID = "";
                                }
                            }

                            // A line whose first word is neither a date nor a number changes
                            // nothing, and the current beacon carries over to the lines after it.
                            // The note for each line is logged right after the line itself and
                            // then cleared for the next line.
                            if (!string.IsNullOrEmpty(sResultMessage))
                                hexLogResultsList.Add(sResultMessage);

                            sResultMessage = "";

                        }
                    }

                    // Runs only after every line is read, in this order. GPS rows are inserted
                    // before altitude rows, so insertAltFixes can find and replace GPS rows for
                    // the same beacon and time. The sensor sources then go 4-byte, 16-byte, then
                    // 31-byte, and each checks tbl_sensorData before it inserts.
                    insertGPSFixes();
                    insertAltFixes();
                    insert4ByteSensorFixes();
                    insert16ByteSensorFixes();
                    insertGPS16ByteSensorFixes();
                }
                // retVal is never changed, so this returns true even when single lines or inserts
                // failed; those failures exist only as notes in the log.
                return retVal;
            }
            catch (Exception ex)
            {
                // Any exception not caught inside, for example from the program number query, ends
                // the whole run: queued records are not inserted, and doit writes no log files.
                hexLogResultsList.Add(" >> Processing Error:  " + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Joins bytes 1 to 4 after the three leading words into one eight-character hex string;
        /// for example, the words 0A, 1B, 2C and 3D give 0A1B2C3D. The reading is dated from the
        /// first two words and kept only when its checksum passes.
        /// </summary>
        private void ProcessSingleSensorMsg(string[] split, string PttGUID, string PttID)
        {
            MessagesCommonLibrary mcl = new MessagesCommonLibrary();
            Guid gMessageID = Guid.NewGuid();


            System.Text.StringBuilder sHex = new System.Text.StringBuilder();
            sHex.Append(split[3]);
            sHex.Append(split[4]);
            sHex.Append(split[5]);
            sHex.Append(split[6]);

            FourByteMessage m = new FourByteMessage(sHex.ToString(), PttGUID, PttID);
            try
            {
                // The date and time are the first two words. If they do not convert, baselineDate
                // is used as the reading's time, so the reading is not dropped.
                m.MessageDTS = Convert.ToDateTime(split[0] + " " + split[1]);
            }
            catch
            {
                m.MessageDTS = mcl.baselineDate;
            }

            // A reading with a bad checksum is dropped without a note.
            if (m.CheckSumValid)
            {
                listSingleSensorMsg.Add(m);
            }

        }


        /// <summary>
        /// Joins sixteen bytes into a 32-character hex string and queues the set once per beacon
        /// block. The string is added to msgCache before its checksum is tested, so a later copy of
        /// a failed set is counted as a repeat and not tested again.
        /// </summary>
        private void ProcessMsg_SetOf4Sensors(string[] split, string PttGUID, string PttID)
        {
            MessagesCommonLibrary mcl = new MessagesCommonLibrary();
            Guid gMessageID = Guid.NewGuid();

            bMsg16 = new SixteenByteMessage();

            System.Text.StringBuilder sHex = new System.Text.StringBuilder();
            sHex.Append(split[3]);
            sHex.Append(split[4]);
            sHex.Append(split[5]);
            sHex.Append(split[6]);
            sHex.Append(split[7]);
            sHex.Append(split[8]);
            sHex.Append(split[9]);
            sHex.Append(split[10]);
            sHex.Append(split[11]);
            sHex.Append(split[12]);
            sHex.Append(split[13]);
            sHex.Append(split[14]);
            sHex.Append(split[15]);
            sHex.Append(split[16]);
            sHex.Append(split[17]);
            sHex.Append(split[18]);

            // List.Contains compares the strings exactly and with case, so '0a' and '0A' are
            // treated as different sets.
            if (!msgCache.Contains(sHex.ToString()))
            {
                msgCache.Add(sHex.ToString());

                bMsg16.SixteenByteHexMsg = sHex.ToString();
                try
                {
                    // A line time that does not convert is replaced with baselineDate, as in
                    // ProcessSingleSensorMsg.
                    bMsg16.MessageDTS = Convert.ToDateTime(split[0] + " " + split[1]);
                }
                catch
                {
                    bMsg16.MessageDTS = mcl.baselineDate;
                }
                bMsg16.PttGUID = PttGUID;
                bMsg16.PttID = PttID;

                if (bMsg16.CheckSumValid)
                {
                    listSensorMsgs.Add(bMsg16);
                }
            }
            else
            {
                dupRecCnt++;
            }
        }

        /// <summary>
        /// Builds a 62-character hex string from the 31 bytes. If the string has not been seen in
        /// this beacon block, the message is assigned that string, and its messageType decides
        /// which queue it joins, if any.
        /// </summary>
        private void ProcessMsg_ThirtyOneByteHex(string[] split, string PttGUID, string PttID)
        {
            Guid gMessageID = Guid.NewGuid();
            bMsg31 = new ThirtyOneByteMessage();
            GPSMessage GPSMsg1 = new GPSMessage();
            GPSMessage GPSMsg2 = new GPSMessage();

            string DTS = split[0] + " " + split[1];
            DateTime compareDate = new DateTime();
            // If the line's date and time do not parse, compareDate stays DateTime.MinValue, and
            // the time check below then rejects every GPS_GPS position that is later than that.
            if (IsDate(DTS))
            {
                compareDate = Convert.ToDateTime(DTS);
            }

            decimal lat;
            decimal lon;

            System.Text.StringBuilder sHex = new System.Text.StringBuilder();
            sHex.Append(split[3]);
            sHex.Append(split[4]);
            sHex.Append(split[5]);
            sHex.Append(split[6]);
            sHex.Append(split[7]);
            sHex.Append(split[8]);
            sHex.Append(split[9]);
            sHex.Append(split[10]);
            sHex.Append(split[11]);
            sHex.Append(split[12]);
            sHex.Append(split[13]);
            sHex.Append(split[14]);
            sHex.Append(split[15]);
            sHex.Append(split[16]);
            sHex.Append(split[17]);
            sHex.Append(split[18]);
            sHex.Append(split[19]);
            sHex.Append(split[20]);
            sHex.Append(split[21]);
            sHex.Append(split[22]);
            sHex.Append(split[23]);
            sHex.Append(split[24]);
            sHex.Append(split[25]);
            sHex.Append(split[26]);
            sHex.Append(split[27]);
            sHex.Append(split[28]);
            sHex.Append(split[29]);
            sHex.Append(split[30]);
            sHex.Append(split[31]);
            sHex.Append(split[32]);
            sHex.Append(split[33]);

            if (!msgCache.Contains(sHex.ToString()))
            {
                msgCache.Add(sHex.ToString());

                bMsg31.PttGUID = PttGUID;
                bMsg31.PttID = PttID;
                bMsg31.ThirtyOneByteHexMsg = sHex.ToString();

                // messageType is compared exactly, so any other string falls through to the error
                // branch.
                if (bMsg31.messageType == "GPS_GPS")
                {
                    try
                    {
                        // A position is kept only if its checksum passes, its measurement time is
                        // not later than the line's own time, and both coordinates parse with the
                        // invariant culture within -90 to 90 and -180 to 180. For example, a
                        // latitude of 95.2 is dropped without a note, as is any exception here.
                        if (bMsg31.GPS_1.CheckSumValid
                            && DateTime.Compare(compareDate, Convert.ToDateTime(bMsg31.GPS_1.TOM_DateTime)) >= 0)
                        {
                            if (decimal.TryParse(bMsg31.GPS_1.Latitude, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out lat) &&
                                decimal.TryParse(bMsg31.GPS_1.Longitude, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out lon))
                            {
                                if (lat >= -90 && lat <= 90 &&
                                    lon >= -180 && lon <= 180)
                                {
                                    // The position is tagged with the beacon GUID and ID, so
                                    // insertGPSFixes can sort and match it by beacon.
                                    GPSMsg1 = bMsg31.GPS_1;
                                    GPSMsg1.PttGUID = PttGUID;
                                    GPSMsg1.PttID = PttID;
                                    listGPSFixes.Add(GPSMsg1);
                                }
                            }
                        }
                    }
                    catch
                    {

                    }

                    // The second position is checked on its own, so a failure in the first does
                    // not stop it from being kept.
                    try
                    {
                        if (bMsg31.GPS_2.CheckSumValid
                            && DateTime.Compare(compareDate, Convert.ToDateTime(bMsg31.GPS_2.TOM_DateTime)) >= 0)
                        {
                            if (decimal.TryParse(bMsg31.GPS_2.Latitude, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out lat) &&
                                decimal.TryParse(bMsg31.GPS_2.Longitude, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out lon))
                            {
                                if (lat >= -90 && lat <= 90 &&
                                    lon >= -180 && lon <= 180)
                                {
                                    GPSMsg2 = bMsg31.GPS_2;
                                    GPSMsg2.PttGUID = PttGUID;
                                    GPSMsg2.PttID = PttID;
                                    listGPSFixes.Add(GPSMsg2);
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                else if (bMsg31.messageType == "GPS_Altitude" && bMsg31.GPSCheckSumValid)
                {
                    // Altitude messages get the same coordinate range check on their _prime
                    // coordinates, but no time check against the line.
                    if (decimal.TryParse(bMsg31.GPSLatitude_prime, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out lat) &&
                                decimal.TryParse(bMsg31.GPSLongitude_prime, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out lon))
                    {
                        if (lat >= -90 && lat <= 90 &&
                            lon >= -180 && lon <= 180)
                        {
                            listAltitudeMsgs.Add(bMsg31);
                        }
                    }
                }
                else if (bMsg31.messageType == "GPS_Sensor" && bMsg31.GPSCheckSumValid)
                {
                    // When only the sensor checksum fails, the message is dropped without a note.
                    if (bMsg31.SensorCheckSumValid)
                        listGPSSensorMsgs.Add(bMsg31);
                }
                else
                {
                    // not every message results in data
                    sResultMessage = " >> Processing Error [prev. line]:  ";
                    // This branch also takes a GPS_Altitude or GPS_Sensor message whose GPS
                    // checksum failed, as well as any other type, and the note names each checksum
                    // that failed.
                    if (!bMsg31.AltitudeCheckSumValid)
                        sResultMessage = sResultMessage + "Altitude CheckSum Error ";
                    if (!bMsg31.SensorCheckSumValid)
                        sResultMessage = sResultMessage + "16 byte Sensor CheckSum Error ";
                    if (!bMsg31.GPSCheckSumValid)
                        sResultMessage = sResultMessage + "GPS CheckSum Error ";
                    sResultMessage = sResultMessage + "-or- potential invalid 31 Byte Message Type ";

                    hexLogResultsList.Add(sResultMessage);
                    // Logged here once, so it is not logged again after the line.
                    sResultMessage = "";
                }

            }
            else
            {
                // A repeat is only counted; it is not queued again.
                bMsg31.ThirtyOneByteHexMsg = sHex.ToString();
                dupRecCnt++;
            }
        }

        /// <summary>
        /// Sorting by beacon and then by time places repeats next to each other, so comparing each
        /// record with the last one handled drops repeats within the batch. An error on one record
        /// is logged and the remaining records still go through.
        /// </summary>
        private void insertGPSFixes()
        {
            MessagesCommonLibrary mcl = new MessagesCommonLibrary();

            var sortedGPSRecords = from g in listGPSFixes
                                   orderby g.PttGUID ascending, g.TOM_DateTime ascending
                                   select g;
            // compareMsg holds the last record handled, so a repeat of it in the batch is skipped
            // before the database check in gpsExists.
            GPSMessage compareMsg = new GPSMessage();
            foreach (GPSMessage GPSMsg in sortedGPSRecords)
            {
                try
                {
                    if (compareMsg.PttGUID == GPSMsg.PttGUID
                        && compareMsg.TOM_DateTime == GPSMsg.TOM_DateTime)
                    {

                    }
                    else
                    {
                        // gpsExists returns false when its query fails, so the insert is still
                        // tried in that case.
                        if (!gpsExists(GPSMsg.PttGUID, GPSMsg.TOM_DateTime))
                        {
                            recordGPSFix(GPSMsg);
                        }
                        // Every record that gets this far updates compareMsg, whether or not it
                        // was inserted.
                        compareMsg = GPSMsg;
                    }
                }
                catch (Exception e)
                {
                    hexLogResultsList.Add("   >> Processing Error [insertGPS_Fixes]:  " + e.Message);
                }
            }

            sortedGPSRecords = null;
        }

        /// <summary>
        /// Sorting with AltitudeCheckSumValid descending places a record with a valid altitude
        /// first among those for the same beacon and time, and the skip below keeps only that first
        /// record.
        /// </summary>
        private void insertAltFixes()
        {
            MessagesCommonLibrary mcl = new MessagesCommonLibrary();
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;
            DateTime compareDate = mcl.baselineDate;
            string lastPttGUID = "";

            var sortedAltRecords = from a in listAltitudeMsgs
                                   orderby a.PttGUID ascending, a.GPSTimeOfMeasure_prime ascending, a.AltitudeCheckSumValid descending
                                   select a;

            foreach (ThirtyOneByteMessage m31 in sortedAltRecords)
            {
                // The beacon GUIDs are compared without case. A record is skipped only when both
                // its time and its beacon equal those of the last record handled.
                if (DateTime.Compare(compareDate, m31.GPSTimeOfMeasure_prime) == 0
                    && String.Compare(lastPttGUID, m31.PttGUID, true) == 0)
                {

                }
                else
                {
                    // An altitude record is inserted when no row for the same beacon, time and
                    // altitude exists. Before that, every tbl_gpsFix row for that beacon and
                    // second is deleted, whether it came from a plain GPS position or from an
                    // earlier altitude record, so this record replaces them.
                    if (!altExists(m31.PttGUID, m31.GPSTimeOfMeasure_prime, m31.AltitudeInMM))
                    {
                        if (gpsExists(m31.PttGUID, m31.GPSTimeOfMeasure_prime)) deleteGPSFixes(m31.PttGUID, m31.GPSTimeOfMeasure_prime);
                        recordAltFix(m31);
                    }
                    // Only handled records update the comparison values, so a run of records with
                    // the same key collapses to its first record.
                    compareDate = m31.GPSTimeOfMeasure_prime;
                    lastPttGUID = m31.PttGUID;
                }
            }

            sortedAltRecords = null;
        }

        /// <summary>
        /// Unlike the other two sensor steps, this one treats records for the same beacon and time
        /// as distinct when their hex differs. The database check below, however, looks at beacon
        /// and time only.
        /// </summary>
        private void insert4ByteSensorFixes()
        {
            // list sensor output

            MessagesCommonLibrary mcl = new MessagesCommonLibrary();
            DateTime compareDate = mcl.baselineDate;
            string lastPttGUID = "";
            Guid sfEntryID;
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            var sortedSSMsgs = from ss in listSingleSensorMsg
                               orderby ss.PttGUID ascending, ss.MessageDTS ascending
                               select ss;

            string lastHexMsg = "";  //to compare to see if different records should be treated differently
            foreach (FourByteMessage m4 in sortedSSMsgs)
            {
                // A record is skipped only when its time, beacon and hex all equal those of the
                // last record handled; the beacon and hex comparisons ignore case.
                if (DateTime.Compare(compareDate, m4.MessageDTS) == 0
                    && String.Compare(lastPttGUID, m4.PttGUID, true) == 0
                    && String.Compare(m4.FourByteHexMsg, lastHexMsg, true) == 0)
                {

                }
                else
                {
                    // A reading that already has a tbl_sensorData row for the same beacon and
                    // second is not written again.
                    if (!sensorMsgExists(m4.PttGUID, m4.MessageDTS))
                    {
                        sfEntryID = Guid.NewGuid();

                        this.sbSQL.Remove(0, this.sbSQL.Length);

                        this.sbSQL.Remove(0, this.sbSQL.Length);
                        this.sbSQL.Append("INSERT INTO tbl_sensorData ");
                        this.sbSQL.Append("(sensorDataEntryID, beaconID, entryDate, modeValue, modeDescription, ");
                        this.sbSQL.Append("TXCount, voltage, temperature, activity, systemWeek, systemHour) ");
                        this.sbSQL.Append("VALUES ");
                        this.sbSQL.Append("(");
                        this.sbSQL.Append("'" + sfEntryID + "', ");
                        this.sbSQL.Append("'" + m4.PttGUID + "', ");
                        this.sbSQL.Append("'" + m4.MessageDTS.ToString() + "', ");
                        this.sbSQL.Append("'" + sqlText(m4.Mode) + "', ");
                        this.sbSQL.Append("'" + sqlText(m4.ModeDescription) + "', ");
                        // TX count, temperature, activity, week and hour are written as quoted
                        // text, and voltage as a number or NULL. The 16-byte step instead writes
                        // all six of these through sqlNumber.
                        this.sbSQL.Append("'" + sqlText(m4.TX_Count.Length > 0 ? m4.TX_Count : "") + "', ");
                        this.sbSQL.Append(" " + (m4.Battery_voltage.Length > 0 ? sqlNumber(m4.Battery_voltage) : "NULL") + ", ");
                        this.sbSQL.Append("'" + sqlText(m4.TemperatureCelcius.Length > 0 ? m4.TemperatureCelcius : "") + "', ");
                        this.sbSQL.Append("'" + sqlText(m4.ActivityCount.Length > 0 ? m4.ActivityCount : "") + "', ");
                        this.sbSQL.Append("'" + sqlText(m4.SysWeek.Length > 0 ? m4.SysWeek : "") + "', ");
                        this.sbSQL.Append("'" + sqlText(m4.SysHour.Length > 0 ? m4.SysHour : "") + "')");

                        try
                        {
                            dbInt.executeNonQuery(this.sbSQL.ToString());
                            // A successful sensor insert marks that data was stored for the
                            // program.
                            bProgNumRecFound = true;
                        }
                        catch (Exception e)
                        {
                            // An error replaces any earlier note rather than being added to it.
                            // The line loop has already ended, so the note is not logged here, and
                            // doit keeps it as the result.
                            sResultMessage = " >> insert4ByteSensorFixes Processing Error: (" + e.Message + ")  SQL: " + this.sbSQL.ToString();
                        }
                    }
                    compareDate = m4.MessageDTS;
                    lastPttGUID = m4.PttGUID;
                    lastHexMsg = m4.FourByteHexMsg;
                }
            }
        }

        /// <summary>
        /// Records whose TX count is not a positive integer are dropped; for example, '0', a blank
        /// value or '3.5' is not stored.
        /// </summary>
        private void insert16ByteSensorFixes()
        {
            // list sensor output

            MessagesCommonLibrary mcl = new MessagesCommonLibrary();
            DateTime compareDate = mcl.baselineDate;
            string lastPttGUID = "";
            Guid sfEntryID;
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            // Sorting by time first still places records with the same time and beacon next to
            // each other, so the skip below keeps only the first of them.
            var sortedSMsgs = from s in listSensorMsgs
                              orderby s.MessageDTS ascending, s.PttGUID ascending
                              select s;

            foreach (SixteenByteMessage m16 in sortedSMsgs)
            {
                if (DateTime.Compare(compareDate, m16.MessageDTS) == 0
                    && String.Compare(lastPttGUID, m16.PttGUID, true) == 0)
                {

                }
                else
                {
                    if (!sensorMsgExists(m16.PttGUID, m16.MessageDTS))
                    {
                        this.sbSQL.Remove(0, this.sbSQL.Length);
                        sfEntryID = Guid.NewGuid();
                        // isDecimal uses int.TryParse, so a non-integer TX count skips the insert
                        // without a note.
                        if (isDecimal(m16.TX_Count))
                        {
                            if (Convert.ToDecimal(m16.TX_Count) > 0)
                            {
                                this.sbSQL.Remove(0, this.sbSQL.Length);
                                this.sbSQL.Append("INSERT INTO tbl_sensorData ");
                                this.sbSQL.Append("(sensorDataEntryID, beaconID, entryDate, modeValue, modeDescription, ");
                                this.sbSQL.Append("TXCount, voltage, temperature, activity, systemWeek, systemHour) ");
                                this.sbSQL.Append("VALUES ");
                                this.sbSQL.Append("(");
                                this.sbSQL.Append("'" + sfEntryID + "', ");
                                this.sbSQL.Append("'" + m16.PttGUID + "', ");
                                this.sbSQL.Append("'" + m16.MessageDTS.ToString() + "', ");
                                this.sbSQL.Append("'" + sqlText(m16.Mode) + "', ");
                                this.sbSQL.Append("'" + sqlText(m16.ModeDescription) + "', ");
                                this.sbSQL.Append(sqlNumber(m16.TX_Count) + ", ");
                                this.sbSQL.Append(sqlNumber(m16.Battery_voltage) + ", ");
                                this.sbSQL.Append(sqlNumber(m16.TemperatureCelcius) + ", ");
                                this.sbSQL.Append(sqlNumber(m16.ActivityCount) + ", ");
                                this.sbSQL.Append(sqlNumber(m16.SysWeek) + ", ");
                                this.sbSQL.Append(sqlNumber(m16.SysHour));
                                this.sbSQL.Append(")");

                                try
                                {
                                    dbInt.executeNonQuery(this.sbSQL.ToString());
                                    bProgNumRecFound = true;
                                }
                                catch (Exception e)
                                {
                                    // Insert errors are added to the note rather than replacing
                                    // it, unlike in the 4-byte step.
                                    this.sResultMessage = this.sResultMessage + " >> insert16ByteSensorFixes Processing Error [prev. line]: (" +
                                        e.Message + ")  SQL: " + this.sbSQL.ToString();
                                }
                            }
                        }
                    }
                    compareDate = m16.MessageDTS;
                    lastPttGUID = m16.PttGUID;
                }
            }

            sortedSMsgs = null;
        }

        /// <summary>
        /// Stores the sensor part of GPS_Sensor messages in tbl_sensorData, dated by the GPS time
        /// of measure, with the same positive TX count rule as insert16ByteSensorFixes.
        /// </summary>
        private void insertGPS16ByteSensorFixes()
        {
            // list sensor output

            MessagesCommonLibrary mcl = new MessagesCommonLibrary();
            DateTime compareDate = mcl.baselineDate;
            string lastPttGUID = "";
            Guid sfEntryID;
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            // doing sort based on time only.  The 16 byte structure does not know about ID, so the 31 byte 
            // sensor data should not be replacing this.  But in the interest of speed ... time alone will 
            // be used.
            var sortedGSMsgs = from s in listGPSSensorMsgs
                               orderby s.GPSTimeOfMeasure_prime ascending, s.PttGUID ascending
                               select s;

            foreach (ThirtyOneByteMessage m31 in sortedGSMsgs)
            {
                if (DateTime.Compare(compareDate, m31.GPSTimeOfMeasure_prime) == 0
                    && String.Compare(lastPttGUID, m31.PttGUID, true) == 0)
                {

                }
                else
                {
                    // The same database check as the other sensor steps, so a row already stored
                    // for this beacon and second from any sensor source blocks this insert.
                    if (!sensorMsgExists(m31.PttGUID, m31.GPSTimeOfMeasure_prime))
                    {
                        sfEntryID = Guid.NewGuid();
                        this.sbSQL.Remove(0, this.sbSQL.Length);
                        if (isDecimal(m31.SensorTXCount))
                        {
                            if (Convert.ToDecimal(m31.SensorTXCount) > 0)
                            {
                                this.sbSQL.Append("INSERT INTO tbl_sensorData ");
                                this.sbSQL.Append("(sensorDataEntryID, beaconID, entryDate, modeValue, modeDescription, ");
                                this.sbSQL.Append("TXCount, voltage, temperature, activity, systemWeek, systemHour) ");
                                this.sbSQL.Append("VALUES ");
                                this.sbSQL.Append("(");
                                this.sbSQL.Append("'" + sfEntryID + "', ");
                                this.sbSQL.Append("'" + m31.PttGUID + "', ");
                                // The entry date comes from the GPS time of measure, not from the
                                // time on the received line.
                                this.sbSQL.Append("'" + m31.GPSTimeOfMeasure_prime.ToString() + "', ");
                                this.sbSQL.Append("'" + sqlText(m31.SensorModeValue) + "', ");
                                this.sbSQL.Append("'" + sqlText(m31.SensorModeDescription) + "', ");
                                this.sbSQL.Append(sqlNumber(m31.SensorTXCount) + ", ");
                                this.sbSQL.Append(sqlNumber(m31.SensorBatteryVoltage) + ", ");
                                this.sbSQL.Append(sqlNumber(m31.SensorTemperatureCelcius) + ", ");
                                this.sbSQL.Append(sqlNumber(m31.SensorActivityCount) + ", ");
                                this.sbSQL.Append(sqlNumber(m31.SensorSystemWeek) + ", ");
                                this.sbSQL.Append(sqlNumber(m31.SensorSystemHour));
                                this.sbSQL.Append(")");

                                try
                                {
                                    dbInt.executeNonQuery(this.sbSQL.ToString());
                                    bProgNumRecFound = true;
                                }
                                catch (Exception e)
                                {
                                    this.sResultMessage = this.sResultMessage + " >> Processing Error [prev. line]: (" +
                                        e.Message + ")  SQL: " + this.sbSQL.ToString();
                                }
                            }
                        }
                    }
                    compareDate = m31.GPSTimeOfMeasure_prime;
                    lastPttGUID = m31.PttGUID;
                }
            }

            sortedGSMsgs = null;
        }

        /// <summary>
        /// Writes one plain GPS row with a new GUID as its key. Numeric columns go through
        /// sqlNumber, so a value that does not parse becomes NULL instead of failing the statement,
        /// and both altitude columns are written as NULL.
        /// </summary>
        private void recordGPSFix(GPSMessage g)
        {
            Guid gMessageID = Guid.NewGuid();
            this.sbSQL.Remove(0, this.sbSQL.Length);
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            this.sbSQL.Append("INSERT INTO tbl_gpsFix ");
            this.sbSQL.Append("(gpsFixEntryID, beaconID, entryDate, lat, lon, accuracy, satelliteCount, ");
            this.sbSQL.Append("GPSState, course, speed, aquisitionTime, altitude, altitudeErrorEst) ");
            this.sbSQL.Append("VALUES ");
            this.sbSQL.Append("(");
            this.sbSQL.Append("'" + gMessageID + "', ");
            this.sbSQL.Append("'" + g.PttGUID + "', ");
            // The entry date uses the DateTime's default string form for the current culture,
            // while the existence checks use a fixed en-US format.
            this.sbSQL.Append("'" + g.TOM_DateTime.ToString() + "', ");
            this.sbSQL.Append(sqlNumber(g.Latitude) + ", ");
            this.sbSQL.Append(sqlNumber(g.Longitude) + ", ");
            this.sbSQL.Append("'" + sqlText(g.FOM_Description) + "', ");
            this.sbSQL.Append("'" + sqlText(g.SatelliteCount_Description) + "', ");
            this.sbSQL.Append("'" + sqlText(g.GPSState_Description) + "', ");
            this.sbSQL.Append(sqlNumber(g.CourseOverGround) + ", ");
            this.sbSQL.Append(sqlNumber(g.SpeedOverGround_inKnots) + ", ");
            this.sbSQL.Append(sqlNumber(g.AcquisitionTime) + ", ");
            this.sbSQL.Append("NULL, NULL");
            this.sbSQL.Append(")");

            try
            {
                dbInt.executeNonQuery(this.sbSQL.ToString());
                // A successful insert marks that data was stored. A failure adds the statement to
                // the log and leaves the flag as it was.
                bProgNumRecFound = true;
            }
            catch (Exception e)
            {
                hexLogResultsList.Add(" >> Processing Error: (" + e.Message + ")  SQL: " + this.sbSQL.ToString());
            }
        }

        /// <summary>
        /// Uses the same columns as recordGPSFix, filled from the _prime properties of a 31-byte
        /// message. Altitude and its error estimate are written only when the altitude checksum
        /// passes; otherwise both are NULL.
        /// </summary>
        private void recordAltFix(ThirtyOneByteMessage m31)
        {
            Guid gMessageID = Guid.NewGuid();
            this.sbSQL.Remove(0, this.sbSQL.Length);
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            this.sbSQL.Append("INSERT INTO tbl_gpsFix ");
            this.sbSQL.Append("(gpsFixEntryID, beaconID, entryDate, lat, lon, accuracy, satelliteCount, ");
            this.sbSQL.Append("GPSState, course, speed, aquisitionTime, altitude, altitudeErrorEst) ");
            this.sbSQL.Append("VALUES ");
            this.sbSQL.Append("(");
            this.sbSQL.Append("'" + gMessageID + "', ");
            this.sbSQL.Append("'" + m31.PttGUID + "', ");
            this.sbSQL.Append("'" + m31.GPSTimeOfMeasure_prime.ToString() + "', ");
            this.sbSQL.Append(sqlNumber(m31.GPSLatitude_prime) + ", ");
            this.sbSQL.Append(sqlNumber(m31.GPSLongitude_prime) + ", ");
            this.sbSQL.Append("'" + sqlText(m31.GPSFigureOfMeritDescription_prime) + "', ");
            this.sbSQL.Append("'" + sqlText(m31.GPSSatelliteCountDescription_prime) + "', ");
            this.sbSQL.Append("'" + sqlText(m31.GPSStateDescription_prime) + "', ");
            this.sbSQL.Append(sqlNumber(m31.GPSCourseOverGround_prime) + ", ");
            this.sbSQL.Append(sqlNumber(m31.GPSSpeedOverGround_prime) + ", ");
            this.sbSQL.Append(sqlNumber(m31.GPSAcquisitionTimeInSeconds_prime) + ", ");
            if (m31.AltitudeCheckSumValid)
            {
                this.sbSQL.Append(sqlNumber(m31.AltitudeInMM) + ", ");
                this.sbSQL.Append(sqlNumber(m31.AltitudeErrorEstimateInMM));
            }
            else
            {
                this.sbSQL.Append("NULL, NULL");
            }
            this.sbSQL.Append(")");

            try
            {
                dbInt.executeNonQuery(this.sbSQL.ToString());
                bProgNumRecFound = true;
            }
            catch (Exception e)
            {
                hexLogResultsList.Add(" >> Processing Error: (" + e.Message + ")  SQL: " + this.sbSQL.ToString());
            }
        }

        /// <summary>
        /// Counts tbl_gpsFix rows for the beacon at the given time, written as an en-US #MM/dd/yyyy
        /// HH:mm:ss# literal. Fractions of a second are dropped, so the match is to the whole
        /// second, and an afternoon hour such as 3 PM is written as 15. On a query error it logs a
        /// note and returns false, which callers treat as not yet stored.
        /// </summary>
        private bool gpsExists(string PTTGUID, DateTime DTS)
        {
            string sqlString = "";
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            sqlString = "SELECT COUNT(*) AS recCnt FROM tbl_gpsFix WHERE ";
            sqlString = sqlString + "entryDate = #" + DTS.ToString("MM/dd/yyyy HH:mm:ss", dti) + "# AND ";
            sqlString = sqlString + "beaconID = '" + PTTGUID + "' ";

            bool found = false;

            try
            {
                DataTable dt = dbInt.buildDataTable(sqlString);
                if (dt.Rows.Count > 0)
                {
                    int recCnt = Convert.ToInt32(dt.Rows[0]["recCnt"]);
                    if (recCnt > 0)
                        found = true;
                }
                dt.Dispose();
                return found;
            }
            catch (Exception e)
            {
                hexLogResultsList.Add(" >> gpsExists Processing Error: (" + e.Message + ")  SQL: " + sqlString);
                return false;
            }
        }

        /// <summary>
        /// Adds a condition that the altitude equals the millimetre value after sqlNumber, so a
        /// stored row for the same beacon and second with a different altitude does not count.
        /// </summary>
        private bool altExists(string PTTGUID, DateTime DTS, string alt_mm)
        {
            string sqlString = "";
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            sqlString = "SELECT COUNT(*) AS recCnt FROM tbl_gpsFix WHERE ";
            sqlString = sqlString + "entryDate = #" + DTS.ToString("MM/dd/yyyy HH:mm:ss", dti) + "# AND ";
            sqlString = sqlString + "beaconID = '" + PTTGUID + "' AND ";
            sqlString = sqlString + "altitude = " + sqlNumber(alt_mm);

            bool found = false;

            try
            {
                DataTable dt = dbInt.buildDataTable(sqlString);
                if (dt.Rows.Count > 0)
                {
                    int recCnt = Convert.ToInt32(dt.Rows[0]["recCnt"]);
                    if (recCnt > 0)
                        found = true;
                }
                dt.Dispose();
                return found;
            }
            catch (Exception e)
            {
                hexLogResultsList.Add(" >> altExists Processing Error: (" + e.Message + ")  SQL: " + sqlString);
                return false;
            }
        }
        /// <summary>
        /// Uses the same beacon and whole-second match as gpsExists, but against tbl_sensorData.
        /// All three sensor steps call it, so a stored row from any source blocks another row for
        /// that beacon and second.
        /// </summary>
        private bool sensorMsgExists(string PTTGUID, DateTime DTS)
        {
            string sqlString = string.Empty;
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            sqlString = "SELECT COUNT(*) AS recCnt FROM tbl_sensorData WHERE ";
            sqlString = sqlString + "entryDate = #" + DTS.ToString("MM/dd/yyyy HH:mm:ss", dti) + "# AND ";
            sqlString = sqlString + "beaconID = '" + PTTGUID + "' ";

            bool found = false;

            try
            {
                DataTable dt = dbInt.buildDataTable(sqlString);
                if (dt.Rows.Count > 0)
                {
                    int recCnt = Convert.ToInt32(dt.Rows[0]["recCnt"]);
                    if (recCnt > 0)
                        found = true;
                }
                dt.Dispose();
                return found;
            }
            catch (Exception e)
            {
                hexLogResultsList.Add(" >> sensorMsgExists Processing Error: (" + e.Message + ")  SQL: " + sqlString);
                return false;
            }
        }

        /// <summary>
        /// Removes every tbl_gpsFix row for the beacon at that second, whatever its altitude.
        /// Errors are logged and not raised, so recordAltFix still runs after a failed delete.
        /// </summary>
        private void deleteGPSFixes(string delPTTGUID, DateTime delDTS)
        {
            string sqlString = string.Empty;
            var dti = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;

            try
            {
                sqlString = "DELETE FROM tbl_gpsFix WHERE ";
                sqlString = sqlString + "entryDate = #" + delDTS.ToString("MM/dd/yyyy HH:mm:ss", dti) + "# AND ";
                sqlString = sqlString + "beaconID = '" + delPTTGUID + "' ";
                dbInt.executeNonQuery(sqlString);
            }
            catch (Exception e)
            {
                hexLogResultsList.Add(" >> deleteGPSFixes Processing Error: (" + e.Message + ")  SQL: " + sqlString);
            }
        }

    }
}
