/*
 * Collects the old password, a new password typed twice, a security question and its answer for
 * the user in FrmLogin.UserId. It checks the old password through ClsLoginModel before it writes
 * the new password and the question. The checks run in a fixed order and stop at the first failure
 * with a message. Nothing is written unless every field is filled, both new passwords agree and
 * the old password authenticates.
 */
using System;
using System.Windows.Forms;

namespace FATCA_Return
{
    public partial class FrmChangePassword : Form
    {
        public FrmChangePassword()
        {
            InitializeComponent();
            // The question list is bound by column: QUESTION is shown, and QUESTIONID becomes
            // SelectedValue, which the save handler converts to an int.
            CmbQuestion.DataSource = new ClsQuestionModel().GetQuesttion();
            CmbQuestion.DisplayMember = "QUESTION";
            CmbQuestion.ValueMember = "QUESTIONID";
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (TxtOldPassword.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Old Password");
                return;
            }
            if (TxtNewPassword.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the New Password");
                return;
            }
            if (TxtConfirmPassword.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Confirm Password");
                return;
            }
            // SelectedValue stays null when the bound list is empty, so in that case no question
            // can be chosen and saving stops here.
            if (CmbQuestion.SelectedValue == null)
            {
                MessageBox.Show("Please select the Question");
                return;
            }
            if (TxtAnswer.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Answer");
                return;
            }

            ClsChangePasswordModel objClsChangePasswordModel = new ClsChangePasswordModel();
            objClsChangePasswordModel.loginId = FrmLogin.UserId;
            // Every value is trimmed before use, so "abc " and "abc" count as the same password in
            // the match check below and are sent to authentication as "abc".
            objClsChangePasswordModel.Password = TxtOldPassword.Text.Trim();
            objClsChangePasswordModel.NewPassword = TxtNewPassword.Text.Trim();
            objClsChangePasswordModel.ConfirmPassword = TxtConfirmPassword.Text.Trim();
            objClsChangePasswordModel.PropPubIntQuestionId = Convert.ToInt32(CmbQuestion.SelectedValue);
            objClsChangePasswordModel.PropPubStrAnswer = TxtAnswer.Text.Trim();

            if (objClsChangePasswordModel.NewPassword != objClsChangePasswordModel.ConfirmPassword)
            {
                MessageBox.Show("New Password and Confirm Password do not match");
                return;
            }

            ClsLoginModel objClsLoginModel = new ClsLoginModel();
            objClsLoginModel.LoginId = objClsChangePasswordModel.loginId;
            objClsLoginModel.Password = objClsChangePasswordModel.Password;
            if (!objClsLoginModel.FunPubBoolUserAuthentication())
            {
                MessageBox.Show("Old Password is wrong");
                return;
            }

            // The new password is written before the question is saved. When
            // FunPubBoolChangeQuestion returns false, fnUpdatePassword has already run and the
            // form stays open.
            new ClsCheckAnswer().fnUpdatePassword(objClsChangePasswordModel.loginId, objClsChangePasswordModel.NewPassword);
            if (objClsChangePasswordModel.FunPubBoolChangeQuestion())
            {
                MessageBox.Show("Password and Question changed");
                Close();
            }
            else
            {
                MessageBox.Show("Question could not be saved");
            }
        }
    }
}
