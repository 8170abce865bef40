using System;
using System.Data;
using System.Windows.Forms;

namespace elteMex
{
    /// <summary>
    /// Lists the GPS and Doppler fixes found by the map's identify tool.
    /// </summary>
    public partial class frmIdentifyDetail : Form
    {
        public DataTable dispDataTable;
        public DataTable dispDopDataTable;

        public frmIdentifyDetail()
        {
            InitializeComponent();
        }

        private void frmIdentifyDetail_Load(object sender, EventArgs e)
        {
            dGridGPS.DataSource = dispDataTable;
            dGridDoppler.DataSource = dispDopDataTable;
        }
    }
}
