/*
 * Builds a timestamped text log file name from a program number and an optional suffix, and
 * resolves the log directory from the logFilePath user setting. The first constructor only
 * computes generatedFileName, logPath and fileNameWithPath for the caller to use. The other two
 * also write a string or a list of lines to that file at once. Each constructor calls setAppPath
 * before joining any path, because appPath is filled only there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using elteMex;

namespace elteMex
{
    class createLogFile
    {
        dbInterface dbInt;
        string appPath;

        string newPath;

        string SelectedProgramNumber;

        string _generatedFileName;
        string _logPath;
        string _fileNameWithPath;

        /// <summary>
        /// Runs outside any try, so a null sOptSuffix reaches the caller as an exception; no file
        /// is created here.
        /// </summary>
        public createLogFile(string sProgramNumber, string sOptSuffix)
        {
            SelectedProgramNumber = sProgramNumber;

            generatedFileName = setDefFileName();
            if (sOptSuffix.Length > 0) generatedFileName = generatedFileName + "_" + sOptSuffix;
            generatedFileName += ".txt";

            setAppPath();
            // The backslash that setAppPath appends lets plain concatenation form the full path;
            // if appPath was left unset, both values become just the bare file name.
            logPath = appPath;
            fileNameWithPath = logPath + generatedFileName;
        }

        public createLogFile(string sInData, string sProgramNumber, 
            dbInterface dbInterface, string sOptSuffix)
        {
            dbInt = dbInterface;
            SelectedProgramNumber = sProgramNumber;
            // Every error, including the wrapped write exception, is swallowed here, so a failed
            // write gives the caller no signal.
            try
            {
                setAppPath();
                string thisFileName = setDefFileName();
                if (sOptSuffix.Length > 0) thisFileName = thisFileName + "_" + sOptSuffix;
                thisFileName += ".txt";
                dataFileFromString(thisFileName, sInData);
            }
            catch { }
        }

        public createLogFile(List<string> list_InData, string sProgramNumber, 
            dbInterface dbInterface, string sOptSuffix)
        {
            dbInt = dbInterface;
            SelectedProgramNumber = sProgramNumber;
            try
            {
                setAppPath();
                string thisFileName = setDefFileName();
                if (sOptSuffix.Length > 0) thisFileName = thisFileName + "_" + sOptSuffix;
                thisFileName += ".txt";
                dataFileFromListArr(thisFileName, list_InData);
            }
            catch { }
        }

        #region Constructors_and_Destructors


        /// <summary>
        /// Generated log file name from program number and UTC timestamp.
        /// </summary>
        public string generatedFileName
        {
            get { return _generatedFileName; }
            set { _generatedFileName = value; }
        }
        /// <summary>
        /// Default path to log from user.config value.
        /// </summary>
        public string logPath
        {
            get { return _logPath; }
            set { _logPath = value; }
        }
        /// <summary>
        /// Full file name (path includeed) to log file.
        /// </summary>
        public string fileNameWithPath
        {
            get { return _fileNameWithPath; }
            set { _fileNameWithPath = value; }
        }
        /// <summary>
        /// Set default log file name from program number and UTC timestamp.
        /// </summary>
        private string setDefFileName()
        {
            string temp;

            // Local time is converted to UTC, so names do not depend on the machine's time zone;
            // each part below is zero-padded to two digits.
            DateTime curDate = System.DateTime.Now.ToUniversalTime();
            temp = curDate.Month.ToString();

            // For program number P7 at 09:04:07 UTC on day 5 of month 3, the steps give P7_
            // followed by the year, then 0305_090407; no extension is added here.
            string r = SelectedProgramNumber + "_" + curDate.Year.ToString();

            if (curDate.Month < 10) temp = "0" + curDate.Month.ToString();
            r += temp;

            temp = curDate.Day.ToString();

            if (curDate.Day < 10) temp = "0" + curDate.Day.ToString();
            r = r + temp + "_";

            temp = curDate.Hour.ToString();
            if (curDate.Hour < 10) temp = "0" + curDate.Hour.ToString();
            r += temp;

            temp = curDate.Minute.ToString();
            if (curDate.Minute < 10) temp = "0" + curDate.Minute.ToString();
            r += temp;

            temp = curDate.Second.ToString();
            if (curDate.Second < 10) temp = "0" + curDate.Second.ToString();

            r += temp;

            return r;
        }

        /// <summary>
        /// Allow for use specified path to override user.config default.
        /// </summary>
        private void setAppPath()
        {
            // A missing directory is created first, and CreateDirectory also creates any missing
            // parent folders.
            if (!System.IO.Directory.Exists(Properties.Settings.Default.logFilePath))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(Properties.Settings.Default.logFilePath);
                    appPath = Properties.Settings.Default.logFilePath + @"\";
                }
                catch
                {
                    // If creating the directory fails, the setting falls back to C:\ and a
                    // frmLogFilePath dialog is shown; the setting is read again afterwards, and
                    // appPath is set only when the dialog returns OK, otherwise it keeps its
                    // previous value.
                    Properties.Settings.Default.logFilePath = @"C:\";

                    frmLogFilePath opt = new frmLogFilePath(false);
                    if (opt.ShowDialog() == DialogResult.OK)
                    {
                        appPath = Properties.Settings.Default.logFilePath + @"\";
                    }

                }
            }
            else
            {
                appPath = Properties.Settings.Default.logFilePath + @"\";
            }

        }
        /// <summary>
        /// Write log data from common string to selected path/filename.
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="FileContent"></param>
        private void dataFileFromString(string FileName, string FileContent)
        {
            try
            {
                // File.CreateText overwrites any existing file of that name, and names differ only
                // by the second, so two logs with the same program number and suffix in one second
                // share a file.
                using (StreamWriter SW = System.IO.File.CreateText(appPath + FileName))
                {
                    SW.WriteLine(FileContent);
                    SW.Close();
                }
            }
            catch (Exception ex)
            {
                // Wraps the error with a fixed message and keeps the original as InnerException;
                // the constructors that call this method discard it.
                throw new Exception(("Failure to create log [createLogFile ln 159]."),
                    ex);
            }
        }
        private void dataFileFromListArr(string FileName, List<string> list_FileContent)
        {
            try
            {
                using (StreamWriter SW = System.IO.File.CreateText(appPath + FileName))
                {
                    // Each entry becomes one line, and an empty list still leaves an empty file.
                    for (int i = 0; i < list_FileContent.Count; i++)
                    {
                        SW.WriteLine(list_FileContent[i]);
                    }
                    SW.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(("Failure to create log [createLogFile ln 203]."),
                    ex);
            }
        }
                
        #endregion Constructors_and_Destructors

    }
}
