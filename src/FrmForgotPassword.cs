/*
 * Resets the password of a login id typed by the user, once the chosen question and answer match
 * what ClsCheckAnswer holds for that id. The new password is entered only once and is written only
 * after the match succeeds.
 */
using System;
using System.Windows.Forms;

namespace FATCA_Return
{
    public partial class FrmForgotPassword : Form
    {
        public FrmForgotPassword()
        {
            InitializeComponent();
            // Binds the same question list as the change-password form, showing QUESTION and using
            // QUESTIONID as the selected value.
            CmbQuestion.DataSource = new ClsQuestionModel().GetQuesttion();
            CmbQuestion.DisplayMember = "QUESTION";
            CmbQuestion.ValueMember = "QUESTIONID";
        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            if (TxtLoginId.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the Login Id");
                return;
            }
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
            if (TxtNewPassword.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the New Password");
                return;
            }

            ClsForgotPasswordModel objClsForgotPasswordModel = new ClsForgotPasswordModel();
            objClsForgotPasswordModel.loginId = TxtLoginId.Text.Trim();
            // The id is converted to an int here and back to a string at the match call, so a
            // QUESTIONID that is not numeric makes Convert.ToInt32 throw at this line.
            objClsForgotPasswordModel.PropPubIntQuestionId = Convert.ToInt32(CmbQuestion.SelectedValue);
            objClsForgotPasswordModel.PropPubStrAnswer = TxtAnswer.Text.Trim();

            ClsCheckAnswer objClsCheckAnswer = new ClsCheckAnswer();
            if (objClsCheckAnswer.FunPubBoolIsQuestionAnsMatched(objClsForgotPasswordModel.PropPubIntQuestionId.ToString(), objClsForgotPasswordModel.loginId, objClsForgotPasswordModel.PropPubStrAnswer))
            {
                // The new password is read straight from the text box rather than from the model,
                // trimmed like the other inputs.
                objClsCheckAnswer.fnUpdatePassword(objClsForgotPasswordModel.loginId, TxtNewPassword.Text.Trim());
                MessageBox.Show("Password changed");
                Close();
            }
            else
            {
                MessageBox.Show("The Answer does not match");
            }
        }
    }
}
