namespace FATCA_Return
{
    partial class FrmRegistration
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
            this.LblRegistrationKey = new System.Windows.Forms.Label();
            this.TxtRegistrationKey = new System.Windows.Forms.TextBox();
            this.BtnRegister = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblRegistrationKey
            // 
            this.LblRegistrationKey.AutoSize = true;
            this.LblRegistrationKey.Location = new System.Drawing.Point(12, 15);
            this.LblRegistrationKey.Name = "LblRegistrationKey";
            this.LblRegistrationKey.Size = new System.Drawing.Size(90, 13);
            this.LblRegistrationKey.TabIndex = 0;
            this.LblRegistrationKey.Text = "Registration Key";
            // 
            // TxtRegistrationKey
            // 
            this.TxtRegistrationKey.Location = new System.Drawing.Point(130, 12);
            this.TxtRegistrationKey.Name = "TxtRegistrationKey";
            this.TxtRegistrationKey.Size = new System.Drawing.Size(300, 20);
            this.TxtRegistrationKey.TabIndex = 1;
            // 
            // BtnRegister
            // 
            this.BtnRegister.Location = new System.Drawing.Point(330, 45);
            this.BtnRegister.Name = "BtnRegister";
            this.BtnRegister.Size = new System.Drawing.Size(100, 25);
            this.BtnRegister.TabIndex = 2;
            this.BtnRegister.Text = "Register";
            this.BtnRegister.UseVisualStyleBackColor = true;
            this.BtnRegister.Click += new System.EventHandler(this.BtnRegister_Click);
            // 
            // FrmRegistration
            // 
            this.AcceptButton = this.BtnRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 82);
            this.Controls.Add(this.BtnRegister);
            this.Controls.Add(this.TxtRegistrationKey);
            this.Controls.Add(this.LblRegistrationKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmRegistration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblRegistrationKey;
        private System.Windows.Forms.TextBox TxtRegistrationKey;
        private System.Windows.Forms.Button BtnRegister;
    }
}
