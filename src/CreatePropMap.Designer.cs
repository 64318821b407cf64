namespace Seltavex.SharePoint.BulkDocUpdate
{
    partial class CreatePropMap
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblWebUrl = new System.Windows.Forms.Label();
            this.txtWebUrl = new System.Windows.Forms.TextBox();
            this.btnDocLib = new System.Windows.Forms.Button();
            this.lblDocLib = new System.Windows.Forms.Label();
            this.cmbdocLib = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lblWebUrl
            // 
            this.lblWebUrl.AutoSize = true;
            this.lblWebUrl.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblWebUrl.Location = new System.Drawing.Point(12, 15);
            this.lblWebUrl.Name = "lblWebUrl";
            this.lblWebUrl.Size = new System.Drawing.Size(52, 15);
            this.lblWebUrl.TabIndex = 0;
            this.lblWebUrl.Text = "Web Url";
            // 
            // txtWebUrl
            // 
            this.txtWebUrl.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
            this.txtWebUrl.Location = new System.Drawing.Point(100, 12);
            this.txtWebUrl.Name = "txtWebUrl";
            this.txtWebUrl.Size = new System.Drawing.Size(360, 21);
            this.txtWebUrl.TabIndex = 1;
            // 
            // btnDocLib
            // 
            this.btnDocLib.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnDocLib.Location = new System.Drawing.Point(466, 11);
            this.btnDocLib.Name = "btnDocLib";
            this.btnDocLib.Size = new System.Drawing.Size(126, 22);
            this.btnDocLib.TabIndex = 2;
            this.btnDocLib.Text = "Load  Doc Libraries";
            this.btnDocLib.UseVisualStyleBackColor = true;
            this.btnDocLib.Click += new System.EventHandler(this.btnDocLib_Click);
            // 
            // lblDocLib
            // 
            this.lblDocLib.AutoSize = true;
            this.lblDocLib.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDocLib.Location = new System.Drawing.Point(12, 48);
            this.lblDocLib.Name = "lblDocLib";
            this.lblDocLib.Size = new System.Drawing.Size(73, 15);
            this.lblDocLib.TabIndex = 3;
            this.lblDocLib.Text = "Doc Library";
            // 
            // cmbdocLib
            // 
            this.cmbdocLib.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
            this.cmbdocLib.FormattingEnabled = true;
            this.cmbdocLib.Location = new System.Drawing.Point(100, 45);
            this.cmbdocLib.Name = "cmbdocLib";
            this.cmbdocLib.Size = new System.Drawing.Size(360, 23);
            this.cmbdocLib.TabIndex = 4;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnSave.Location = new System.Drawing.Point(364, 84);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(111, 22);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(481, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(111, 22);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CreatePropMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 118);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmbdocLib);
            this.Controls.Add(this.lblDocLib);
            this.Controls.Add(this.btnDocLib);
            this.Controls.Add(this.txtWebUrl);
            this.Controls.Add(this.lblWebUrl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreatePropMap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Property Map File";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.Label lblWebUrl;
        private System.Windows.Forms.TextBox txtWebUrl;
        private System.Windows.Forms.Button btnDocLib;
        private System.Windows.Forms.Label lblDocLib;
        private System.Windows.Forms.ComboBox cmbdocLib;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
