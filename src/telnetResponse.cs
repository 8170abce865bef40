using System;
using System.Collections;
using System.Globalization;

namespace elteMex
{
    /// <summary>
    /// Drives the login and data request exchange with the Argos server. Every received block goes
    /// through translateServerMsg, which leaves the reply for that block in ResponseCommand.
    /// IsProcessingComplete turns true when nothing more will be requested.
    /// </summary>
    class telnetResponse
    {
        /// <summary>
        /// Received bytes become chars with the same code, so these compare directly with message
        /// characters.
        /// </summary>
        char IAC = Convert.ToChar(255);   // Identify as Command
        char DO = Convert.ToChar(253);    // The server requests that we participate
        char DONT = Convert.ToChar(254);  // The server requests that we not participate
        char WILL = Convert.ToChar(251);  // The server started to participate
        char WONT = Convert.ToChar(252);  // The server claims that it support this, but is not doing it
        char SB = Convert.ToChar(250);   // Start Sub Option negotiation
        char SE = Convert.ToChar(240);  // End Sub Option negotiation

        // Telnet suboption constants
        private const char IS = '0';   //  "is" - option is...
        private const char SEND = '1';  // "send" - option is...
        private const char INFO = '2';  // "info" - ENVIRON
        private const char VAR = '0';    // VAR
        private const char VALUE = '1'; // VALUE
        private const char ESC = '2';   // ESC
        private const char USERVAR = '3'; // USERVAR

        string serverMessageIn;  // the entire communications from the server
        byte[] byteArrayServerMsg;  // translated bytes that were examined for embedded telnet commands and telnet commands already executed
        int byteCount;

        const string _loginPrompt = "Username:";
        const string _altLoginPrompt = "Login:";

        const string _passwordPrompt = "Password:";

        const string _loginFailure = "failure";  // returned when the authorization fails

        const string _noData = "no data";  // if data is requested when none is available, the " NO DATA " will be returned

        const string _argosPromptPrefix = "ARGOS READY";
        const string _argosPrompt = "/";

        const string _dataMarker = "%%%";

        string responseCommand;  // the response being built

        private ArrayList arrayListOptions = new ArrayList();

        string userName;
        string passWord;
        string _PRVCommand ="";
        string dateComboBoxOption;  // days requested from server
        string dateLastConnection;
        string programNumber;

        bool isProcessingData; // safe guard for commands from the ARGOS Server
        bool isProcessingComplete;  // we have issued the delayed logoff / bye command
        bool isFirstArgosPrompt;

        /// <summary>
        /// The PRV request is built once here from the date option and program number and stays
        /// fixed for this instance.
        /// </summary>
        public telnetResponse(string _userName, string _passWord, string sComboBoxValue, string lblConnLastAccess, string tbProgramNum)
        {
            userName = _userName;
            passWord = _passWord;
            dateComboBoxOption = sComboBoxValue;
            dateLastConnection = lblConnLastAccess;
            programNumber = tbProgramNum;
            isProcessingData = false;
            isProcessingComplete = false;
            isFirstArgosPrompt = false;
            serverMessageIn = "";
            _PRVCommand = "";
            buildPRV();
        }

        public string ServerMessage
        {
            get
            {
                return serverMessageIn;
            }
        }

        public ArrayList ArrayListOptions
        {
            get
            {
                return arrayListOptions;
            }
        }

        public string ResponseCommand
        {
            get { return responseCommand; }
        }

        public bool IsProcessingData
        {
            get
            {
                return isProcessingData;
            }
        }

        public bool IsProcessingComplete
        {
            get
            {
                return isProcessingComplete;
            }
        }

        public bool IsFirstArgosPrompt
        {
            get
            {
                return isFirstArgosPrompt;
            }
        }

        public void translateServerMsg( byte[] baServerMsg, int byteCnt)
        {
            // Each call replaces the previous reply, so ResponseCommand must be read before the
            // next block is passed in.
            responseCommand = "";  // start over when we receive data
            byteArrayServerMsg = baServerMsg;
            // Only the first byteCnt bytes of the buffer are read.
            byteCount = byteCnt;

            if (_PRVCommand.Length > 0)
                pTranslateServerMessage();
            else
                serverMessageIn = "";


        }

        private bool buildPRV()
        {
            bool hasError = false;
            MessagesCommonLibrary cm = new MessagesCommonLibrary();

            int iStartDay = 0;  // requested start date for Argos Commands reception
            int iStartHour = 0;
            int iTempDaysSkip = 0;
            string programNum = "";
            DateTime startDate;
            DateTime baseLine = new DateTime(1970, 1, 1);
            DateTime currDateTime = DateTime.UtcNow;
            TimeSpan ts = currDateTime.Subtract(baseLine);
            int currDays = Convert.ToInt32(ts.TotalDays);
            int currDay = currDateTime.DayOfYear;
            CultureInfo provider;
            string datein;
            string err;

            try
            {
                // Each fixed option counts today. For example, "last 10 days" on day 50 gives
                // start day 41, covering days 41 to 50. Early in the year the result can be zero
                // or negative and is wrapped below.
                switch (dateComboBoxOption)
                {
                    case "last 10 days":
                        iStartDay = currDay - 9;
                        break;
                    case "last 5 days":
                        iStartDay = currDay - 4;
                        break;
                    case "last 3 days":
                        iStartDay = currDay - 2;
                        break;
                    default:  // last connection
                        provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
                        // Dots are turned into slashes and the date is read with en-US rules, so
                        // month comes before day. A value that is not a date falls back to nine
                        // days ago.
                        if (cm.IsDate(dateLastConnection))
                        {
                            datein = dateLastConnection.Replace(".", "/");
                            startDate = Convert.ToDateTime(datein, provider);
                        }
                        else
                        {
                            startDate = DateTime.UtcNow.AddDays(-9);
                        }
                        int daysInYear = (System.DateTime.IsLeapYear(startDate.Year) ? 366 : 365);

                        iStartDay = startDate.DayOfYear;
                        iStartHour = startDate.Hour;
                        // go back one day, and ask for that one day, to cover the short period from the end of the previous day
                        // and the ARGOS reporting day switch over time of 8 am GMT. 
                        // that is why we translate the UTC time, to ARGOS time.  ie Arogos data is sent in 24 blocks beginning at 8am GMT
                        if (iStartHour < 8)
                        {
                            // Example: 05:00 on day 100 becomes day 99, hour 21, while 14:00 on
                            // day 100 stays day 100, hour 6. Before 08:00 on day 1, the request
                            // moves to the last day of the previous year.
                            iStartDay--;
                            if (iStartDay == 0)  // accounted for the December time change
                            {
                                iStartDay = (DateTime.IsLeapYear(startDate.Year - 1) ? 366 : 365);
                            }
                            iStartHour = 24 - (8 - iStartHour);
                        }
                        else
                            iStartHour = iStartHour - 8;

                        // In this branch the start is clamped to at most nine days before today.
                        // Example: today is day 120 and start day 100 becomes 111. A start day
                        // above today means the last connection was in an earlier year.
                        if (currDay > 9)
                        {
                            // here we have a normal request dependant on the user's last 'login'
                            // and our standard 9 day request filter.  The 'last connection dates'
                            // above this block work now, incorporating the ARGOS 8 am change and the
                            // standard 9 day request limit
                            if (iStartDay > currDay)
                                iStartDay = currDay - 9; // hosted year change

                            if (currDay - iStartDay > 9)
                                iStartDay = currDay - 9;  // 9 day start date not exceeded
                        }
                        else  // found this solution
                        {
                            //   here we have a hosted year change
                            //   so we calculate the requested start date differently
                            //   depending on the server.  remember dates are in GMT
                            if (iStartDay > 0 && iStartDay <= currDay)
                            {
                                // A start inside the current year is kept as is, and break leaves
                                // the switch.
                                break;
                            }
                            else
                            {
                                // Otherwise the span across the year end is daysInYear - start +
                                // today. Example: today 5 and start 360 in a 365-day year give 10
                                // days, so start becomes -4, wrapped to 361 below.
                                if ((daysInYear - iStartDay + currDay) > 9)
                                {
                                    iStartDay = currDay - 9;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                err = e.ToString();  // no need to do anything with this, fall back to the standard 9 day request
                // Hour 0 means no hour is added to the command.
                iStartDay = currDay - 9;
                iStartHour = 0;
            }

            // a start day that fell into the previous year is wrapped around
            iTempDaysSkip = iStartDay;
            // The wrap adds the previous year's length, so -4 becomes 361, or 362 after a leap
            // year.
            if (iTempDaysSkip < 1)
            {
                iTempDaysSkip = ((DateTime.IsLeapYear(currDateTime.Year - 1) ? 366 : 365) + iTempDaysSkip);
            }

            // A program number that is not a non-negative integer is sent as an empty field.
            if (isDecimal(programNumber))
            {
                programNum = programNumber;
            }
            else
                programNum = "";

            // Example: program 1234, day 41, hour 6 gives "PRV,1234,DS,41/6,". With hour 0 it is
            // "PRV,1234,DS,41,".
            _PRVCommand = "PRV," + programNum + ",DS," + iTempDaysSkip;
            if (iStartHour > 0)
                _PRVCommand += "/" + iStartHour;
            _PRVCommand += ",";

            return hasError;
        }

        /// <summary>
        /// this method examines the messages from the Argos Server.  It is based on the Telnet Interaction even though the server
        /// doesn't request authorization the same way.  
        /// </summary>
        private void pTranslateServerMessage()
        {
            int _iAC, _iSb;
            char _t;
            bool _isFinished = false;
            string tempOption = "";
            string _msgTemp = "";
            int x = 0;  // for loop
            int _iFrom = 0;  // where the search for the next IAC starts

            // CR LF stays CR LF, a lone CR gains an LF, and a lone LF disappears.
            for (x = 0; x < byteCount; x++)
            {
                _t = System.Convert.ToChar(byteArrayServerMsg[x]);

                switch (_t)
                {
                    case '\r':  // carriage return
                        _msgTemp = _msgTemp + "\r\n";
                        break;
                    case '\n':  // line feed
                        break;
                    default:
                        _msgTemp = _msgTemp + System.Convert.ToString(_t);
                        break;
                }
            }

            serverMessageIn = _msgTemp;
            
            // Telnet commands are cut out one at a time and recorded in arrayListOptions; the text
            // around them stays. Once no IAC is left, the remaining text is classified once and
            // the loop ends.
            while (_isFinished == false)
            {
                int tempLength = serverMessageIn.Length;
                _iAC = serverMessageIn.IndexOf(System.Convert.ToString(IAC), _iFrom);  // if confusing to IAC.ToString()

                if (_iAC > tempLength)  // this is fishy, but fairly straight forward if - just a temporary fix
                {
                    _iAC = serverMessageIn.Length;
                }

                if (_iAC != -1)
                {
                    // A block that ends right after the IAC has no command byte.
                    _t = _iAC + 1 < tempLength ? serverMessageIn[_iAC + 1] : '\0';

                    if (_t == DO || _t == DONT || _t == WILL || _t == WONT)
                    {
                        // IAC, verb and option code take three characters, fewer when the block
                        // ends first. They are kept for ArrangeReply and removed from the message.
                        tempOption = serverMessageIn.Substring(_iAC, Math.Min(3, tempLength - _iAC));
                        this.arrayListOptions.Add(tempOption);  // typical 255 253 24
                        serverMessageIn = serverMessageIn.Remove(_iAC, tempOption.Length);
                    }
                    else if (_t == IAC)
                    {
                        // An escaped 255 data byte: one 255 stays as data and the search goes on
                        // after it.
                        serverMessageIn = serverMessageIn.Remove(_iAC, 1);
                        _iFrom = _iAC + 1;
                    }
                    else if (_t == SB)
                    {
                        // The suboption runs to its SE, or to the end of a block without one.
                        _iSb = serverMessageIn.IndexOf(System.Convert.ToString(SE), _iAC);
                        if (_iSb == -1) _iSb = tempLength - 1;
                        tempOption = serverMessageIn.Substring(_iAC, _iSb - _iAC + 1);
                        this.arrayListOptions.Add(tempOption);
                        serverMessageIn = serverMessageIn.Remove(_iAC, tempOption.Length);
                    }
                    else
                    {
                        // Any other command (NOP, GA and the like) takes two characters and is
                        // removed.
                        serverMessageIn = serverMessageIn.Remove(_iAC, Math.Min(2, tempLength - _iAC));
                    }
                }
                else
                {
                    // Order matters. "failure" is checked first and counts as no data when "no
                    // data" also appears in any case. "no data" is found in any case; later
                    // checks are case-sensitive and the first match wins, so text holding both
                    // prompts is answered as a login prompt.
                    if (serverMessageIn.Length > 0)
                    {
                        // Double line breaks collapse to one before matching.
                        serverMessageIn = serverMessageIn.Replace("\r\n\r\n", "\r\n");
                        if (serverMessageIn.IndexOf(_loginFailure) > -1)
                        {
                            if (serverMessageIn.IndexOf(_noData,StringComparison.OrdinalIgnoreCase) > -1)
                            {
                                arrayListOptions.Add(_noData);
                                _isFinished = true;
                            }
                            else
                            {
                                arrayListOptions.Add(_loginFailure);
                                _isFinished = true;
                            }
                        }
                        else if (serverMessageIn.IndexOf(_noData, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            arrayListOptions.Add(_noData);
                            _isFinished = true;
                        }
                        else if (isPrompt(serverMessageIn, _loginPrompt))
                        {
                            arrayListOptions.Add(_loginPrompt);
                            _isFinished = true;
                        }
                        else if (isPrompt(serverMessageIn, _altLoginPrompt))
                        {
                            // "Login:" is recorded as "Username:", so both get the user name.
                            arrayListOptions.Add(_loginPrompt);
                            _isFinished = true;
                        }
                        else if (isPrompt(serverMessageIn, _passwordPrompt))
                        {
                            arrayListOptions.Add(_passwordPrompt);
                            _isFinished = true;
                        }
                        else if (isPrompt(serverMessageIn, _argosPrompt))
                        {
                            // A "/" alone is not taken as the server prompt. The text must also
                            // contain "ARGOS READY", otherwise it falls through as data.
                            if (isPrompt(serverMessageIn, _argosPromptPrefix))
                            {
                                arrayListOptions.Add(_argosPrompt);
                                _isFinished = true;
                            }
                        }
                        else
                        {// infinite loop fix  just didn't make sense to continue to add countless values into the array
                            // also the server will stop communicating post the data download
                        }
                    }
                    // Text that matched nothing, with no telnet options recorded, is passed on as
                    // data.
                    if(arrayListOptions.Count<1)
                        arrayListOptions.Add(_dataMarker);
                    _isFinished = true;
                }
                
            }
            buildResponseCommand();
        }

        /// <summary>
        /// This method builds the host to server messages to progress the Telnet-ish exchange
        /// </summary>
        private void buildResponseCommand()
        {
            // Entries are examined in order, and the first recognized keyword decides the reply.
            // Setting i to Count stops the loop, and clearing the list drops any telnet options in
            // it. ArrangeReply therefore runs only when nothing was recognized, and the list is
            // cleared after it, so the next block starts with no options.
            isFirstArgosPrompt = false;
            responseCommand = "";  // start over when we receive data

            string _strOption;

            for (int i = 0; i < arrayListOptions.Count; i++)
            {
                _strOption = (string)arrayListOptions[i];
                if( string.Compare(_strOption, _loginPrompt,true) == 0  || string.Compare(_strOption,_altLoginPrompt,true) == 0)
                {
                    responseCommand = userName + "\r\n";
                    i = arrayListOptions.Count;
                    arrayListOptions.Clear();
                }
                else if (string.Compare(_strOption, _noData,true) == 0)
                {
                    // No data and login failure both end the session. No reply is sent, and
                    // ServerMessage is replaced with text for the user.
                    isProcessingData = false;
                    isProcessingComplete = true;
                    responseCommand = "";
                    serverMessageIn = "No data available or authorization failure\r\n";
                    i = arrayListOptions.Count;
                    arrayListOptions.Clear();
                }
                else if (string.Compare(_strOption, _loginFailure, true)== 0)
                {
                    isProcessingData = false;
                    isProcessingComplete = true;
                    responseCommand = "";
                    serverMessageIn = "User Authorization Failure - Username or Password Invalid\r\n";
                    i = arrayListOptions.Count;
                    arrayListOptions.Clear();
                }
                else if (string.Compare(_strOption, _passwordPrompt,true) == 0)
                {
                    responseCommand = passWord + "\r\n";
                    i = arrayListOptions.Count;
                    arrayListOptions.Clear();
                }
                else if(string.Compare(_strOption,"/",true) == 0)
                {
                    // The first "/" prompt sends the PRV request and starts data mode. The second
                    // ends the session with an empty reply.
                    if (isProcessingData)  // if this is the second argos prompt, then signal, so as to finish processing
                    {
                        isProcessingData = false;  // to prevent over calling of last data command/ this is our indication for multiple "/^M" returns
                        isProcessingComplete = true;  // where we are done gathering data like in the case of previous day
                        responseCommand = "";
                        i = arrayListOptions.Count;
                        arrayListOptions.Clear();
                    }
                    else
                    {
                        isProcessingData = true;  // to prevent over calling of last data command/ this is our indication for multiple "/^M" returns
                        isFirstArgosPrompt = true;
                        responseCommand = _PRVCommand + " \r\n";
                        i = arrayListOptions.Count;
                        arrayListOptions.Clear();
                    }
                }
                else if (string.Compare(_strOption, _dataMarker, true) == 0)  // deal with the data on the first command too.
                {
                    int index = -1;

                    if (_PRVCommand.Length > 0 && isProcessingData)
                    {
                        // When the block is only the server's echo of the request (it contains the
                        // PRV text and is no longer than it), ServerMessage becomes the request
                        // plus a line break. No reply is sent for data blocks.
                        if (((index = serverMessageIn.IndexOf(_PRVCommand)) > -1) && serverMessageIn.Length <= _PRVCommand.Length)
                        {
                            serverMessageIn = _PRVCommand + "\r\n ";
                        }
                    }
                    
                    i = arrayListOptions.Count;
                    arrayListOptions.Clear();

                    responseCommand = "";
                }
                else
                { 
                }

            }  // end of for loop

            for (int i = 0; i < arrayListOptions.Count; i++)
            {
                ArrangeReply((string)arrayListOptions[i]);
            }
            arrayListOptions.Clear();

        }

        /// <summary>
        /// Plain case-sensitive substring search. Empty text or keyword gives false, and any
        /// exception counts as no match.
        /// </summary>
        private bool isPrompt(string theMessage, string keyWord)
        {
            try
            {
                if (theMessage.Length > 0 && keyWord.Length > 0)
                {
                    if (theMessage.IndexOf(keyWord) > -1)
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// this is the old Telnet validation routine that is really unnecessary in the case of processing server messages form the Argos Server.
        /// it is still in place for validation and future growth purposes.
        /// </summary>
        /// <param name="strOption"></param>
        private void ArrangeReply(string strOption)
        {
            try
            {
                char _t, _j, _q, _c;
                
                bool _isValid = false;

                // Entries shorter than three characters carry no verb and option and are skipped.
                if (strOption.Length < 3)
                    return;

                _t = strOption[1];
                _j = strOption[2];

                // Each call appends one reply to responseCommand, so replies for several options
                // accumulate. Only option codes 1 and 3 are agreed to: DO gets WILL, DONT gets
                // WONT, WILL gets DO and WONT gets DONT. Other options are refused, so IAC DO 24
                // gets IAC WONT 24 and IAC WILL 24 gets IAC DONT 24.
                if (_j == '\x01' || _j == '\x03')
                {
                    _isValid = true;
                }

                responseCommand = responseCommand + IAC;

                if (_isValid)
                {
                    if (_t == DO)
                    {
                        _c = WILL;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;

                    }
                    if (_t == DONT)
                    {
                        _c = WONT;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;
                    }
                    if (_t == WILL)
                    {
                        _c = DO;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;
                    }
                    if (_t == WONT)
                    {
                        _c = DONT;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;
                    }
                    if (_t == SB)
                    {
                        _q = strOption[3];
                        if (_q == '1')
                        {
                            _c = SB;
                            responseCommand = responseCommand + _c;
                            responseCommand = responseCommand + _j;
                            responseCommand = responseCommand + '0';
                            responseCommand = responseCommand + IAC;
                            responseCommand = responseCommand + SE;

                        }
                    }
                }
                else
                {
                    if (_t == DO)
                    {
                        _c = WONT;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;
                    }
                    if (_t == DONT)
                    {
                        _c = WONT;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;
                    }
                    if (_t == WILL)
                    {
                        _c = DONT;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;
                    }
                    if (_t == WONT)
                    {
                        _c = DONT;
                        responseCommand = responseCommand + _c;
                        responseCommand = responseCommand + _j;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("error:", e);
            }
        }
    
        /// <summary>
        /// convenience method for checking data entries
        /// </summary>
        /// <param name="inVal"></param>
        /// <returns></returns>
        public bool isDecimal(string inVal)
        {
            // True only for text that converts to a non-negative Int32. "42" passes, while "-5",
            // "abc" and values beyond Int32 fail.
            int d;
            bool isPosInt = true;
            try
            {
                d = System.Convert.ToInt32(inVal);
                if (d < 0)
                    isPosInt = false;
            }
            catch
            {
                isPosInt = false;
            }
            return isPosInt;
        }

    }
    
    
}
