namespace FATCA_Return
{
    partial class FrmChangePassword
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
            this.LblOldPassword = new System.Windows.Forms.Label();
            this.TxtOldPassword = new System.Windows.Forms.TextBox();
            this.LblNewPassword = new System.Windows.Forms.Label();
            this.TxtNewPassword = new System.Windows.Forms.TextBox();
            this.LblConfirmPassword = new System.Windows.Forms.Label();
            this.TxtConfirmPassword = new System.Windows.Forms.TextBox();
            this.LblQuestion = new System.Windows.Forms.Label();
            this.CmbQuestion = new System.Windows.Forms.ComboBox();
            this.LblAnswer = new System.Windows.Forms.Label();
            this.TxtAnswer = new System.Windows.Forms.TextBox();
            this.BtnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblOldPassword
            // 
            this.LblOldPassword.AutoSize = true;
            this.LblOldPassword.Location = new System.Drawing.Point(12, 15);
            this.LblOldPassword.Name = "LblOldPassword";
            this.LblOldPassword.Size = new System.Drawing.Size(72, 13);
            this.LblOldPassword.TabIndex = 0;
            this.LblOldPassword.Text = "Old Password";
            // 
            // TxtOldPassword
            // 
            this.TxtOldPassword.Location = new System.Drawing.Point(130, 12);
            this.TxtOldPassword.Name = "TxtOldPassword";
            this.TxtOldPassword.Size = new System.Drawing.Size(250, 20);
            this.TxtOldPassword.TabIndex = 1;
            this.TxtOldPassword.UseSystemPasswordChar = true;
            // 
            // LblNewPassword
            // 
            this.LblNewPassword.AutoSize = true;
            this.LblNewPassword.Location = new System.Drawing.Point(12, 45);
            this.LblNewPassword.Name = "LblNewPassword";
            this.LblNewPassword.Size = new System.Drawing.Size(72, 13);
            this.LblNewPassword.TabIndex = 2;
            this.LblNewPassword.Text = "New Password";
            // 
            // TxtNewPassword
            // 
            this.TxtNewPassword.Location = new System.Drawing.Point(130, 42);
            this.TxtNewPassword.Name = "TxtNewPassword";
            this.TxtNewPassword.Size = new System.Drawing.Size(250, 20);
            this.TxtNewPassword.TabIndex = 3;
            this.TxtNewPassword.UseSystemPasswordChar = true;
            // 
            // LblConfirmPassword
            // 
            this.LblConfirmPassword.AutoSize = true;
            this.LblConfirmPassword.Location = new System.Drawing.Point(12, 75);
            this.LblConfirmPassword.Name = "LblConfirmPassword";
            this.LblConfirmPassword.Size = new System.Drawing.Size(96, 13);
            this.LblConfirmPassword.TabIndex = 4;
            this.LblConfirmPassword.Text = "Confirm Password";
            // 
            // TxtConfirmPassword
            // 
            this.TxtConfirmPassword.Location = new System.Drawing.Point(130, 72);
            this.TxtConfirmPassword.Name = "TxtConfirmPassword";
            this.TxtConfirmPassword.Size = new System.Drawing.Size(250, 20);
            this.TxtConfirmPassword.TabIndex = 5;
            this.TxtConfirmPassword.UseSystemPasswordChar = true;
            // 
            // LblQuestion
            // 
            this.LblQuestion.AutoSize = true;
            this.LblQuestion.Location = new System.Drawing.Point(12, 105);
            this.LblQuestion.Name = "LblQuestion";
            this.LblQuestion.Size = new System.Drawing.Size(48, 13);
            this.LblQuestion.TabIndex = 6;
            this.LblQuestion.Text = "Question";
            // 
            // CmbQuestion
            // 
            this.CmbQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbQuestion.FormattingEnabled = true;
            this.CmbQuestion.Location = new System.Drawing.Point(130, 102);
            this.CmbQuestion.Name = "CmbQuestion";
            this.CmbQuestion.Size = new System.Drawing.Size(250, 21);
            this.CmbQuestion.TabIndex = 7;
            // 
            // LblAnswer
            // 
            this.LblAnswer.AutoSize = true;
            this.LblAnswer.Location = new System.Drawing.Point(12, 135);
            this.LblAnswer.Name = "LblAnswer";
            this.LblAnswer.Size = new System.Drawing.Size(36, 13);
            this.LblAnswer.TabIndex = 8;
            this.LblAnswer.Text = "Answer";
            // 
            // TxtAnswer
            // 
            this.TxtAnswer.Location = new System.Drawing.Point(130, 132);
            this.TxtAnswer.Name = "TxtAnswer";
            this.TxtAnswer.Size = new System.Drawing.Size(250, 20);
            this.TxtAnswer.TabIndex = 9;
            // 
            // BtnSave
            // 
            this.BtnSave.Location = new System.Drawing.Point(280, 165);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(100, 25);
            this.BtnSave.TabIndex = 10;
            this.BtnSave.Text = "Save";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // FrmChangePassword
            // 
            this.AcceptButton = this.BtnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 202);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.TxtAnswer);
            this.Controls.Add(this.LblAnswer);
            this.Controls.Add(this.CmbQuestion);
            this.Controls.Add(this.LblQuestion);
            this.Controls.Add(this.TxtConfirmPassword);
            this.Controls.Add(this.LblConfirmPassword);
            this.Controls.Add(this.TxtNewPassword);
            this.Controls.Add(this.LblNewPassword);
            this.Controls.Add(this.TxtOldPassword);
            this.Controls.Add(this.LblOldPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblOldPassword;
        private System.Windows.Forms.TextBox TxtOldPassword;
        private System.Windows.Forms.Label LblNewPassword;
        private System.Windows.Forms.TextBox TxtNewPassword;
        private System.Windows.Forms.Label LblConfirmPassword;
        private System.Windows.Forms.TextBox TxtConfirmPassword;
        private System.Windows.Forms.Label LblQuestion;
        private System.Windows.Forms.ComboBox CmbQuestion;
        private System.Windows.Forms.Label LblAnswer;
        private System.Windows.Forms.TextBox TxtAnswer;
        private System.Windows.Forms.Button BtnSave;
    }
}
