/*
 * Signs a user in: the entered login id and password go to ClsLoginModel, and only when
 * FunPubBoolUserAuthentication succeeds is the id stored in UserId and the generation form shown
 * modally while this form stays hidden. New User and Forgot Password open their own dialogs and
 * return here.
 */
using System;
using System.Windows.Forms;

namespace FATCA_Return
{
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// Login id of the signed-in user, read by the generation, validation and logging classes.
        /// </summary>
        public static string UserId;

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void BtnLogin_Click(object sender, EventArgs e)
        {
            // The login id is trimmed but the password is not, so a password made only of spaces
            // passes this check and is sent as typed.
            if (TxtLoginId.Text.Trim() == string.Empty || TxtPassword.Text == string.Empty)
            {
                MessageBox.Show("Please enter the login id and the password.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            ClsLoginModel objLogin = new ClsLoginModel();
            objLogin.LoginId = TxtLoginId.Text.Trim();
            objLogin.Password = TxtPassword.Text;
            if (objLogin.FunPubBoolUserAuthentication())
            {
                // UserId is written only here, after a successful check; a failed attempt leaves
                // any earlier value in place.
                UserId = objLogin.LoginId;
                Hide();
                using (FrmGenerateInstance objFrmGenerateInstance = new FrmGenerateInstance())
                {
                    objFrmGenerateInstance.ShowDialog();
                }
                // ShowDialog blocks until the generation form closes, so this form closes only
                // after the user is done there.
                Close();
            }
            else
            {
                MessageBox.Show("The login id or password is wrong.", "Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BtnNewUser_Click(object sender, EventArgs e)
        {
            using (FrmNewUser objFrmNewUser = new FrmNewUser())
            {
                objFrmNewUser.ShowDialog();
            }
        }

        private void BtnForgotPassword_Click(object sender, EventArgs e)
        {
            try
            {
                using (FrmForgotPassword objFrmForgotPassword = new FrmForgotPassword())
                {
                    objFrmForgotPassword.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // An exception while building or showing the dialog is reported here instead of
                // reaching the caller.
                MessageBox.Show("The questions could not be read: " + ex.Message, "Forgot Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
