using System;
using System.Windows.Forms;
using System.Data;

namespace elteMex
{
    public partial class frmKMLExport : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmboLabel;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private CheckBox chkIncludeLines;
        private dbInterface _dbInt;
        private DataTable _tbl;
        private bool _doDopp;
        private string _txt;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKMLExport));
            this.label1 = new System.Windows.Forms.Label();
            this.cmboLabel = new System.Windows.Forms.ComboBox();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.chkIncludeLines = new CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Point Labels";
            // 
            // cmboLabel
            // 
            this.cmboLabel.FormattingEnabled = true;
            this.cmboLabel.Items.AddRange(new object[] {
            "Sensor ID",
            "Date/Time Stamp"});
            this.cmboLabel.Location = new System.Drawing.Point(96, 23);
            this.cmboLabel.Name = "cmboLabel";
            this.cmboLabel.Size = new System.Drawing.Size(121, 21);
            this.cmboLabel.TabIndex = 3;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(115, 86);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 4;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.Location = new System.Drawing.Point(196, 86);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 5;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // chkIncludeLines
            // 
            this.chkIncludeLines.AutoSize = true;
            this.chkIncludeLines.Location = new System.Drawing.Point(97, 55);
            this.chkIncludeLines.Name = "chkIncludeLines";
            this.chkIncludeLines.Size = new System.Drawing.Size(89, 17);
            this.chkIncludeLines.TabIndex = 6;
            this.chkIncludeLines.Text = "Include Lines";
            this.chkIncludeLines.UseVisualStyleBackColor = true;
            // 
            // frmKMLExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(283, 122);
            this.Controls.Add(this.chkIncludeLines);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.cmboLabel);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmKMLExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KML Export";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        public frmKMLExport(dbInterface dbInt, DataTable tbl, string txt, bool doDop)
        {
            InitializeComponent();
            _dbInt = dbInt;
            _tbl = tbl;
            _doDopp = doDop;
            _txt = txt;
            cmboLabel.Text = "Sensor ID";

        }

        private void butCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (_doDopp)
            {
                _dbInt.ExportDoppler2KML(_txt, _tbl, cmboLabel.Text, chkIncludeLines.Checked);
            }
            else
            {
                _dbInt.ExportGPS2KML(_txt, _tbl, cmboLabel.Text, chkIncludeLines.Checked);
            }
            this.Close();

        }

    }//End Main Class

}//End Namespace
