/*
 * Decodes a 31-byte message given as 62 hex characters into readable GPS, altitude and sensor
 * values. The first 15 bytes are always decoded by a GPSMessage, and marker bytes in the remaining
 * 16 decide whether they are altitude data, sensor data or a second GPS fix. Each part is handed
 * to its own decoder (AltitudeMessage, SixteenByteMessage or a second GPSMessage), and the decoded
 * strings are copied into fields that the getters return. Decoding runs from the hex-taking
 * constructors or the ThirtyOneByteHexMsg setter, always after initVal has reset every field. A
 * failed part checksum clears both that part's flag and the overall CheckSumValid flag.
 */
using System;
using System.Windows.Forms;
using elteMex;

namespace elteMex
{
    class ThirtyOneByteMessage
    {
        /// <summary>
        /// Trimmed input hex, or "" when the trimmed length is not 62, because initVal clears it
        /// again in that case.
        /// </summary>
        private string sMessageToTranslate;
        /// <summary>
        /// "GPS_GPS", "GPS_Sensor" or "GPS_Altitude" after a decode; stays "" when the input had
        /// the wrong length.
        /// </summary>
        private string sMessageType;
        
        //first GPS part fields 
        private string sFOM_1;
        private string sFOM_descr_1;
        private string sSatCnt_1;
        private string sSatCnt_descr_1;
        private string sGPSState_1;
        private string sGPSState_descr_1;
        private string sLon_1;
        private string sLat_1;
        /// <summary>
        /// Reset to MessagesCommonLibrary.baselineDate rather than DateTime.MinValue, so a time
        /// with no decoded value compares equal to that baseline.
        /// </summary>
        private DateTime dtGPSTOM_1;
        private string iGPSTOMinSecs_1;
        private string iAcqTimeInSecs_1;
        private string iCOG_1;
        private string iSOG_1;
        
        //second GPS part fields
        private string sFOM_2;
        private string sFOM_descr_2;
        private string sSatCnt_2;
        private string sSatCnt_descr_2;
        private string sGPSState_2;
        private string sGPSState_descr_2;
        private string sLon_2;
        private string sLat_2;
        private DateTime dtGPSTOM_2;
        private string iGPSTOMinSecs_2;
        private string iAcqTimeInSecs_2;
        private string iCOG_2;
        private string iSOG_2;

        //altitude part fields
        private DateTime dtAltTOM;
        private string sAltTOMinSecs;
        private string sAltitude_mm;
        private string sAltitudeErrorEstimate_mm;

        //sensor part fields
        private string iSensorActivityCount;
        private string sSensorModeValue;
        private string sSensorModeDescription;
        private string iSensorTX_Count;
        private string dSensorBatteryVoltage;
        private string iSensorTempCelcius;
        private string iSensorSysHour;
        private string iSensorSysWeek;

        //common fields
        private string sCheckSum;
        /// <summary>
        /// Starts true in initVal and only goes false when a decoded part reports a bad checksum,
        /// so it is also true when nothing was decoded.
        /// </summary>
        private bool bCheckSumValid;
        private string sGPSCheckSum;
        private string sSensorCheckSum;
        private string sAltCheckSum;
        private string sGPS2CheckSum;

        //type specific validation results
        private bool bGPSCheckSumValid;
        private bool bAltCheckSumValid;
        private bool bSensorCheckSumValid;
        private bool bGPS2CheckSumValid;

        /// <summary>
        /// Decoder for the first 15 bytes; oGPSMsg2 decodes the tail only in the GPS_GPS case.
        /// initVal does not replace these objects, and translateMsg reassigns their hex input on
        /// each decode.
        /// </summary>
        GPSMessage oGPSMsg = new GPSMessage();
        GPSMessage oGPSMsg2 = new GPSMessage();
        /// <summary>
        /// Copied into each GPSMessage during translateMsg, so it must be set before decoding to
        /// reach GPS_1 and GPS_2.
        /// </summary>
        private string sPttGUID= "";
        private string sPttID = "";

        public ThirtyOneByteMessage()
        {
            initVal();
        }

        /// <summary>
        /// Calling Trim on a null string throws NullReferenceException. The PttGUID assignment
        /// survives the second initVal call because initVal leaves the Ptt fields alone.
        /// </summary>
        public ThirtyOneByteMessage(string ThirtyOneByteHexMsg, string inPttGUID)
        {
            initVal();
            sPttGUID = inPttGUID;
            sMessageToTranslate = ThirtyOneByteHexMsg.Trim();

            if (sMessageToTranslate.Length == 62)
            {
                translateMsg(sMessageToTranslate);
            }
            else
                initVal();
        }


        /// <summary>
        /// Same as the two-argument constructor, but PttID is also set before decoding so both GPS
        /// decoders receive it.
        /// </summary>
        public ThirtyOneByteMessage(string ThirtyOneByteHexMsg, string inPttGUID, string inPttID)
        {
            initVal();
            sPttGUID = inPttGUID;
            sPttID = inPttID;
            sMessageToTranslate = ThirtyOneByteHexMsg.Trim();

            if (sMessageToTranslate.Length == 62)
            {
                translateMsg(sMessageToTranslate);
            }
            else
                initVal();
        }

        public string messageType
        {
            get
            {
                return sMessageType;
            }
        }

        public GPSMessage GPS_1
        {
            get
            {
                return oGPSMsg;
            }
        }

        public GPSMessage GPS_2
        {
            get
            {
                return oGPSMsg2;
            }
        }

        public string ThirtyOneByteHexMsg
        {
            get
            {
                return sMessageToTranslate;
            }
            set
            {
                // Clearing first keeps values from an earlier message from mixing with the new
                // one, for example old sensor values staying after an altitude message.
                initVal();
                sMessageToTranslate = value;
                sMessageToTranslate = sMessageToTranslate.Trim();

                // Only surrounding whitespace is removed, so inner spaces or a 0x prefix make the
                // length differ from 62, and the object stays in its reset state.
                if (sMessageToTranslate.Length == 62)
                {
                    translateMsg(sMessageToTranslate);
                }
                else
                    initVal();
            }
        }

        public string GPSFigureOfMerit_prime
        {
            get
            {
                return sFOM_1;
            }
        }

        public string GPSFigureOfMeritDescription_prime
        {
            get
            {
                return sFOM_descr_1;
            }
        }

        public string GPSSatelliteCount_prime
        {
            get
            {
                return sSatCnt_1;
            }
        }

        public string GPSSatelliteCountDescription_prime
        {
            get
            {
                return sSatCnt_descr_1;
            }
        }

        public string GPSState_prime
        {
            get
            {
                return sGPSState_1;
            }
        }

        public string GPSStateDescription_prime
        {
            get
            {
                return sGPSState_descr_1;
            }
        }

        public string GPSLongitude_prime
        {
            get
            {
                return sLon_1;
            }
        }

        public string GPSLatitude_prime
        {
            get
            {
                return sLat_1;
            }
        }

        public DateTime GPSTimeOfMeasure_prime
        {
            get
            {
                return dtGPSTOM_1;
            }
        }

        public string GPSTOMInSeconds_prime
        {
            get
            {
                return iGPSTOMinSecs_1;
            }
        }

        public string GPSAcquisitionTimeInSeconds_prime
        {
            get
            {
                return iAcqTimeInSecs_1;
            }
        }

        public string GPSCourseOverGround_prime
        {
            get
            {
                return iCOG_1;
            }
        }

        public string GPSSpeedOverGround_prime
        {
            get
            {
                return iSOG_1;
            }
        }

        /// <summary>
        /// The _2 values are filled only when the tail is classified as a second GPS fix; for
        /// sensor or altitude tails they stay "" and baselineDate.
        /// </summary>
        public string GPSFigureOfMerit_2
        {
            get
            {
                return sFOM_2;
            }
        }

        public string GPSFigureOfMeritDescription_2
        {
            get
            {
                return sFOM_descr_2;
            }
        }

        public string GPSSatelliteCount_2
        {
            get
            {
                return sSatCnt_2;
            }
        }

        public string GPSSatelliteCountDescription_2
        {
            get
            {
                return sSatCnt_descr_2;
            }
        }

        public string GPSState_2
        {
            get
            {
                return sGPSState_2;
            }
        }

        public string GPSStateDescription_2
        {
            get
            {
                return sGPSState_descr_2;
            }
        }

        public string GPSLongitude_2
        {
            get
            {
                return sLon_2;
            }
        }

        public string GPSLatitude_2
        {
            get
            {
                return sLat_2;
            }
        }

        public DateTime GPSTimeOfMeasure_2
        {
            get
            {
                return dtGPSTOM_2;
            }
        }

        public string GPSTOMInSeconds_2
        {
            get
            {
                return iGPSTOMinSecs_2;
            }
        }

        public string GPSAcquisitionTimeInSeconds_2
        {
            get
            {
                return iAcqTimeInSecs_2;
            }
        }

        public string GPSCourseOverGround_2
        {
            get
            {
                return iCOG_2;
            }
        }

        public string GPSSpeedOverGround_2
        {
            get
            {
                return iSOG_2;
            }
        }

        /// <summary>
        /// Filled only for GPS_Altitude messages.
        /// </summary>
        public DateTime AltitudeTimeOfMeasure
        {
            get
            {
                return dtAltTOM;
            }
        }

        public string AltitudeTOMInSeconds
        {
            get
            {
                return sAltTOMinSecs;
            }
        }

        public string AltitudeInMM
        {
            get
            {
                return sAltitude_mm;
            }
        }

        public string AltitudeErrorEstimateInMM
        {
            get
            {
                return sAltitudeErrorEstimate_mm;
            }
        }

        /// <summary>
        /// Filled only for GPS_Sensor messages; all are copied as strings from SixteenByteMessage.
        /// </summary>
        public string SensorActivityCount
        {
            get
            {
                return iSensorActivityCount;
            }
        }

        public string SensorModeValue
        {
            get
            {
                return sSensorModeValue;
            }
        }

        public string SensorModeDescription
        {
            get
            {
                return sSensorModeDescription;
            }
        }

        public string SensorTXCount
        {
            get
            {
                return iSensorTX_Count;
            }
        }

        public string SensorBatteryVoltage
        {
            get
            {
                return dSensorBatteryVoltage;
            }
        }

        public string SensorTemperatureCelcius
        {
            get
            {
                return iSensorTempCelcius;
            }
        }

        public string SensorSystemHour
        {
            get
            {
                return iSensorSysHour;
            }
        }

        public string SensorSystemWeek
        {
            get
            {
                return iSensorSysWeek;
            }
        }
        
        public string CheckSum
        {
            get
            {
                return sCheckSum;
            }
        }

        /// <summary>
        /// Combined result: false if the first GPS part or whichever tail part was decoded failed
        /// its checksum. The per-part flags below say which one.
        /// </summary>
        public bool CheckSumValid
        {
            get
            {
                return bCheckSumValid;
            }
        }

        public bool GPSCheckSumValid
        {
            get
            {
                return bGPSCheckSumValid;
            }
        }

        public bool SensorCheckSumValid
        {
            get
            {
                return bSensorCheckSumValid;
            }
        }

        public bool AltitudeCheckSumValid
        {
            get
            {
                return bAltCheckSumValid;
            }
        }

        public bool GPS2CheckSumValid
        {
            get
            {
                return bGPS2CheckSumValid;
            }
        }

        /// <summary>
        /// Changing this after a decode does not update GPS_1 or GPS_2, because the value is copied
        /// into them only inside translateMsg.
        /// </summary>
        public string PttGUID
        {
            get
            {
                return sPttGUID;
            }
            set
            {
                sPttGUID = value;
            }
        }

        public string PttID
        {
            get
            {
                return sPttID;
            }
            set
            {
                sPttID = value;
            }
        }
        
        /// <summary>
        /// Puts every decoded field into its empty state: strings become "", times become
        /// baselineDate, and checksum flags become true. It runs before every decode so that fields
        /// of part types not present in the new message are blank.
        /// </summary>
        private void initVal()
        {
            sMessageToTranslate = "";

            // Created only to read baselineDate for the three time fields below.
            MessagesCommonLibrary ccLib = new MessagesCommonLibrary();
            sMessageType = "";

            sFOM_1 = "";
            sFOM_descr_1 = "";
            sSatCnt_1 = "";
            sSatCnt_descr_1 = "";
            sGPSState_1 = "";
            sGPSState_descr_1 = "";
            sLon_1 = "";
            sLat_1 = "";
            dtGPSTOM_1 = ccLib.baselineDate;
            iGPSTOMinSecs_1 = "";
            iAcqTimeInSecs_1 = "";
            iCOG_1 = "";
            iSOG_1 = "";

            sFOM_2 = "";
            sFOM_descr_2 = "";
            sSatCnt_2 = "";
            sSatCnt_descr_2 = "";
            sGPSState_2 = "";
            sGPSState_descr_2 = "";
            sLon_2 = "";
            sLat_2 = "";
            dtGPSTOM_2 = ccLib.baselineDate;
            iGPSTOMinSecs_2 = "";
            iAcqTimeInSecs_2 = "";
            iCOG_2 = "";
            iSOG_2 = "";

            dtAltTOM = ccLib.baselineDate;
            sAltTOMinSecs = "";
            sAltitude_mm = "";
            sAltitudeErrorEstimate_mm = "";

            iSensorActivityCount = "";
            sSensorModeValue = "";
            sSensorModeDescription = "";
            iSensorTX_Count = "";
            dSensorBatteryVoltage = "";
            iSensorTempCelcius = "";
            iSensorSysHour = "";
            iSensorSysWeek = "";

            sCheckSum = "";
            // Flags start true so that the decoding step below only ever has to clear them on
            // failure.
            bCheckSumValid = true;

            sSensorCheckSum = "";
            bSensorCheckSumValid = true;
            sAltCheckSum = "";
            bAltCheckSumValid = true;

            sGPSCheckSum = "";
            bGPSCheckSumValid = true;
            sGPS2CheckSum = "";
            bGPS2CheckSumValid = true;
        }

        /// <summary>
        /// Decodes the first 15 bytes as GPS, then reads marker bytes in the 16-byte tail to choose
        /// one of three decoders for it. Only that decoder's fields are filled and only its
        /// checksum is checked, alongside the first GPS part.
        /// </summary>
        private void translateMsg(string inVal)
        {
            SixteenByteMessage oSensorMsg = new SixteenByteMessage();
            AltitudeMessage oAltMsg = new AltitudeMessage();

            string sLastByte = "";
            string s1stByte = "";
            string s5thByte = "";
            string s9thByte = "";
            string s13thByte = "";
            string sRestOfMsg = "";
            
            // Repeats the callers' length check, so a call with any other length leaves every
            // field unchanged.
            if (inVal.Length == 62)
            {
                //extract full GPS data
                oGPSMsg.FifteenByteHexMsg = inVal.Substring(0, 30);
                // The Ptt values are assigned after the hex string; the decoded values are read
                // from oGPSMsg right after.
                oGPSMsg.PttGUID = sPttGUID;
                oGPSMsg.PttID = PttID;
                sFOM_1 = oGPSMsg.FOM;
                sFOM_descr_1 = oGPSMsg.FOM_Description;
                sSatCnt_1 = oGPSMsg.SatelliteCount;
                sSatCnt_descr_1 = oGPSMsg.SatelliteCount_Description;
                sGPSState_1 = oGPSMsg.GPSState;
                sGPSState_descr_1 = oGPSMsg.GPSState_Description;
                sLon_1 = oGPSMsg.Longitude;
                sLat_1 = oGPSMsg.Latitude;
                dtGPSTOM_1 = oGPSMsg.TOM_DateTime;
                iGPSTOMinSecs_1 = oGPSMsg.TOM_inSeconds;
                iAcqTimeInSecs_1 = oGPSMsg.AcquisitionTime;
                iCOG_1 = oGPSMsg.CourseOverGround;
                iSOG_1 = oGPSMsg.SpeedOverGround_inKnots;

                if (!oGPSMsg.CheckSumValid)
                {
                    bCheckSumValid = false;
                    bGPSCheckSumValid = false;
                }


                //determine message type
                //the part after the GPS data is altitude data if its first byte is E0 and its last byte is 00,
                //sensor data if its first byte is 00 and its 5th, 9th and 13th bytes are 01, 02 and 03,
                //otherwise a second GPS fix

                s1stByte = inVal.Substring(30, 2);
                // Tail byte n (1-based) starts at hex index 30 + 2(n-1): byte 1 at 30, byte 5 at
                // 38, byte 9 at 46, byte 13 at 54. Index 58 is tail byte 15 (message byte 30), so
                // the final byte at 60–61 is not examined here.
                sLastByte = inVal.Substring(58, 2);
                s5thByte = inVal.Substring(38, 2);
                s9thByte = inVal.Substring(46, 2);
                s13thByte = inVal.Substring(54, 2);

                // Altitude is tested first. The sensor test needs "00" as the first tail byte, so
                // the two tests cannot both match. Any tail matching neither is decoded as a
                // second GPS fix. Comparisons are case-sensitive, so "e0" does not count as "E0".
                if (s1stByte == "E0" && sLastByte == "00")
                {
                    sMessageType = thisMessageType(3);
                    // Hex indices 32 to 57 are 13 bytes: tail bytes 2 to 14. The E0 marker is
                    // skipped, and the byte checked as 00 plus the final byte are left out.
                    sRestOfMsg = inVal.Substring(32, 26);

                    //create and populate altitude message
                    oAltMsg.ThirteenByteHexMsg = sRestOfMsg;
                    dtAltTOM = oAltMsg.TOM_DateTime;
                    sAltTOMinSecs = oAltMsg.TOM_inSeconds;
                    sAltitude_mm = oAltMsg.Altitude_mm;
                    sAltitudeErrorEstimate_mm = oAltMsg.AltitudeErrorEstimate_mm;
                    if (!oAltMsg.CheckSumValid)
                    {
                        bCheckSumValid = false;
                        bAltCheckSumValid = false;
                    }
                }

                else if (s1stByte == "00" && s5thByte == "01" && s9thByte == "02" && s13thByte == "03")
                {
                    sMessageType = thisMessageType(2);
                    // The whole 16-byte tail (indices 30 to 61), including its 00 marker, goes to
                    // the sensor decoder.
                    sRestOfMsg = inVal.Substring(30, 32);

                    //create and populate sensor message
                    oSensorMsg.SixteenByteHexMsg = sRestOfMsg;

                    iSensorActivityCount = oSensorMsg.ActivityCount;
                    sSensorModeValue = oSensorMsg.Mode;
                    sSensorModeDescription = oSensorMsg.ModeDescription;
                    iSensorTX_Count = oSensorMsg.TX_Count;
                    dSensorBatteryVoltage = oSensorMsg.Battery_voltage;
                    iSensorTempCelcius = oSensorMsg.TemperatureCelcius;
                    iSensorSysHour = oSensorMsg.SysHour;
                    iSensorSysWeek = oSensorMsg.SysWeek;

                    if (!oSensorMsg.CheckSumValid)
                    {
                        bCheckSumValid = false;
                        bSensorCheckSumValid = false;
                    }
                }
   
                else 
                {
                    sMessageType = thisMessageType(1);
                    // Hex indices 30 to 59 are 15 bytes, the same size as the first GPS part. The
                    // message's final byte is not passed on.
                    sRestOfMsg = inVal.Substring(30, 30);
                    
                    //extract second GPS data
                    oGPSMsg2.FifteenByteHexMsg = sRestOfMsg;
                    oGPSMsg2.PttGUID = sPttGUID;
                    oGPSMsg2.PttID = PttID;

                    sFOM_2 = oGPSMsg2.FOM;
                    sFOM_descr_2 = oGPSMsg2.FOM_Description;
                    sSatCnt_2 = oGPSMsg2.SatelliteCount;
                    sSatCnt_descr_2 = oGPSMsg2.SatelliteCount_Description;
                    sGPSState_2 = oGPSMsg2.GPSState;
                    sGPSState_descr_2 = oGPSMsg2.GPSState_Description;
                    sLon_2 = oGPSMsg2.Longitude;
                    sLat_2 = oGPSMsg2.Latitude;
                    dtGPSTOM_2 = oGPSMsg2.TOM_DateTime;
                    iGPSTOMinSecs_2 = oGPSMsg2.TOM_inSeconds;
                    iAcqTimeInSecs_2 = oGPSMsg2.AcquisitionTime;
                    iCOG_2 = oGPSMsg2.CourseOverGround;
                    iSOG_2 = oGPSMsg2.SpeedOverGround_inKnots;

                    // Only this tail's checksum is checked; the first GPS part's result was
                    // already folded into bCheckSumValid above.
                    if (!oGPSMsg2.CheckSumValid)
                    {
                        bCheckSumValid = false;
                        bGPS2CheckSumValid = false;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the classification index to the text stored in messageType: 1 gives "GPS_GPS", 2
        /// gives "GPS_Sensor" and 3 gives "GPS_Altitude".
        /// </summary>
        private string thisMessageType(int indexVal)
        {
            //1 = gps, 2 = sensor, 3 = altitude

            string sMT = "";
	            
	        switch (indexVal)
	        {
	            case 1: 
                    sMT = "GPS_GPS";
	                break;
	            case 2:
                    sMT = "GPS_Sensor";
	                break;

                case 3:
                    sMT = "GPS_Altitude";
                    break;

                // Any index other than 1, 2 or 3 yields the literal "error".
                default:
                    sMT = "error";
                    break;
	        }
            return sMT;
        }

    }
}
