/*
 * Decodes a 13-byte altitude message, given as 26 hex characters, into time of measurement,
 * altitude and altitude error estimate, and checks its one-byte XOR checksum. The constructor and
 * the ThirteenByteHexMsg setter both reset every field through initVal and trim the input. They
 * call translateMsg only when exactly 26 characters remain, and the read-only properties expose
 * what translateMsg stored. XORByteArray and its private helpers fold bytes through binary strings
 * and are not used by the decode path.
 */
using System;
using System.Globalization;

namespace elteMex
{
    class AltitudeMessage
    {
        // 13 byte messages
        //  TOM 4 bytes  in hex
        //  Altitude  4 bytes
        //  AltitudeErrorEstimate 4
        //  Checksum  1

        private MessagesCommonLibrary MCL;

        /// <summary>
        /// Holds the trimmed input once it is accepted; input of any other length is replaced by an
        /// empty string.
        /// </summary>
        private string sMessageToTranslate;
        private string sTOMinSeconds;
        /// <summary>
        /// Holds MCL.baselineDate until a message is decoded, then the result of MCL.HexToTOM.
        /// </summary>
        private DateTime sTOM_DateTime;
        private string sAlt;
        private string sAltErrorEstimate;
        private string sChecksum;
        private bool bCheckSumValid;


        #region CTORS

        public AltitudeMessage()
        {
            initVal();
        }

        public AltitudeMessage(string ThirteenByteHexMsg)
        {
            initVal();

            sMessageToTranslate = ThirteenByteHexMsg.Trim();

            // 26 hex characters are the 13 bytes: 8 characters for time, 8 for altitude, 8 for the
            // error estimate and 2 for the checksum. Any other length leaves every field at its
            // reset value.
            if (sMessageToTranslate.Length == 26)
            {
                translateMsg(sMessageToTranslate);
            }
            else
                initVal();
        }

        #endregion

        #region PROPERTIES

        public string ThirteenByteHexMsg
        {
            set
            {
                // Resetting first means a rejected value also clears the results of any earlier
                // message.
                initVal();

                sMessageToTranslate = value;

                sMessageToTranslate = sMessageToTranslate.Trim();

                if (sMessageToTranslate.Length == 26)
                {
                    translateMsg(sMessageToTranslate);
                }
                else
                    initVal();
            }
            get
            {
                return sMessageToTranslate;
            }
        }

        public string TOM_inSeconds
        {
            get
            {
                return sTOMinSeconds;
            }
        }

        public DateTime TOM_DateTime
        {
            get
            {
                return sTOM_DateTime;
            }
        }

        public string Altitude_mm
        {
            get
            {
                return sAlt;
            }

        }

        public string AltitudeErrorEstimate_mm
        {
            get
            {
                return sAltErrorEstimate;
            }
        }

        public string CheckSum
        {
            get
            {
                return sChecksum;
            }
        }

        public bool CheckSumValid
        {
            get
            {
                return bCheckSumValid;
            }
        }

        #endregion

        /// <summary>
        /// Gives every field its empty state: empty strings, the library baseline date and an
        /// invalid checksum. A new MCL is created on each call.
        /// </summary>
        private void initVal()
        {
            MCL = new MessagesCommonLibrary();

            sMessageToTranslate = "";
            sTOMinSeconds = "";
            sTOM_DateTime = MCL.baselineDate;
            sAlt = "";
            sAltErrorEstimate = "";
            sChecksum = "";
            bCheckSumValid = false;
        }

        private void translateMsg(string inVal)
        {
            string sTOM = "";
            string sAlti = "";
            string sAltErrEst = "";
            string sChkSum = "";


            try
            {
                sTOM = inVal.Substring(0, 8);
            }
            catch
            {
                sTOM = "00000000";
            }

            try
            {
                sAlti = inVal.Substring(8, 8);
            }
            catch
            {
                sAlti = "00000000";
            }

            try
            {
                sAltErrEst = inVal.Substring(16, 8);
            }
            catch
            {
                sAltErrEst = "00000000";
            }

            try
            {
                sChkSum = inVal.Substring(24, 2);
            }
            catch
            {
                sChkSum = "00";
            }

            sChecksum = sChkSum;
            // Int32.Parse with HexNumber reads the 8 digits as two's complement, so 00000064 gives
            // "100" and FFFFFFFF gives "-1". A non-hex character makes Parse throw FormatException
            // out of the constructor or setter.
            sTOMinSeconds = System.Convert.ToString(Int32.Parse(sTOM, System.Globalization.NumberStyles.HexNumber));
            sTOM_DateTime = MCL.HexToTOM(sTOM);

            sAlt = Convert.ToString(Int32.Parse(sAlti, NumberStyles.HexNumber));
            sAltErrorEstimate = Convert.ToString(Int32.Parse(sAltErrEst, System.Globalization.NumberStyles.HexNumber));

            // The checksum covers a fixed E0 byte followed by the first 12 message bytes, all 13
            // XORed together. With TOM 00000001 and zero altitude and error estimate, E0 ^ 01 =
            // E1, so a checksum byte of E1 is valid.
            string chkString = "E0" + sTOM + sAlti + sAltErrEst;

            string sBuildCheck = string.Empty;
            int oCheckSum = Int32.Parse(sChecksum, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            int oChecking = 0;
            for (int i = 0; i < chkString.Length; i += 2)
            {
                sBuildCheck = chkString.Substring(i, 2);
                oChecking ^= Int32.Parse(sBuildCheck, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            }

            if (oCheckSum == oChecking)
                bCheckSumValid = true;
            else
                bCheckSumValid = false;
        }

        /// <summary>
        /// Folds XOR over the byte pairs of an even-length hex string and returns two lowercase hex
        /// digits, so "E001" gives "e1". Fewer than two characters, or an odd length, make
        /// Substring throw.
        /// </summary>
        public String XORByteArray(String sHexValue)
        {
            string s1 = "";
            string s2 = "";
            s1 = sHexValue.Substring(0, 2);
            for (int i = 2; i < sHexValue.Length; i += 2)
            {
                s2 = sHexValue.Substring(i, 2);
                s1 = XOR_Hex_Strings(s1, s2);
            }
            return s1;

        }

        /// <summary>
        /// Turns each hex pair into 8 bits padded on the left, so "0A" gives "00001010".
        /// </summary>
        private String HexToBinary(String hexString)
        {
            String result = String.Empty;
            for (int i = 0; i < hexString.Length; i += 2)
            {
                result +=
                    Convert.ToString(Convert.ToInt32(hexString.Substring(i, 2), 16), 2).PadLeft(8, '0');
            }
            return result;
        }
        private String BinaryToHex(String binString)
        {
            String result = String.Empty;
            for (int i = 0; i < binString.Length; i += 8)
            {
                result +=
                    Convert.ToString(Convert.ToInt32(binString.Substring(i, 8), 2), 16).PadLeft(2, '0');
            }
            return result;
        }
        /// <summary>
        /// Compares the bit strings position by position over the length of s1, so s2 must be at
        /// least as long.
        /// </summary>
        private String XOR_Hex_Strings(String s1, String s2)
        {
            String b1 = HexToBinary(s1);
            String b2 = HexToBinary(s2);
            String result = String.Empty;

            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] == b2[i])
                    result += "0";
                else
                    result += "1";
            }
            return BinaryToHex(result);
        }



    }
}
