using System;
using System.Linq;

namespace elteMex
{
    class GPSorDopplerFix
    {
        MessagesCommonLibrary MCL;

        private string sMessageToTranslate;
        private string[] sArrMsgToTranslate;
        private string sFixType;

        private string sProgramID;
        private string sPlatformID;
        private string sSatelliteID;
        private string sSatelliteName;
        private string sLocClassAccuracy;
        private string sLocClassAccuracyDescr;
        private string sDate;
        private string sTime;
        private string dtDateTime;
        private decimal dLat;
        private decimal dLon;
        private string sLat;
        private string sLon;
        private string dAltitudeInKM;
        private string iCalculatedFrequency;
        /// <summary>
        /// Spaces and commas both separate tokens, so "a, b" and "a b" give the same two tokens.
        /// </summary>
        private char[] splitDelims = { ' ', ',' };

        public GPSorDopplerFix()
        {
            initVal();
        }

        public GPSorDopplerFix(string fixMessage)
        {
            initVal();
            sMessageToTranslate = fixMessage.Trim();
            if (sMessageToTranslate.Length > 0)
            {
                this.sArrMsgToTranslate = sMessageToTranslate.Split(this.splitDelims, StringSplitOptions.RemoveEmptyEntries);
                // A non-blank message can still give no tokens. For example, ",,," has length 3
                // but splits to an empty array, so translateMsg is skipped and every field keeps
                // its reset value.
                if (sArrMsgToTranslate.Count() > 0)
                    translateMsg();
            }
            else
            {
                initVal();
            }
            
        }

        public GPSorDopplerFix(string[] splitFixMessage)
        {
            initVal();
            if (splitFixMessage.Count() > 0)
            {
                this.sArrMsgToTranslate = splitFixMessage;
                translateMsg();
            }
            else
            {
                initVal();
            }
        }

        public string fixMessage
        {
            get
            {
                return sMessageToTranslate;
            }

            // Assigning a new message clears every result from the previous one first, so no field
            // can carry over from an earlier, longer message.
            set
            {
                initVal();
                this.sMessageToTranslate = value;
                this.sMessageToTranslate = this.sMessageToTranslate.Trim();
                
                if (sMessageToTranslate.Length > 0)
                {
                    // Reads back through the getter, which returns the already trimmed value
                    // stored just above.
                    this.sArrMsgToTranslate = fixMessage.Split(splitDelims, StringSplitOptions.RemoveEmptyEntries);
                    if (sArrMsgToTranslate.Count() > 0)
                        translateMsg();
                }
                else
                {
                    initVal();     
                }
                
            }
        }

        public string FixType
        {
            get{return this.sFixType;}
        }

        public string ProgramID
        {
            get { return this.sProgramID; }
        }

        public string PlatformID
        {
            get { return sPlatformID; }
        }

        public string SatelliteID
        {
            get { return sSatelliteID; }
        }

        public string SatelliteName
        {
            get { return sSatelliteName ; }
        }

        public string LocationClassAccuracy
        {
            get { return sLocClassAccuracy ; }
        }

        public string LocClassAccuracyDescr
        {
            get { return sLocClassAccuracyDescr; }
        }

        public string Date
        {
            get { return sDate ; }
        }

        public string Time
        {
            get { return sTime ; }
        }

        /// <summary>
        /// Only joins the date and time tokens with one space and does not parse them, so it is
        /// null unless both tokens are present.
        /// </summary>
        public string DateTimeStamp
        {
            get { return this.dtDateTime; }
        }

        /// <summary>
        /// Numeric latitude. It is 0 both when the token is missing and when it fails to parse;
        /// Latitude tells these apart (null versus "0").
        /// </summary>
        public decimal decLatitude
        {
            get { return this.dLat; }
        }

        public decimal decLongitude
        {
            get { return this.dLon ; }
        }

        public string Latitude
        {
            get
            {
                return this.sLat;
            }
        }
        public string Longitude
        {
            get
            {
                return this.sLon;
            }
        }
        public string Altitude
        {
            get
            {
                return this.dAltitudeInKM;
            }
        }
        public string Frequency
        {
            get
            {
                return this.iCalculatedFrequency;
            }
        }

        /// <summary>
        /// Restores the state of an untranslated message: an empty message string, null text fields
        /// and zero coordinates.
        /// </summary>
        private void initVal()
        {
            MCL = new MessagesCommonLibrary();
            this.sMessageToTranslate = "";
            this.sFixType = null;
            this.sProgramID = null;
            this.sPlatformID = null;
            this.sSatelliteID = null;
            this.sSatelliteName = null;
            this.sLocClassAccuracy = null;
            this.sLocClassAccuracyDescr = null;
            this.sDate = null;
            this.sTime = null;
            this.dtDateTime = null;
            this.dLat = 0;
            this.dLon = 0;
            this.sLat = null;
            this.sLon = null;
            this.dAltitudeInKM = null;
            this.iCalculatedFrequency = null;
        }

        /// <summary>
        /// Must be called only with at least one token, because index 0 is read before any size
        /// check.
        /// </summary>
        private void translateMsg()
        {
            // A "." decimal separator is set explicitly, so parsing does not depend on the current
            // culture. For example, "45.5" stays 45.5 even where the culture uses a comma.
            System.Globalization.NumberFormatInfo npInfo = new System.Globalization.NumberFormatInfo();
            npInfo.NumberDecimalSeparator = ".";

            this.sProgramID = sArrMsgToTranslate[0];

            int nSplitSize = sArrMsgToTranslate.Count();
            
            // With fewer than 6 tokens there is no location class, so the fix type is "No Fix"
            // even though the leading fields are still filled below.
            if (nSplitSize < 6)
            {
                this.sFixType = "No Fix";
            }
            else
            {
                // The satellite token at index 4 decides the type, compared without regard to
                // case. "G" or "g" means GPS, and any other value means Doppler. getSatName has no
                // "G" case, so a GPS fix gets an empty SatelliteName.
                if (String.Compare("G", sArrMsgToTranslate[4], true) == 0)
                    this.sFixType = "GPS Fix";
                else
                    this.sFixType = "Doppler Fix";
            }

            if (nSplitSize > 0)
	        {
                this.sProgramID = sArrMsgToTranslate[0];
            }

            if (nSplitSize > 1)
	        {
                this.sPlatformID = sArrMsgToTranslate[1];
	        }
            
            if (nSplitSize > 4)
	        {
                this.sSatelliteID = sArrMsgToTranslate[4];
                this.sSatelliteName = getSatName(this.sSatelliteID);
	        }
            
            // Each later field is read only when every earlier one exists, so the nested checks
            // fill a prefix of the fields. For example, 9 tokens fill everything up to latitude
            // and leave longitude, altitude and frequency null.
            if (nSplitSize > 5)
	        {
                this.sLocClassAccuracy = sArrMsgToTranslate[5];
                this.sLocClassAccuracyDescr = getDopplerAccuracyDescription(this.sLocClassAccuracy);
	            if (nSplitSize > 6)
	            {
                    this.sDate = sArrMsgToTranslate[6];
	                if (nSplitSize > 7)
	                {
                        this.sTime = sArrMsgToTranslate[7];
                        this.dtDateTime = this.sDate + " " + this.sTime;
                        
	                    if (nSplitSize > 8)
	                    {
                            try
                            {
                                // A token that is not a number sets the latitude to 0 and "0"
                                // instead of throwing. The value is not range-checked.
                                this.dLat = Convert.ToDecimal(sArrMsgToTranslate[8], npInfo);
                                this.sLat = this.dLat.ToString(npInfo);
                            }
                            catch
                            {
                                this.dLat = 0;
                                this.sLat = "0";
                            }
                        
	                        if (nSplitSize > 9)
	                        {
	                            try
	                            {
	                                npInfo.NumberDecimalSeparator = ".";
	                                this.dLon = Convert.ToDecimal(sArrMsgToTranslate[9], npInfo);

	                                // Moves longitudes given on a 0 to 360 scale into the −180 to
	                                // 180 range. For example, 200 becomes −160, while 180 itself
	                                // is left unchanged.
	                                if (this.dLon > 180)
	                                    this.dLon -= 360;

	                                this.sLon = this.dLon.ToString(npInfo);
	                            }
	                            catch
	                            {
	                                this.dLon = 0;
	                                this.sLon = "0";
	                            }

	                            if (nSplitSize > 10)
	                            {
	                                // Altitude and frequency are kept as the raw token text, with
	                                // no numeric parsing.
	                                this.dAltitudeInKM = sArrMsgToTranslate[10];
	                                if (nSplitSize > 11)
	                                {
	                                    this.iCalculatedFrequency = sArrMsgToTranslate[11];
                                    }
	                            }
	                        }
	                    }
	                }
	            }
	        }
        }

        /// <summary>
        /// Maps a one-character satellite code to a satellite name. The match is exact and
        /// case-sensitive, and any unknown code, including lower-case letters, gives an empty
        /// string.
        /// </summary>
        public string getSatName(string satID)
        {
            string retVal= "";
            switch (satID)
	        {
                case "H":
                    retVal = "NOAA11";
                    break;
                case "D":
                    retVal = "NOAA12";
                    break;
                case "J":
                    retVal = "NOAA14";
                    break;
                case "K":
                    retVal = "NOAA15";
                    break;
                case "L":
                    retVal = "NOAA16";
                    break;
                case "M":
                    retVal = "NOAA17";
                    break;
                case "N":
                    retVal = "NOAA18";
                    break;
                case "2":
                    retVal = "ADEOS2";
                    break;
                case "A":
                    retVal = "METOPA";
                    break;
                case "P":
                    retVal = "NOAA19";
                    break;
                case "B":
                    retVal = "METOPB";
                    break;
                case "R":
                    retVal = "SARAL";
                    break;
                default:
                    retVal = "";
                    break;
	        }

            return retVal;
        }

        /// <summary>
        /// Maps a location class code to a text accuracy band. Classes "3" to "0" give distance
        /// ranges, "A" and "B" give no-estimate notes, and any other code gives an empty string.
        /// </summary>
        public string getDopplerAccuracyDescription(string abbr)
        {
            string retVal = "";
            switch (abbr)
	        {
                case "3":
                    retVal = " accuracy < 150m ";
                    break;
                case "2":
                    retVal = " 149m < accuracy < 350m ";
                    break;
                case "1":
                    retVal = "349m < accuracy < 1000m ";
                    break;
                case "0":
                    retVal = " accuracy > 1000m ";
                    break;
                case "A":
                    retVal = " no estimate < 4 msgs.";
                    break;
                case "B":
                    retVal = " no estimate < 3 msgs.";
                    break;
                default:
                    retVal = "";
                    break;
	        }

            return retVal;
        }
    
    }
}
