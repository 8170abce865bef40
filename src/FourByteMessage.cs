/*
 * Decodes a four-byte message given as eight hex digits. The first byte selects the message type,
 * the next two carry its data, and the last is a checksum. Each constructor and the FourByteHexMsg
 * setter first clear all decoded fields with initVal and then call translate4ByteMsg, so every new
 * input replaces the previous results. Only the fields of the selected type get values, and all
 * others stay empty strings. The XOR helpers and getModeValue work only on the strings passed to
 * them, and decoding does not call them.
 */
using System;
using System.Text;

namespace elteMex
{
    internal class FourByteMessage
    {
        /// <summary>
        /// Holds the trimmed input. initVal does not clear it, so it keeps the last assigned
        /// message, and it stays null after the parameterless constructor.
        /// </summary>
        private string sMessageToTranslate;

        private string sID;
        private string sMode;
        private string sModeDescription;
        private string iActivityCount;
        private string iTX_Count;
        private string dVbat;
        private string dTempC;
        private string dTempF;
        private string iSysWeek;
        private string iSysHour;
        private string sCheckSum;
        private bool bCheckSumValid;
        /// <summary>
        /// Set only through MessageDTS. Decoding never touches it, so it keeps the DateTime default
        /// until a caller assigns it.
        /// </summary>
        private DateTime sMessageDTS;
        /// <summary>
        /// These two start empty and initVal never resets them, so a new message keeps the previous
        /// PTT values unless the caller replaces them.
        /// </summary>
        private string sPttGUID = "";
        private string sPttID = "";

        #region Class Constructors
        public FourByteMessage()
        {
            initVal();
        }

        /// <summary>
        /// Surrounding spaces are allowed because the input is trimmed. A null argument throws on
        /// Trim, and any trimmed length other than 8 leaves every decoded field empty.
        /// </summary>
        public FourByteMessage(string FourByteHexMsg)
        {
            initVal();
            sMessageToTranslate = FourByteHexMsg.Trim();
            if (sMessageToTranslate.Length == 8)
            {
                translate4ByteMsg(sMessageToTranslate);
            }
        }
        /// <summary>
        /// PttGUID and PttID are stored only when the trimmed message has exactly 8 characters.
        /// Otherwise they stay empty, along with the decoded fields.
        /// </summary>
        public FourByteMessage(string FourByteHexMsg, string inPttGUID, string inPttID)
        {
            initVal();
            sMessageToTranslate = FourByteHexMsg.Trim();
            if (sMessageToTranslate.Length == 8)
            {
                translate4ByteMsg(sMessageToTranslate);
                this.PttGUID = inPttGUID;
                this.PttID = inPttID;
            }
        }
        #endregion
        
        #region get/set properties
        /// <summary>
        /// Unlike the constructors, this calls translate4ByteMsg without checking the length first.
        /// That method makes the same check itself, so a wrong length still leaves every field
        /// empty.
        /// </summary>
        public string FourByteHexMsg
        {
            get { return sMessageToTranslate; }
            // Like the constructors, the setter trims the value; null is taken as empty.
            set
            {
                initVal();
                sMessageToTranslate = (value ?? "").Trim();
                translate4ByteMsg(sMessageToTranslate);
            }
        }

        public string ID
        {
            get { return sID; }
        }

        public string Mode
        {
            get { return sMode; }
        }

        public string ModeDescription
        {
            get { return sModeDescription; }
        }

        public string ActivityCount
        {
            get { return iActivityCount; }
        }

        public string TX_Count
        {
            get { return iTX_Count; }
        }

        public string Battery_voltage
        {
            get { return dVbat; }
        }

        public string TemperatureCelcius
        {
            get { return dTempC; }
        }

        public string TemperatureFahrenheit
        {
            get { return dTempF; }
        }

        public string SysWeek
        {
            get { return iSysWeek; }
        }

        public string SysHour
        {
            get { return iSysHour; }
        }

        public string CheckSum
        {
            get { return sCheckSum; }
        }

        public bool CheckSumValid
        {
            get { return bCheckSumValid; }
        }

        public DateTime MessageDTS
        {
            get { return sMessageDTS; }
            set { sMessageDTS = value; }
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
        /// <summary>
        /// Resets only the decoded output; the input string, MessageDTS and the PTT fields keep
        /// their values. translate4ByteMsg also calls it when the type byte is unknown.
        /// </summary>
        private void initVal()
        {
            sID = "";
            sMode = "";
            sModeDescription = "";
            iActivityCount = "";
            iTX_Count = "";
            dVbat = "";
            dTempC = "";
            dTempF = "";
            iSysWeek = "";
            iSysHour = "";
            sCheckSum = "";
            bCheckSumValid = false;
        }

        /// <summary>
        /// Splits the eight characters into four two-digit hex bytes, checks the XOR checksum, then
        /// decodes the two data bytes according to the first. Example: "00050A0F" gives ID "00",
        /// data bytes "05" and "0A" and checksum "0F". Since 00 ^ 05 ^ 0A = 0F, CheckSumValid is
        /// true, Mode is "5" and ActivityCount is "10".
        /// </summary>
        private void translate4ByteMsg(string inVal)
        {
            // A fresh NumberFormatInfo with "." as the decimal separator makes the voltage and
            // Fahrenheit text use a dot whatever the current culture is.
            System.Globalization.NumberFormatInfo pttFmt = new System.Globalization.NumberFormatInfo();
            pttFmt.NumberDecimalSeparator = ".";

            // The check is for exactly 8 characters, not at least 8. Any other length returns with
            // no changes.
            if (inVal.Length == 8)  // validate minimum length
            {
			    // Remove(0, 2) empties the builder after each pair, so each ToString holds only
			    // the two digits just appended.
			    StringBuilder sbHexValue = new StringBuilder();

			    sbHexValue.Append(inVal[0]);
			    sbHexValue.Append(inVal[1]);
			    sID = sbHexValue.ToString();
			    sbHexValue.Remove(0, 2);

			    sbHexValue.Append(inVal[2]);
			    sbHexValue.Append(inVal[3]);
			    string sHexByte_1 = sbHexValue.ToString();
			    sbHexValue.Remove(0, 2);

			    sbHexValue.Append(inVal[4]);
			    sbHexValue.Append(inVal[5]);
			    string sHexByte_2 = sbHexValue.ToString();
			    sbHexValue.Remove(0, 2);

			    sbHexValue.Append(inVal[6]);
			    sbHexValue.Append(inVal[7]);
			    sCheckSum = sbHexValue.ToString();

                #region set check sum
                // The checksum is the XOR of the first three bytes, compared as an integer with
                // the fourth, so the letter case of the hex digits does not matter. A non-hex
                // character makes int.Parse throw here, before any type is decoded.
                string chkString = sID + sHexByte_1 + sHexByte_2;
                string wrkStr = string.Empty;
                int nFCS = int.Parse(sCheckSum, System.Globalization.NumberStyles.AllowHexSpecifier, new System.Globalization.CultureInfo("en-US"));
                int nVerify = 0x0000;
                for (int i = 0; i < chkString.Length; i = i + 2)
                {
                    wrkStr = chkString.Substring(i, 2);
                    nVerify = nVerify ^ int.Parse(wrkStr, System.Globalization.NumberStyles.AllowHexSpecifier, new System.Globalization.CultureInfo("en-US"));
                }
                // The result is only recorded; the type switch below runs whether or not the
                // checksum matches.
                if (nFCS == nVerify)
                    bCheckSumValid = true;
                else
                    bCheckSumValid = false;
                #endregion

			    // Only IDs "00" to "03" are decoded; any other ID reaches the default branch.
			    switch (sID)
			    {				
				    case "00":
                        try
                        {
                            sMode = int.Parse(sHexByte_1, System.Globalization.NumberStyles.HexNumber).ToString();
                        }
                        catch { sMode = ""; }
					    sModeDescription = "Season";
                        #region activity count
                        try
                        {
                            iActivityCount = int.Parse(sHexByte_2, System.Globalization.NumberStyles.HexNumber).ToString();
                        }
                        catch { iActivityCount = ""; }
                        #endregion
					    break;
				    case "01":
					    // The two data bytes are joined into one 16-bit value with the first byte
					    // high. For example, "01" and "2C" give 0x012C, so TX_Count is "300".
					    string sTxCount = sHexByte_1 + sHexByte_2;
                        try
                        {
                            iTX_Count = int.Parse(sTxCount, System.Globalization.NumberStyles.HexNumber).ToString();
                        }
                        catch { iTX_Count = ""; }
					    break;
				    case "02":

					    int iVoltage = int.Parse(sHexByte_1, System.Globalization.NumberStyles.HexNumber);
					    // Voltage is twice the raw byte divided by 100. For example, 0xA5 (165)
					    // gives 3.3, written as "3.3" through pttFmt.
					    decimal dVcalulated = Convert.ToDecimal(2.0 * (double)iVoltage / 100.0);
                        dVbat = dVcalulated.ToString(pttFmt);

                        #region temperature data
                        try 
						{ 
							int iTempC = int.Parse(sHexByte_2, System.Globalization.NumberStyles.HexNumber);
							// Values above 127 are two's complement negatives: 0xFF gives -1, and
							// 0x80 gives -128.
							if (iTempC > 127)
								iTempC = iTempC - 256;
						    dTempC = iTempC.ToString();
						    // Fahrenheit is C × 1.8 + 32. For example, 0x19 (25) gives "77", and
						    // 0xFB, read as -5, gives "23".
						    double dTempF_calc = Convert.ToDouble(iTempC) * 1.8 + 32.0;
						    dTempF = dTempF_calc.ToString(pttFmt);}
						catch 
						{ 
							dTempC = "";
							dTempF = "";
						}
                        #endregion
					    break;
				    case "03":
                        #region system week
                        try
                        {
                            iSysWeek = int.Parse(sHexByte_1, System.Globalization.NumberStyles.HexNumber).ToString();
                        }
                        catch { iSysWeek = ""; }
                        #endregion
                        #region system hour
                        try
                        {
                            iSysHour = int.Parse(sHexByte_2, System.Globalization.NumberStyles.HexNumber).ToString();
                        }
                        catch { iSysHour = ""; }
                        #endregion
					    break;
				    // An unknown ID clears everything again, including CheckSum and CheckSumValid,
				    // which were set above.
				    default:
					    initVal();
					    break;
			    }

            }


        }

        //---------------------------------
        //performs exclusive OR on a byte array that is contained in a hex string
        public string XORByteArray(string sHexValue)
        {
            // Folds the bytes from left to right through XOR_Hex_Strings, so "00050A" gives "0f"
            // in lowercase. The input needs an even length of at least two; otherwise a Substring
            // call throws.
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
            // Turns each two-digit byte into eight binary characters, zero-padded on the left;
            // "0A" gives "00001010".
            string sBinString = string.Empty;
            for (int i = 0; i < hexString.Length; i += 2)
            {
                sBinString +=Convert.ToString(Convert.ToInt32(hexString.Substring(i, 2), 16), 2).PadLeft(8, '0');
            }
            return sBinString;
        }

        //---------------------------------
        private string BinaryToHex(string binString)
        {
            // Reverses HexToBinary eight bits at a time, giving two lowercase digits per byte;
            // "00001111" gives "0f".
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
            // Compares the two bit strings position by position and writes "1" where they differ,
            // so "05" and "0A" give "0f". The loop runs over the length of s1, so s2 must be at
            // least as long.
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

        //---------------------------------
        public string getModeValue(string modeID)
        {
            string ret;
            // Maps the mode codes "00", "01" and "02" to text; any other string gives an empty
            // string.
            switch (modeID)
            {
                case "00": 
                    ret = "Default Operation";
                    break;

                case "01": 
                    ret = "Activity Induced Transmit";
                    break;

                case "02": 
                    ret = "Low Duty cycle Transmit";
                    break;

                default: 
                    ret = "";
                    break;
            }

            return ret;
        }
        #endregion
    }
}
