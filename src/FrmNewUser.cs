/*
 * Collects a new user's name, login id and password, checks that each is filled in and that the
 * two passwords match, then asks ClsUserModel whether the login id is taken before inserting the
 * user; the form closes only after a successful insert.
 */
using System;
using System.Windows.Forms;

namespace FATCA_Return
{
    public partial class FrmNewUser : Form
    {
        public FrmNewUser()
        {
            InitializeComponent();
        }

        private void BtnCreate_Click(object sender, EventArgs e)
        {
            // Fields are checked in screen order and the first empty one stops the click, so only
            // one message shows at a time.
            if (TxtName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Name");
                return;
            }
            if (TxtLoginId.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Login Id");
                return;
            }
            if (TxtPassword.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Password");
                return;
            }
            if (TxtConfirmPassword.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Confirm Password");
                return;
            }

            ClsUserModel objClsUserModel = new ClsUserModel();
            objClsUserModel.PropPubStrName = TxtName.Text.Trim();
            objClsUserModel.PropPubStrLoginId = TxtLoginId.Text.Trim();
            // Both passwords are trimmed, so leading and trailing spaces are neither compared nor
            // stored.
            objClsUserModel.PropPubStrPassword = TxtPassword.Text.Trim();
            objClsUserModel.PropPubStrConfirmPassword = TxtConfirmPassword.Text.Trim();

            if (objClsUserModel.PropPubStrPassword != objClsUserModel.PropPubStrConfirmPassword)
            {
                MessageBox.Show("Password and Confirm Password do not match");
                return;
            }
            try
            {
                if (objClsUserModel.FunPubIsUserAlreadyExists(objClsUserModel.PropPubStrLoginId, 0))
                {
                    MessageBox.Show("Login Id already exists");
                    return;
                }

                objClsUserModel.FunPubVoidInsertUser();
            }
            catch (Exception ex)
            {
                // On a failure the form stays open with its entries, so the user can try again.
                MessageBox.Show("The user could not be created: " + ex.Message);
                return;
            }
            MessageBox.Show("User created");
            Close();
        }
    }
}
