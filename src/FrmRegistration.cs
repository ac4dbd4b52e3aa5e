/*
 * Passes the entered registration key to ClsRegistration.FunPubRegister and acts on the returned
 * code: -1 and -2 show a message, and 1 closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace FATCA_Return
{
    public partial class FrmRegistration : Form
    {
        public FrmRegistration()
        {
            InitializeComponent();
        }

        private void BtnRegister_Click(object sender, EventArgs e)
        {
            if (TxtRegistrationKey.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Registration Key");
                return;
            }

            int intResult = new ClsRegistration().FunPubRegister(TxtRegistrationKey.Text.Trim());
            if (intResult == -1)
            {
                MessageBox.Show("Invalid Registration Key");
            }
            else if (intResult == -2)
            {
                MessageBox.Show("Registration Expired");
            }
            else if (intResult == 1)
            {
                // Any other returned code shows nothing and leaves the form open; the OK result
                // lets the caller tell that registration succeeded.
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
