/*
 * Dialog that edits the log file directory kept in application settings. The constructor loads the
 * stored path. The "..." button, or a click on the read-only text box, opens a folder browser.
 * Save writes the setting and persists it, while Cancel closes without saving.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace elteMex
{
    public partial class frmLogFilePath : Form
    {
        public frmLogFilePath(bool isFirst)
        {
            InitializeComponent();

            txtDbPath.Text = Properties.Settings.Default.logFilePath;
        }



        private void butSave_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.logFilePath = txtDbPath.Text;
            // Save persists the setting; without it the new path would last only for the current
            // run.
            Properties.Settings.Default.Save();

            this.Close();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.CreateDir();
        }

        private void CreateDir()
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();

            // The browser starts at the current path only when that directory exists; otherwise it
            // opens at its own default.
            if (!String.IsNullOrEmpty(txtDbPath.Text))
            {
                if (System.IO.Directory.Exists(txtDbPath.Text))
                {
                    fb.SelectedPath = txtDbPath.Text;
                }
            }
            DialogResult fbResult = fb.ShowDialog();
            if (fbResult == DialogResult.OK)
            {
                txtDbPath.Text = fb.SelectedPath;
            }
            fb.Dispose();
        }

        private void txtDbPath_Click(object sender, EventArgs e)
        {
            this.CreateDir();
        }
    }
}
