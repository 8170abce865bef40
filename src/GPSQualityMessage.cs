/*
 * Decodes one byte, given as two hex digits, into three fields: figure of merit, satellite count
 * and GPS state. Each field is kept as a number string plus a text description taken from a lookup
 * method. The constructor or the OneByteHexMsg setter clears the fields and decodes only when the
 * trimmed input is exactly two characters. MessagesCommonLibrary.GetBits does the bit extraction,
 * and translateMsg catches parsing errors and ends decoding quietly.
 */
using System;

namespace elteMex
{
    internal class GPSQualityMessage
    {
        #region private class variables
        /// <summary>
        /// initVal leaves this alone, unlike the decoded fields; the setter overwrites it right
        /// after calling initVal.
        /// </summary>
        private string sMessageToTranslate;
        private string sFOMDescr;
        private string sSatCntDescr;
        private string sGPSStateDescr;
        private string sFOM;
        private string sSatCnt;
        private string sGPSState;
        #endregion
        #region Class Constructors
        public GPSQualityMessage()
        {
            initVal();
        }

        /// <summary>
        /// A null argument throws on Trim; any trimmed length other than 2 leaves all six fields
        /// empty.
        /// </summary>
        public GPSQualityMessage(string OneByteHexMsg)
        {
            initVal();
            sMessageToTranslate = OneByteHexMsg.Trim();
            if (sMessageToTranslate.Length == 2)
            {
                translateMsg(sMessageToTranslate);
            }

        }
        #endregion
        #region get/set properties
        /// <summary>
        /// On a wrong length, the second initVal clears only the decoded fields, so the rejected
        /// text can still be read through this property.
        /// </summary>
        public string OneByteHexMsg
        {
            get { return sMessageToTranslate; }
            set
            {
                initVal();
                sMessageToTranslate = value;
                sMessageToTranslate = sMessageToTranslate.Trim();
                if (sMessageToTranslate.Length == 2)
                {
                    translateMsg(sMessageToTranslate);
                }
                else
                {
                    initVal();
                }
            }
        }

        public string FOM_Description
        {
            get { return sFOMDescr; }
        }

        public string FOM
        {
            get { return sFOM; }
        }

        public string SatelliteCount_Description
        {
            get { return sSatCntDescr; }
        }

        public string SatelliteCount
        {
            get { return sSatCnt; }
        }

        public string GPSState_Description
        {
            get { return sGPSStateDescr; }
        }

        public string GPSState
        {
            get { return sGPSState; }
        }

        #endregion
        
        #region private class methods
        private void initVal()
        {
            sFOMDescr = "";
            sFOM = "";
            sSatCntDescr = "";
            sGPSStateDescr = "";
            sSatCnt = "";
            sGPSState = "";
        }
        private void translateMsg(string inVal)
        {
            // A new MessagesCommonLibrary is created on each call, for its GetBits method.
            MessagesCommonLibrary MCL = new MessagesCommonLibrary();
            try
            {
                // The two hex digits are parsed to a byte, so any value 0x00 to 0xFF fits; non-hex
                // input throws FormatException, caught below, leaving every field empty.
                byte bGPSQualityMessage = Convert.ToByte(int.Parse(inVal, System.Globalization.NumberStyles.HexNumber));
                // GetBits takes (byte, offset, count): FOM is the upper four bits, satellite count
                // bits 1 to 3 and the state bit 0.
                sFOM = MCL.GetBits(bGPSQualityMessage, 4, 4).ToString();
                sSatCnt = MCL.GetBits(bGPSQualityMessage, 1, 3).ToString();
                sGPSState = MCL.GetBits(bGPSQualityMessage, 0, 1).ToString();

                #region convert values to string
                // Each description lookup sits in its own try, so a failure in one still lets the
                // others run.
                try
                {
                    sFOMDescr = FOMString(int.Parse(sFOM));
                }
                catch
                {
                    sFOMDescr = "";
                }
                try
                {
                    sSatCntDescr = SatCountString(int.Parse(sSatCnt));
                }
                catch
                {
                    sFOMDescr = "";
                }
                try
                {
                    sGPSStateDescr = GPSStateString(int.Parse(sGPSState));
                }
                catch
                {
                    sFOMDescr = "";
                }
                #endregion
            }
            catch (System.OverflowException oe)
            {
            }
            catch (System.FormatException fe)
            {
            }
            catch (System.ArgumentNullException ae)
            {
            }
        }
        /// <summary>
        /// Maps FOM codes 1 to 9 to distance ranges; any other code, such as 0, gives "invalid
        /// value". For example, a FOM of 3 gives "51 m - 75 m".
        /// </summary>
        private string FOMString(int inVal)
        {
            string sResults = "invalid value";
            switch (inVal)
            {
                case 0x1:
                    sResults = "< 26 m";
                    break;
                case 0x2:
                    sResults = "26 m - 50 m";
                    break;
                case 0x3:
                    sResults = "51 m - 75 m";
                    break;
                case 0x4:
                    sResults = "76 m - 100 m";
                    break;
                case 0x5:
                    sResults = "101 m - 200 m";
                    break;
                case 0x6:
                    sResults = "201 m - 500 m";
                    break;
                case 0x7:
                    sResults = "501 m - 1000 m";
                    break;
                case 0x8:
                    sResults = "1001 m - 5000 m";
                    break;
                case 0x9:
                    sResults = "> 5000 m";
                    break;
            }
            return sResults;
        }
        /// <summary>
        /// Maps codes 0 to 7, and anything else gives "invalid value". For example, a count of 5
        /// gives "5 Satellites".
        /// </summary>
        private string SatCountString(int inVal)
        {
            string sResults = "invalid value";
            switch (inVal)
            {
                case 0x0:
                    sResults = "no Satellites";
                    break;
                case 0x1:
                    sResults = "1 Satellites";
                    break;
                case 0x2:
                    sResults = "2 Satellites";
                    break;
                case 0x3:
                    sResults = "3 Satellites";
                    break;
                case 0x4:
                    sResults = "4 Satellites";
                    break;
                case 0x5:
                    sResults = "5 Satellites";
                    break;
                case 0x6:
                    sResults = "6 Satellites";
                    break;
                case 0x7:
                    sResults = "7 Satellites";
                    break;
            }
            return sResults;
        }
        /// <summary>
        /// 0 means acquisition and 1 means navigation; any other value gives "invalid value".
        /// </summary>
        private string GPSStateString(int inVal)
        {
            string sResults = "invalid value";
            switch (inVal)
            {
                case 0x0:
                    sResults = "Acquisition";
                    break;
                case 0x1:
                    sResults = "Navigation";
                    break;
            }
            return sResults;
        }
        #endregion
    }
}
