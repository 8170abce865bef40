namespace elteMex
{
    partial class frmDatabaseInit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.butCreate = new System.Windows.Forms.Button();
            this.butOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "No database is connected. Create a new database or open an existing one.";
            // 
            // butCreate
            // 
            this.butCreate.Location = new System.Drawing.Point(15, 55);
            this.butCreate.Name = "butCreate";
            this.butCreate.Size = new System.Drawing.Size(140, 25);
            this.butCreate.TabIndex = 1;
            this.butCreate.Text = "Create New Database";
            this.butCreate.UseVisualStyleBackColor = true;
            this.butCreate.Click += new System.EventHandler(this.butCreate_Click);
            // 
            // butOpen
            // 
            this.butOpen.Location = new System.Drawing.Point(172, 55);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(140, 25);
            this.butOpen.TabIndex = 2;
            this.butOpen.Text = "Open Database";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            // 
            // frmDatabaseInit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 95);
            this.Controls.Add(this.butOpen);
            this.Controls.Add(this.butCreate);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDatabaseInit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butCreate;
        private System.Windows.Forms.Button butOpen;
    }
}
