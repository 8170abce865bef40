/*
 * Lets the user view and change two settings in config.xml, which sits in the application's
 * startup folder: the database path and whether system time is shown. The constructor loads both
 * into the form. The path can be changed only through an Access .mdb file dialog. Save writes both
 * settings back and closes the form, and Cancel closes it without writing.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;


namespace elteMex
{
    public partial class frmEditConfig : Form
    {
        /// <summary>
        /// config.xml must exist with databasePath and showsystime directly under the root element.
        /// Otherwise SelectSingleNode returns null and reading InnerText throws. Any showsystime
        /// text other than "0" checks the box.
        /// </summary>
        public frmEditConfig()
        {
            InitializeComponent();

            string StartUpPath = Application.StartupPath;
            XmlDocument config_xmlDoc = new XmlDocument();

            config_xmlDoc.Load(StartUpPath + "/config.xml");
            XmlNode config_xmlRootNode = config_xmlDoc.DocumentElement;

            XmlNode dbPath = config_xmlRootNode.SelectSingleNode("databasePath");
            txtDbPath.Text = dbPath.InnerText;
            dbPath = config_xmlRootNode.SelectSingleNode("showsystime");
            if (dbPath.InnerText == "0")
            {
                chkShowSystime.Checked = false;
            }
            else
            {
                chkShowSystime.Checked = true;
            }
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless the path names an existing file; otherwise a message is
            // shown and the form stays open.
            if (File.Exists(txtDbPath.Text))
            {
                string StartUpPath = Application.StartupPath;
                XmlDocument config_xmlDoc = new XmlDocument();

                // The file is loaded again rather than kept from the constructor, and only the two
                // nodes change, so other elements in config.xml are kept.
                config_xmlDoc.Load(StartUpPath + "/config.xml");
                XmlNode config_xmlRootNode = config_xmlDoc.DocumentElement;

                XmlNode dbPath = config_xmlRootNode.SelectSingleNode("databasePath");
                dbPath.InnerText = txtDbPath.Text;
                dbPath = config_xmlRootNode.SelectSingleNode("showsystime");
                if (chkShowSystime.Checked == true)
                {
                    dbPath.InnerText = "1";
                }
                else
                {
                    dbPath.InnerText = "0";
                }
                config_xmlDoc.Save(StartUpPath + "/config.xml");

                this.Close();
            }
            else
            {
                MessageBox.Show("Invalid database path.");
            }
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtDbPath_Click(object sender, EventArgs e)
        {
            getFilePath();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            getFilePath();
        }

        /// <summary>
        /// Cancelling the dialog leaves the current path unchanged, and the text box is read-only,
        /// so this dialog is the only way to change the path.
        /// </summary>
        private void getFilePath()
        {
            openFileDialog1.Filter = "Access Database|*.mdb";
            DialogResult r = openFileDialog1.ShowDialog();
            if (r == System.Windows.Forms.DialogResult.OK)
            {
                txtDbPath.Text = openFileDialog1.FileName;
            }

        }
    }
}
