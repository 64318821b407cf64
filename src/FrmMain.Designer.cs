namespace Seltavex.SharePoint.BulkDocUpdate
{
    partial class FrmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.txtWebUrl = new System.Windows.Forms.TextBox();
            this.lblDocLib = new System.Windows.Forms.Label();
            this.chkIncMtData = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbdocLib = new System.Windows.Forms.ComboBox();
            this.btnDocLib = new System.Windows.Forms.Button();
            this.fldDiag = new System.Windows.Forms.FolderBrowserDialog();
            this.txtRootFld = new System.Windows.Forms.TextBox();
            this.btnRootFld = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkCreateFolderDocLib = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createPropertyMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createPropertyValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyMapFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyValueFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.prgBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // txtWebUrl
            // 
            this.txtWebUrl.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWebUrl.Location = new System.Drawing.Point(134, 10);
            this.txtWebUrl.Name = "txtWebUrl";
            this.txtWebUrl.Size = new System.Drawing.Size(759, 21);
            this.txtWebUrl.TabIndex = 3;
            // 
            // lblDocLib
            // 
            this.lblDocLib.AutoSize = true;
            this.lblDocLib.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocLib.Location = new System.Drawing.Point(21, 13);
            this.lblDocLib.Name = "lblDocLib";
            this.lblDocLib.Size = new System.Drawing.Size(52, 15);
            this.lblDocLib.TabIndex = 2;
            this.lblDocLib.Text = "Web Url";
            // 
            // chkIncMtData
            // 
            this.chkIncMtData.AutoSize = true;
            this.chkIncMtData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.chkIncMtData.Location = new System.Drawing.Point(154, 6);
            this.chkIncMtData.Name = "chkIncMtData";
            this.chkIncMtData.Size = new System.Drawing.Size(15, 14);
            this.chkIncMtData.TabIndex = 1;
            this.chkIncMtData.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnOk.Location = new System.Drawing.Point(819, 599);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(111, 22);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Upload";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(938, 599);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(111, 22);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(21, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 15);
            this.label2.TabIndex = 7;
            this.label2.Text = "Doc Library";
            // 
            // cmbdocLib
            // 
            this.cmbdocLib.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
            this.cmbdocLib.FormattingEnabled = true;
            this.cmbdocLib.Location = new System.Drawing.Point(134, 42);
            this.cmbdocLib.Name = "cmbdocLib";
            this.cmbdocLib.Size = new System.Drawing.Size(759, 23);
            this.cmbdocLib.TabIndex = 8;
            // 
            // btnDocLib
            // 
            this.btnDocLib.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnDocLib.Location = new System.Drawing.Point(899, 8);
            this.btnDocLib.Name = "btnDocLib";
            this.btnDocLib.Size = new System.Drawing.Size(126, 22);
            this.btnDocLib.TabIndex = 9;
            this.btnDocLib.TabStop = false;
            this.btnDocLib.Text = "Load  Doc Libraries";
            this.btnDocLib.UseVisualStyleBackColor = true;
            this.btnDocLib.Click += new System.EventHandler(this.btnDocLib_Click);
            // 
            // fldDiag
            // 
            this.fldDiag.Description = "Select the root folder where documents are stored";
            // 
            // txtRootFld
            // 
            this.txtRootFld.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold);
            this.txtRootFld.Location = new System.Drawing.Point(134, 77);
            this.txtRootFld.Name = "txtRootFld";
            this.txtRootFld.Size = new System.Drawing.Size(759, 21);
            this.txtRootFld.TabIndex = 10;
            // 
            // btnRootFld
            // 
            this.btnRootFld.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnRootFld.Location = new System.Drawing.Point(899, 76);
            this.btnRootFld.Name = "btnRootFld";
            this.btnRootFld.Size = new System.Drawing.Size(126, 22);
            this.btnRootFld.TabIndex = 11;
            this.btnRootFld.TabStop = false;
            this.btnRootFld.Text = "Select Root Folder";
            this.btnRootFld.UseVisualStyleBackColor = true;
            this.btnRootFld.Click += new System.EventHandler(this.btnRootFld_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(21, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 15);
            this.label3.TabIndex = 12;
            this.label3.Text = "Root Folder";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(17, 152);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1032, 441);
            this.dataGridView1.TabIndex = 14;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.lblDocLib);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtWebUrl);
            this.panel1.Controls.Add(this.btnRootFld);
            this.panel1.Controls.Add(this.txtRootFld);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnDocLib);
            this.panel1.Controls.Add(this.cmbdocLib);
            this.panel1.Location = new System.Drawing.Point(17, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1032, 109);
            this.panel1.TabIndex = 15;
            // 
            // chkCreateFolderDocLib
            // 
            this.chkCreateFolderDocLib.AutoSize = true;
            this.chkCreateFolderDocLib.Location = new System.Drawing.Point(200, 6);
            this.chkCreateFolderDocLib.Name = "chkCreateFolderDocLib";
            this.chkCreateFolderDocLib.Size = new System.Drawing.Size(15, 14);
            this.chkCreateFolderDocLib.TabIndex = 15;
            this.chkCreateFolderDocLib.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.loadToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(92, 24);
            this.menuStrip1.TabIndex = 16;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createPropertyMapToolStripMenuItem,
            this.createPropertyValueToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 9.25F);
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // createPropertyMapToolStripMenuItem
            // 
            this.createPropertyMapToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.createPropertyMapToolStripMenuItem.Name = "createPropertyMapToolStripMenuItem";
            this.createPropertyMapToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.createPropertyMapToolStripMenuItem.Text = "Save Property Map File";
            this.createPropertyMapToolStripMenuItem.Click += new System.EventHandler(this.createPropertyMapToolStripMenuItem_Click);
            // 
            // createPropertyValueToolStripMenuItem
            // 
            this.createPropertyValueToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.createPropertyValueToolStripMenuItem.Name = "createPropertyValueToolStripMenuItem";
            this.createPropertyValueToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.createPropertyValueToolStripMenuItem.Text = "Save Property Value File";
            this.createPropertyValueToolStripMenuItem.Click += new System.EventHandler(this.createPropertyValueToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertyMapFileToolStripMenuItem,
            this.propertyValueFileToolStripMenuItem});
            this.loadToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 9.25F);
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.loadToolStripMenuItem.Text = "Load";
            // 
            // propertyMapFileToolStripMenuItem
            // 
            this.propertyMapFileToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.propertyMapFileToolStripMenuItem.Name = "propertyMapFileToolStripMenuItem";
            this.propertyMapFileToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.propertyMapFileToolStripMenuItem.Text = "Property Map File";
            this.propertyMapFileToolStripMenuItem.Click += new System.EventHandler(this.loadPropertyMapToolStripMenuItem_Click);
            // 
            // propertyValueFileToolStripMenuItem
            // 
            this.propertyValueFileToolStripMenuItem.Font = new System.Drawing.Font("Times New Roman", 8.25F);
            this.propertyValueFileToolStripMenuItem.Name = "propertyValueFileToolStripMenuItem";
            this.propertyValueFileToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.propertyValueFileToolStripMenuItem.Text = "Property Value File";
            this.propertyValueFileToolStripMenuItem.Click += new System.EventHandler(this.loadPropertyValueFileToolStripMenuItem_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(129, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(19, 15);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(175, 5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 15);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // statusBar1
            // 
            this.statusBar1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusBar1.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar1.Location = new System.Drawing.Point(17, 602);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(400, 15);
            this.statusBar1.TabIndex = 22;
            this.statusBar1.Text = "Ready...";
            // 
            // prgBar
            // 
            this.prgBar.Location = new System.Drawing.Point(423, 599);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(390, 23);
            this.prgBar.TabIndex = 23;
            this.prgBar.Visible = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 623);
            this.Controls.Add(this.prgBar);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.chkCreateFolderDocLib);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.chkIncMtData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.Text = "DocMetaMan - Bulk document Upload and Metdata Setter for Sharepoint";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtWebUrl;
        private System.Windows.Forms.Label lblDocLib;
        private System.Windows.Forms.CheckBox chkIncMtData;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbdocLib;
        private System.Windows.Forms.Button btnDocLib;
        private System.Windows.Forms.FolderBrowserDialog fldDiag;
        private System.Windows.Forms.TextBox txtRootFld;
        private System.Windows.Forms.Button btnRootFld;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createPropertyMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createPropertyValueToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkCreateFolderDocLib;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyMapFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyValueFileToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.ProgressBar prgBar;

    }
}
