/*
 * Decodes a hex message of 32 or 38 characters by cutting its first 32 characters into four
 * 8-character segments and handing each in turn to one reused FourByteMessage. Each segment's ID
 * ("00" to "03") picks which decoded values are copied into this object's string fields. A segment
 * with any other ID is skipped, so fields it would have filled keep the defaults from initVal. The
 * checksum flag is shared across all four segments and ends false if any recognized segment fails
 * its check.
 */
using System;

namespace elteMex
{
    class SixteenByteMessage
    {
        // Declarations

        private string sMessageToTranslate;

        /// <summary>
        /// Parsing and initVal never touch these or MessageDTS, so they survive assigning a new
        /// message through SixteenByteHexMsg.
        /// </summary>
        private string sPttGUID = "";
        private string sPttID = "";

        /// <summary>
        /// Decoded values are kept as strings; numeric ones default to "0" and text ones to "".
        /// </summary>
        private string sID, sMode, sModeDescription, iActivityCount, iTX_Count, dVbat,
            iTempC, dTempF, iSysWeek, iSysHour, sCheckSum;

        private bool bCheckSumValid;

        private DateTime sMessageDTS;

        public SixteenByteMessage()
        {
            initVal();
        }

        public SixteenByteMessage(string SixteenByteHexMsg)
        {
            initVal();
            // A null argument throws at Trim; surrounding whitespace does not count toward the
            // length check.
            sMessageToTranslate = SixteenByteHexMsg.Trim();
            // A 38-character input is accepted, but only characters 0 to 31 are ever read; the
            // last six are ignored.
            if (sMessageToTranslate.Length == 32 || sMessageToTranslate.Length == 38)
            {
                translate16ByteMsg(sMessageToTranslate);
            }
            else
                initVal();
        }

        public string SixteenByteHexMsg
        {
            get { return sMessageToTranslate; }
            set 
            {
                // Clearing first keeps values from an earlier message from leaking into a shorter
                // or partial one.
                initVal();
                sMessageToTranslate = value;
                sMessageToTranslate = sMessageToTranslate.Trim();
                if (sMessageToTranslate.Length == 32 || sMessageToTranslate.Length == 38)
                {
                    translate16ByteMsg(sMessageToTranslate);
                }
                else
                    initVal();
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
            get { return iTempC; }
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
        
        private void initVal()
        {
            sID = "";
            sMode = "";
            sModeDescription = "";
            iActivityCount = "0";
            iTX_Count = "0";
            dVbat = "0";
            iTempC = "0";
            dTempF = "0";
            iSysWeek = "0";
            iSysHour = "0";
            sCheckSum = "";
            // Starts true so only a failing recognized segment can clear it; a rejected-length
            // message therefore reports a valid checksum.
            bCheckSumValid = true;
        }

        private void translate16ByteMsg(string inVal)
        {
            FourByteMessage cFourByteMessage = new FourByteMessage();

            if (inVal.Length == 32 || inVal.Length == 38)
            {
                // Segments are taken at offsets 0, 8, 16 and 24, each 8 characters long.
                cFourByteMessage.FourByteHexMsg = inVal.Substring(0, 8);
                setPropsFrom4ByteMsgObject(cFourByteMessage);

                cFourByteMessage.FourByteHexMsg = inVal.Substring(8, 8);
                setPropsFrom4ByteMsgObject(cFourByteMessage);

                cFourByteMessage.FourByteHexMsg = inVal.Substring(16, 8);
                setPropsFrom4ByteMsgObject(cFourByteMessage);

                cFourByteMessage.FourByteHexMsg = inVal.Substring(24, 8);
                setPropsFrom4ByteMsgObject(cFourByteMessage);

            }
        }

        private void setPropsFrom4ByteMsgObject(FourByteMessage objIn)
        {
            // Keyed on the segment's own ID, not its position, so segments may arrive in any
            // order; a repeated ID overwrites the values from its earlier segment.
            switch (objIn.ID)
            {
                case "00":
                    // sID is overwritten by each recognized segment, so it ends as the ID of the
                    // last one decoded, for example "03" when all four are present in order.
                    sID = objIn.ID;
                    sMode = objIn.Mode;
                    sModeDescription = objIn.ModeDescription;
                    iActivityCount = objIn.ActivityCount;
                    if (!objIn.CheckSumValid)
                        bCheckSumValid = false;

                    break;
                case "01":
                    sID = objIn.ID;
                    iTX_Count = objIn.TX_Count;
                    if (!objIn.CheckSumValid)
                        bCheckSumValid = false;
                    break;
                case "02":
                    sID = objIn.ID;
                    dVbat = objIn.Battery_voltage;
                    iTempC = objIn.TemperatureCelcius;
                    dTempF = objIn.TemperatureFahrenheit;
                    if (!objIn.CheckSumValid)
                        bCheckSumValid = false;
                    break;
                case "03":
                    sID = objIn.ID;
                    iSysWeek = objIn.SysWeek;
                    iSysHour = objIn.SysHour;
                    if (!objIn.CheckSumValid)
                        bCheckSumValid = false;
                    break;

            }

        }

    }
}
