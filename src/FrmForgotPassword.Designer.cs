namespace FATCA_Return
{
    partial class FrmForgotPassword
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
            this.LblLoginId = new System.Windows.Forms.Label();
            this.TxtLoginId = new System.Windows.Forms.TextBox();
            this.LblQuestion = new System.Windows.Forms.Label();
            this.CmbQuestion = new System.Windows.Forms.ComboBox();
            this.LblAnswer = new System.Windows.Forms.Label();
            this.TxtAnswer = new System.Windows.Forms.TextBox();
            this.LblNewPassword = new System.Windows.Forms.Label();
            this.TxtNewPassword = new System.Windows.Forms.TextBox();
            this.BtnSubmit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblLoginId
            // 
            this.LblLoginId.AutoSize = true;
            this.LblLoginId.Location = new System.Drawing.Point(12, 15);
            this.LblLoginId.Name = "LblLoginId";
            this.LblLoginId.Size = new System.Drawing.Size(48, 13);
            this.LblLoginId.TabIndex = 0;
            this.LblLoginId.Text = "Login Id";
            // 
            // TxtLoginId
            // 
            this.TxtLoginId.Location = new System.Drawing.Point(130, 12);
            this.TxtLoginId.Name = "TxtLoginId";
            this.TxtLoginId.Size = new System.Drawing.Size(250, 20);
            this.TxtLoginId.TabIndex = 1;
            // 
            // LblQuestion
            // 
            this.LblQuestion.AutoSize = true;
            this.LblQuestion.Location = new System.Drawing.Point(12, 45);
            this.LblQuestion.Name = "LblQuestion";
            this.LblQuestion.Size = new System.Drawing.Size(48, 13);
            this.LblQuestion.TabIndex = 2;
            this.LblQuestion.Text = "Question";
            // 
            // CmbQuestion
            // 
            this.CmbQuestion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbQuestion.FormattingEnabled = true;
            this.CmbQuestion.Location = new System.Drawing.Point(130, 42);
            this.CmbQuestion.Name = "CmbQuestion";
            this.CmbQuestion.Size = new System.Drawing.Size(250, 21);
            this.CmbQuestion.TabIndex = 3;
            // 
            // LblAnswer
            // 
            this.LblAnswer.AutoSize = true;
            this.LblAnswer.Location = new System.Drawing.Point(12, 75);
            this.LblAnswer.Name = "LblAnswer";
            this.LblAnswer.Size = new System.Drawing.Size(36, 13);
            this.LblAnswer.TabIndex = 4;
            this.LblAnswer.Text = "Answer";
            // 
            // TxtAnswer
            // 
            this.TxtAnswer.Location = new System.Drawing.Point(130, 72);
            this.TxtAnswer.Name = "TxtAnswer";
            this.TxtAnswer.Size = new System.Drawing.Size(250, 20);
            this.TxtAnswer.TabIndex = 5;
            // 
            // LblNewPassword
            // 
            this.LblNewPassword.AutoSize = true;
            this.LblNewPassword.Location = new System.Drawing.Point(12, 105);
            this.LblNewPassword.Name = "LblNewPassword";
            this.LblNewPassword.Size = new System.Drawing.Size(72, 13);
            this.LblNewPassword.TabIndex = 6;
            this.LblNewPassword.Text = "New Password";
            // 
            // TxtNewPassword
            // 
            this.TxtNewPassword.Location = new System.Drawing.Point(130, 102);
            this.TxtNewPassword.Name = "TxtNewPassword";
            this.TxtNewPassword.Size = new System.Drawing.Size(250, 20);
            this.TxtNewPassword.TabIndex = 7;
            this.TxtNewPassword.UseSystemPasswordChar = true;
            // 
            // BtnSubmit
            // 
            this.BtnSubmit.Location = new System.Drawing.Point(280, 135);
            this.BtnSubmit.Name = "BtnSubmit";
            this.BtnSubmit.Size = new System.Drawing.Size(100, 25);
            this.BtnSubmit.TabIndex = 8;
            this.BtnSubmit.Text = "Submit";
            this.BtnSubmit.UseVisualStyleBackColor = true;
            this.BtnSubmit.Click += new System.EventHandler(this.BtnSubmit_Click);
            // 
            // FrmForgotPassword
            // 
            this.AcceptButton = this.BtnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 172);
            this.Controls.Add(this.BtnSubmit);
            this.Controls.Add(this.TxtNewPassword);
            this.Controls.Add(this.LblNewPassword);
            this.Controls.Add(this.TxtAnswer);
            this.Controls.Add(this.LblAnswer);
            this.Controls.Add(this.CmbQuestion);
            this.Controls.Add(this.LblQuestion);
            this.Controls.Add(this.TxtLoginId);
            this.Controls.Add(this.LblLoginId);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmForgotPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Forgot Password";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblLoginId;
        private System.Windows.Forms.TextBox TxtLoginId;
        private System.Windows.Forms.Label LblQuestion;
        private System.Windows.Forms.ComboBox CmbQuestion;
        private System.Windows.Forms.Label LblAnswer;
        private System.Windows.Forms.TextBox TxtAnswer;
        private System.Windows.Forms.Label LblNewPassword;
        private System.Windows.Forms.TextBox TxtNewPassword;
        private System.Windows.Forms.Button BtnSubmit;
    }
}
