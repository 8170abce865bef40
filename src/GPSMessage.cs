/*
 * Decodes a fifteen-byte position message, given as 30 hex digits, into strings. It holds a
 * leading checksum byte, a quality byte, longitude, latitude, a four-byte time, acquisition time,
 * course and speed. The constructor or the FifteenByteHexMsg setter calls initVal, then calls
 * translateMsg only when the trimmed input is exactly 30 characters. The quality byte is passed to
 * GPSQualityMessage and its six results are copied, while MessagesCommonLibrary converts the
 * coordinates and time. Other input leaves every field empty and TOM_DateTime at the library's
 * baseline date.
 */
using System;

namespace elteMex
{
    internal class GPSMessage
    {
        #region private class variables
        private string sMessageToTranslate;

        /// <summary>
        /// Every initVal call recreates it. translateMsg uses it for coordinates and time, and
        /// initVal uses it for the default TOM_DateTime.
        /// </summary>
        private MessagesCommonLibrary MCL;

        private string sFOM;
        private string sSatCnt;
        private string sGPSState;
        private string sFOMDescr;
        private string sSatCntDescr;
        private string sGPSStateDescr;
        private string sLon;
        private string sLat;
        private string sTOM;
        private DateTime dtTOM;
        private string sAcqTime;
        private string sCOG;
        private string sSOG;
        private string sCheckSum;
        private bool bCheckSumValid;
        /// <summary>
        /// initVal does not clear these, so they survive a new message unless a caller reassigns
        /// them.
        /// </summary>
        private string sPttGUID = "";
        private string sPttID = "";
        #endregion

        #region Class Constructors
        public GPSMessage()
        {
            initVal();
        }

        /// <summary>
        /// A null argument throws on Trim. For a wrong length, the second initVal also empties the
        /// stored message, so FifteenByteHexMsg then returns "" rather than the rejected input.
        /// </summary>
        public GPSMessage(string FifteenByteHexMsg)
        {
            initVal();
            sMessageToTranslate = FifteenByteHexMsg.Trim();
            if (sMessageToTranslate.Length == 30)
            {
                translateMsg(sMessageToTranslate);
            }
            else
            {
                initVal();
            }

        }
        #endregion

        #region get/set properties
        public string FifteenByteHexMsg
        {
            get { return sMessageToTranslate; }
            // initVal runs before the assignment and again on a wrong length. So the property
            // reads back either a 30-character message or an empty string.
            set
            {
                initVal();
                sMessageToTranslate = value;
                sMessageToTranslate = sMessageToTranslate.Trim();
                if (sMessageToTranslate.Length == 30)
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

        public string Longitude
        {
            get { return sLon; }
        }

        public string Latitude
        {
            get { return sLat; }
        }

        public string TOM_inSeconds
        {
            get { return sTOM; }
        }

        public DateTime TOM_DateTime
        {
            get { return dtTOM; }
        }

        public string AcquisitionTime
        {
            get { return sAcqTime; }
        }

        public string CourseOverGround
        {
            get { return sCOG; }
        }

        public string SpeedOverGround_inKnots
        {
            get { return sSOG; }
        }

        public string CheckSum
        {
            get { return sCheckSum; }
        }
        public bool CheckSumValid
        {
            get { return bCheckSumValid; }
        }

        public string PttGUID
        {
            get { return sPttGUID; }
            set { sPttGUID = value; }
        }

        public string PttID
        {
            get { return sPttID; }
            set { sPttID = value; }
        }
        #endregion

        #region private class methods
        private void initVal()
        {
            MCL = new MessagesCommonLibrary();
            sMessageToTranslate = "";
            sFOM = "";
            sSatCnt = "";
            sGPSState = "";
            sFOMDescr = "";
            sSatCntDescr = "";
            sGPSStateDescr = "";
            sLon = "";
            sLat = "";
            sTOM = "";
            dtTOM = MCL.baselineDate;
            sAcqTime = "";
            sCOG = "";
            sSOG = "";
            sCheckSum = "";
            bCheckSumValid = false;
        }

        /// <summary>
        /// Slices fixed positions: 0-1 checksum, 2-3 quality, 4-9 longitude, 10-15 latitude, 16-23
        /// time, 24-25 acquisition time, 26-27 course and 28-29 speed. Every caller checks for 30
        /// characters first, so every Substring is in range.
        /// </summary>
        private void translateMsg(string inVal)
        {
            System.Globalization.NumberFormatInfo pttFmt = new System.Globalization.NumberFormatInfo();
            pttFmt.NumberDecimalSeparator = ".";

            string sFCS = inVal.Substring(0, 2);
            string sBQ = inVal.Substring(2, 2);
            // These locals hide the fields of the same names and hold the raw hex slices. The
            // decoded values are written to the fields through "this." further down.
            string sLon = inVal.Substring(4, 6);
            string sLat = inVal.Substring(10, 6);
            string sTOM = inVal.Substring(16, 8);
            string sAT = inVal.Substring(24, 2);
            string sCOG = inVal.Substring(26, 2);
            string sSOG = inVal.Substring(28, 2);

            #region set member vars with hex strings
            sCheckSum = sFCS;
            #endregion

            #region set check sum
            string chkString = inVal.Substring(2, 28);
            string wrkStr = string.Empty;
            int nFCS = int.Parse(sCheckSum, System.Globalization.NumberStyles.AllowHexSpecifier, new System.Globalization.CultureInfo("en-US"));
            int nVerify = 0x0000;
            // Unlike the four-byte message, the checksum here is the first byte and covers the
            // fourteen bytes after it, starting at index 2. Decoding continues whether or not it
            // matches.
            for (int i = 2; i < inVal.Length; i = i + 2)
            {
                wrkStr = inVal.Substring(i, 2);
                nVerify = nVerify ^ int.Parse(wrkStr, System.Globalization.NumberStyles.AllowHexSpecifier, new System.Globalization.CultureInfo("en-US"));
            }
            if (nFCS == nVerify)
                bCheckSumValid = true;
            else
                bCheckSumValid = false;
            #endregion
            #region translate hex values
            // GPSQualityMessage decodes the quality byte; if it leaves its fields empty, the
            // copies made here are empty too.
            GPSQualityMessage gpsQM = new GPSQualityMessage(sBQ);
            sFOM = gpsQM.FOM;
            sFOMDescr = gpsQM.FOM_Description;
            sSatCnt = gpsQM.SatelliteCount;
            sSatCntDescr = gpsQM.SatelliteCount_Description;
            sGPSState = gpsQM.GPSState;
            sGPSStateDescr = gpsQM.GPSState_Description;

            this.sLon = MCL.HexToDecimalDegrees(sLon).ToString(pttFmt);
            this.sLat = MCL.HexToDecimalDegrees(sLat).ToString(pttFmt);
            // Eight hex digits parse to a signed int, so values from 0x80000000 upward come out
            // negative. For example, "0000003C" gives "60".
            this.sTOM = Convert.ToString(int.Parse(sTOM, System.Globalization.NumberStyles.HexNumber));
            this.dtTOM = MCL.HexToTOM(sTOM);
            // Acquisition time and course are the raw byte doubled, so 0x5A (90) gives "180".
            // Speed is the byte unchanged.
            this.sAcqTime = Convert.ToString(int.Parse(sAT, System.Globalization.NumberStyles.HexNumber) * 2);
            this.sCOG = Convert.ToString(int.Parse(sCOG, System.Globalization.NumberStyles.HexNumber) * 2);
            this.sSOG = Convert.ToString(int.Parse(sSOG, System.Globalization.NumberStyles.HexNumber)); 
            #endregion
        }

        #region checksum calculation library
        //---------------------------------
        //performs exclusive OR on a byte array that is contained in a hex string
        public string XORByteArray(string sHexValue)
        {
            // These helpers work the same way as those in FourByteMessage. translateMsg computes
            // its checksum with integer XOR and does not call them.
            string s1 = "";
            string s2 = "";
            s1 = sHexValue.Substring(0, 2);
            for (int i = 2; i < sHexValue.Length; i = i + 2)
            {
                s2 = sHexValue.Substring(i, 2);
                s1 = XOR_Hex_Strings(s1, s2);
            }
            return s1;
        }

        //---------------------------------
        private string HexToBinary(string hexString)
        {
            string sBinString = string.Empty;
            for (int i = 0; i < hexString.Length; i += 2)
            {
                sBinString += Convert.ToString(Convert.ToInt32(hexString.Substring(i, 2), 16), 2).PadLeft(8, '0');
            }
            return sBinString;
        }

        //---------------------------------
        private string BinaryToHex(string binString)
        {
            string sHexString = string.Empty;
            for (int i = 0; i < binString.Length; i += 8)
            {
                sHexString += Convert.ToString(Convert.ToInt32(binString.Substring(i, 8), 2), 16).PadLeft(2, '0');
            }
            return sHexString;
        }

        //---------------------------------
        private string XOR_Hex_Strings(string s1, string s2)
        {
            string bstr1 = HexToBinary(s1);
            string bstr2 = HexToBinary(s2);
            string bstrResult = string.Empty;
            for (int i = 0; i < bstr1.Length; i++)
            {
                if (bstr1[i] == bstr2[i])
                    bstrResult += "0";
                else
                    bstrResult += "1";
            }
            return BinaryToHex(bstrResult);
        }
        #endregion
        #endregion
    }
}
