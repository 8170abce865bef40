using System;
using System.Text.RegularExpressions;
using System.Web; // need to add a ref to System.Web to use this
using System.Globalization;
using System.Linq;


namespace elteMex
{
    class MessagesCommonLibrary
    {
        // 01/00/12:34:56,  <-- why is the date 00? by spec, 01 is the first day of the month
        // 01/00/11:27:53, 
        // (MM/DD/hh:mm:ss)


        public Boolean IsDate(string sDate)
        {
            //  "MM.dd.yyyy"
            //  "MM/dd/yyyy"
            CultureInfo prov = CultureInfo.CreateSpecificCulture("en-US");
            DateTimeStyles style = DateTimeStyles.None;
            DateTime result;

            // Dots become slashes so "MM.dd.yyyy" parses like "MM/dd/yyyy" under en-US.
            string sNewDate = sDate.Replace(".", "/");

            if (DateTime.TryParse(sNewDate, prov, style, out result))
                return true;
            else
                return false;
        }
        public int GetBits(byte b, int offset, int count)
        {
            // Example: b=0xB4, offset 2, count 3 gives 5.
            return (b >> offset) & ((1 << count) - 1);
        }

        public double HexToDecimalDegrees(string inVal)
        {
            double dRetval = double.NaN;
            try
            {
                // Parses as 24-bit two's complement; values above 8388608 are negative. Example:
                // "FFFFFF" gives 16777215, then -1, then -0.0001 degrees.
                Int32 num = int.Parse(inVal, NumberStyles.HexNumber);
                if (num > 8388608)
                {
                    num = (16777215 - num) + 1;
                    num = -num;
                }
                // One unit is 0.0001 degrees, so "0003E8" (1000) gives 0.1 degrees.
                double d = Convert.ToDouble(num) * 0.0001;

                dRetval = d;
            }
            catch
            {
            }

            // Returns NaN when the text is not hex or is null, so it is not taken for 0 degrees.
            return dRetval;
        }

        private static DateTime dtBaselineDate = System.Convert.ToDateTime("1/1/1970 00:00:00");
        public DateTime baselineDate
        {
            get
            {
                return dtBaselineDate;
            }
        }

        public DateTime HexToTOM(string inVal)
        {
            //  01/00/12:34:56,    '<--why is the date 00? by spec, 01 is the first day of the month
            DateTime dtTOM = baselineDate;
            //   now math :-)
            // "The binary value for MM/DD/hh:mm:ss is a 32bit value referencing an offset from 1/1/1970"
            Int32 num = int.Parse(inVal, NumberStyles.HexNumber);
            // The hex value is seconds since 1970; "0000003C" gives 00:01:00 on 1/1/1970.
            dtTOM = dtTOM.AddSeconds(num);

            return dtTOM;

        }

        public bool is2CharHex(string inVal)
        {
            bool bValidHexVal = true;
            Regex regexHex = new Regex("^[A-Fa-f0-9]*$");
            try
            {
                // Only exactly two characters pass, so "A" and "ABC" are rejected, and null falls
                // into the catch.
                if (inVal.Length == 2)
                {
                    char firstchar = inVal[0];
                    var matchHex = regexHex.Match(inVal);
                    if (matchHex.Success == false)
                        bValidHexVal = false;
                }
                else
                    bValidHexVal = false;
            }
            catch
            {
                bValidHexVal = false;
            }
            return bValidHexVal;
        }

        public bool validHexDataMessage(string[] inSplitArr)
        {
            bool bValidHexMessage = true;
            string onestr = string.Empty;

            // The first three fields are skipped; every later field must be two-digit hex.
            for (int x = 3; x < inSplitArr.Count(); x++)
            {
                onestr = inSplitArr[x];
                if (!is2CharHex(onestr))
                {
                    bValidHexMessage = false;
                    // Setting x to the count ends the loop at the first bad field.
                    x = inSplitArr.Count();
                }
            }
            return bValidHexMessage;
        }
    }
}
