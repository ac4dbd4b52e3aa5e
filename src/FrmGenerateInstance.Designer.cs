namespace FATCA_Return
{
    partial class FrmGenerateInstance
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
            this.LblReturn = new System.Windows.Forms.Label();
            this.CmbReturn = new System.Windows.Forms.ComboBox();
            this.LblOutputPath = new System.Windows.Forms.Label();
            this.TxtOutputPath = new System.Windows.Forms.TextBox();
            this.BtnBrowse = new System.Windows.Forms.Button();
            this.LblFileName = new System.Windows.Forms.Label();
            this.TxtFileName = new System.Windows.Forms.TextBox();
            this.BtnGenerate = new System.Windows.Forms.Button();
            this.BtnRender = new System.Windows.Forms.Button();
            this.BtnChangePassword = new System.Windows.Forms.Button();
            this.PrgProgress = new System.Windows.Forms.ProgressBar();
            this.LblStatus = new System.Windows.Forms.Label();
            this.BgwGenerate = new System.ComponentModel.BackgroundWorker();
            this.BgwRender = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // LblReturn
            // 
            this.LblReturn.AutoSize = true;
            this.LblReturn.Location = new System.Drawing.Point(20, 23);
            this.LblReturn.Name = "LblReturn";
            this.LblReturn.Size = new System.Drawing.Size(39, 13);
            this.LblReturn.TabIndex = 0;
            this.LblReturn.Text = "Return";
            // 
            // CmbReturn
            // 
            this.CmbReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbReturn.FormattingEnabled = true;
            this.CmbReturn.Location = new System.Drawing.Point(130, 20);
            this.CmbReturn.Name = "CmbReturn";
            this.CmbReturn.Size = new System.Drawing.Size(320, 21);
            this.CmbReturn.TabIndex = 1;
            // 
            // LblOutputPath
            // 
            this.LblOutputPath.AutoSize = true;
            this.LblOutputPath.Location = new System.Drawing.Point(20, 57);
            this.LblOutputPath.Name = "LblOutputPath";
            this.LblOutputPath.Size = new System.Drawing.Size(71, 13);
            this.LblOutputPath.TabIndex = 2;
            this.LblOutputPath.Text = "Output folder";
            // 
            // TxtOutputPath
            // 
            this.TxtOutputPath.Location = new System.Drawing.Point(130, 54);
            this.TxtOutputPath.Name = "TxtOutputPath";
            this.TxtOutputPath.Size = new System.Drawing.Size(320, 20);
            this.TxtOutputPath.TabIndex = 3;
            // 
            // BtnBrowse
            // 
            this.BtnBrowse.Location = new System.Drawing.Point(460, 52);
            this.BtnBrowse.Name = "BtnBrowse";
            this.BtnBrowse.Size = new System.Drawing.Size(75, 25);
            this.BtnBrowse.TabIndex = 4;
            this.BtnBrowse.Text = "Browse...";
            this.BtnBrowse.UseVisualStyleBackColor = true;
            this.BtnBrowse.Click += new System.EventHandler(this.BtnBrowse_Click);
            // 
            // LblFileName
            // 
            this.LblFileName.AutoSize = true;
            this.LblFileName.Location = new System.Drawing.Point(20, 91);
            this.LblFileName.Name = "LblFileName";
            this.LblFileName.Size = new System.Drawing.Size(104, 13);
            this.LblFileName.TabIndex = 5;
            this.LblFileName.Text = "File name (no .xml)";
            // 
            // TxtFileName
            // 
            this.TxtFileName.Location = new System.Drawing.Point(130, 88);
            this.TxtFileName.Name = "TxtFileName";
            this.TxtFileName.Size = new System.Drawing.Size(320, 20);
            this.TxtFileName.TabIndex = 6;
            // 
            // BtnGenerate
            // 
            this.BtnGenerate.Location = new System.Drawing.Point(130, 124);
            this.BtnGenerate.Name = "BtnGenerate";
            this.BtnGenerate.Size = new System.Drawing.Size(100, 25);
            this.BtnGenerate.TabIndex = 7;
            this.BtnGenerate.Text = "Generate";
            this.BtnGenerate.UseVisualStyleBackColor = true;
            this.BtnGenerate.Click += new System.EventHandler(this.BtnGenerate_Click);
            // 
            // BtnRender
            // 
            this.BtnRender.Location = new System.Drawing.Point(240, 124);
            this.BtnRender.Name = "BtnRender";
            this.BtnRender.Size = new System.Drawing.Size(100, 25);
            this.BtnRender.TabIndex = 8;
            this.BtnRender.Text = "Render...";
            this.BtnRender.UseVisualStyleBackColor = true;
            this.BtnRender.Click += new System.EventHandler(this.BtnRender_Click);
            // 
            // BtnChangePassword
            // 
            this.BtnChangePassword.Location = new System.Drawing.Point(400, 124);
            this.BtnChangePassword.Name = "BtnChangePassword";
            this.BtnChangePassword.Size = new System.Drawing.Size(135, 25);
            this.BtnChangePassword.TabIndex = 11;
            this.BtnChangePassword.Text = "Change Password...";
            this.BtnChangePassword.UseVisualStyleBackColor = true;
            this.BtnChangePassword.Click += new System.EventHandler(this.BtnChangePassword_Click);
            // 
            // PrgProgress
            // 
            this.PrgProgress.Location = new System.Drawing.Point(20, 166);
            this.PrgProgress.Name = "PrgProgress";
            this.PrgProgress.Size = new System.Drawing.Size(515, 20);
            this.PrgProgress.TabIndex = 9;
            // 
            // LblStatus
            // 
            this.LblStatus.AutoSize = true;
            this.LblStatus.Location = new System.Drawing.Point(20, 196);
            this.LblStatus.Name = "LblStatus";
            this.LblStatus.Size = new System.Drawing.Size(0, 13);
            this.LblStatus.TabIndex = 10;
            // 
            // BgwGenerate
            // 
            this.BgwGenerate.WorkerReportsProgress = true;
            this.BgwGenerate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwGenerate_DoWork);
            this.BgwGenerate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.BgwGenerate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // BgwRender
            // 
            this.BgwRender.WorkerReportsProgress = true;
            this.BgwRender.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgwRender_DoWork);
            this.BgwRender.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.BgwRender.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // FrmGenerateInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 225);
            this.Controls.Add(this.LblStatus);
            this.Controls.Add(this.PrgProgress);
            this.Controls.Add(this.BtnChangePassword);
            this.Controls.Add(this.BtnRender);
            this.Controls.Add(this.BtnGenerate);
            this.Controls.Add(this.TxtFileName);
            this.Controls.Add(this.LblFileName);
            this.Controls.Add(this.BtnBrowse);
            this.Controls.Add(this.TxtOutputPath);
            this.Controls.Add(this.LblOutputPath);
            this.Controls.Add(this.CmbReturn);
            this.Controls.Add(this.LblReturn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmGenerateInstance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form 61B";
            this.Load += new System.EventHandler(this.FrmGenerateInstance_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblReturn;
        private System.Windows.Forms.ComboBox CmbReturn;
        private System.Windows.Forms.Label LblOutputPath;
        private System.Windows.Forms.TextBox TxtOutputPath;
        private System.Windows.Forms.Button BtnBrowse;
        private System.Windows.Forms.Label LblFileName;
        private System.Windows.Forms.TextBox TxtFileName;
        private System.Windows.Forms.Button BtnGenerate;
        private System.Windows.Forms.Button BtnRender;
        private System.Windows.Forms.Button BtnChangePassword;
        private System.Windows.Forms.ProgressBar PrgProgress;
        private System.Windows.Forms.Label LblStatus;
        private System.ComponentModel.BackgroundWorker BgwGenerate;
        private System.ComponentModel.BackgroundWorker BgwRender;
    }
}
