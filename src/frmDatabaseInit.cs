using System;
using System.Windows.Forms;

namespace elteMex
{
    /// <summary>
    /// Shown at start when no database is connected: creates a new database or opens one.
    /// </summary>
    public partial class frmDatabaseInit : Form
    {
        public Form1 pform;

        public frmDatabaseInit()
        {
            InitializeComponent();
        }

        private void butCreate_Click(object sender, EventArgs e)
        {
            this.Close();
            pform.createNewDatabaseInt();
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            this.Close();
            pform.changeDatabaseToolAction();
        }
    }
}
