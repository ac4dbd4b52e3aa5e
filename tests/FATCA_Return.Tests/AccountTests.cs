/*
 * Drives the account models end to end against their database. Each test creates a fresh user
 * through ClsUserModel, then checks login, duplicate detection, the security-question password
 * reset or key registration. The helpers chain in the order the screens need: NewUser before any
 * login or question change, and NewUserWithQuestion before any reset. Every test therefore works
 * on its own user and reads no data another test wrote.
 */
using System;
using System.Reflection;
using Xunit;

namespace FATCA_Return.Tests
{
    /// <summary>New user, login, forgot password and registration, through the models as the forms join them.</summary>
    public class AccountTests
    {
        private static string NewUser(string password)
        {
            ClsUserModel objClsUserModel = new ClsUserModel();
            objClsUserModel.PropPubStrName = "Test User";
            // "N" formats the GUID as 32 hex digits without hyphens. Taking 12 of them gives a
            // 14-character id, "h3" plus 12 hex digits, that is fresh on each call.
            objClsUserModel.PropPubStrLoginId = "h3" + Guid.NewGuid().ToString("N").Substring(0, 12);
            objClsUserModel.PropPubStrPassword = password;
            objClsUserModel.PropPubStrConfirmPassword = password;
            objClsUserModel.FunPubVoidInsertUser();
            return objClsUserModel.PropPubStrLoginId;
        }

        private static bool LogsIn(string loginId, string password)
        {
            return new ClsLoginModel { LoginId = loginId, Password = password }.FunPubBoolUserAuthentication();
        }

        // FrmForgotPassword: a matched answer updates the password.
        private static bool ResetPassword(string loginId, int questionId, string answer, string newPassword)
        {
            ClsCheckAnswer objClsCheckAnswer = new ClsCheckAnswer();
            // The question id travels as a string. A failed match returns before fnUpdatePassword,
            // so a wrong answer leaves the stored password untouched.
            if (!objClsCheckAnswer.FunPubBoolIsQuestionAnsMatched(questionId.ToString(), loginId, answer))
                return false;
            objClsCheckAnswer.fnUpdatePassword(loginId, newPassword);
            return true;
        }

        private static string NewUserWithQuestion(string password)
        {
            string loginId = NewUser(password);
            // The setup asserts here so that a failed question change fails the test at its cause,
            // not later as an unexplained reset mismatch.
            Assert.True(new ClsChangePasswordModel { loginId = loginId, PropPubIntQuestionId = 2, PropPubStrAnswer = "Pune" }.FunPubBoolChangeQuestion());
            return loginId;
        }

        [Fact]
        public void CreatedUserLogsInAndWrongPasswordDoesNot()
        {
            string loginId = NewUser("Secret1");

            Assert.True(LogsIn(loginId, "Secret1"));
            Assert.False(LogsIn(loginId, "Secret2"));
        }

        [Fact]
        public void TakenLoginIdIsFound()
        {
            string loginId = NewUser("Secret1");

            Assert.True(new ClsUserModel().FunPubIsUserAlreadyExists(loginId, 0));
            // Appending one character checks that the lookup matches the whole id, not just a
            // prefix of it.
            Assert.False(new ClsUserModel().FunPubIsUserAlreadyExists(loginId + "x", 0));
        }

        [Fact]
        public void FailedInsertAndUnreadableQuestionsAreReportedNotSwallowed()
        {
            string loginId = NewUser("Secret1");
            ClsUserModel objDuplicate = new ClsUserModel { PropPubStrName = "Other", PropPubStrLoginId = loginId, PropPubStrPassword = "Secret2" };

            Assert.ThrowsAny<Exception>(() => objDuplicate.FunPubVoidInsertUser());
            // The rejected duplicate must not have replaced the first user's password.
            Assert.True(LogsIn(loginId, "Secret1"));

            // The database does not answer.
            ClsQuestionModel objQuestions = new ClsQuestionModel();
            // Reflection needs the private instance field to keep the exact name connectionString.
            // If it is renamed, GetField returns null and the test fails on SetValue instead of on
            // the assertion.
            typeof(ClsQuestionModel).GetField("connectionString", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(objQuestions, "server=127.0.0.1;port=1;database=fatca_test;uid=fatca;pwd=fatca;SslMode=None");
            Assert.ThrowsAny<Exception>(() => objQuestions.GetQuesttion());
        }

        [Fact]
        public void RightAnswerSetsNewPasswordThatLogsIn()
        {
            string loginId = NewUserWithQuestion("Secret1");

            Assert.True(ResetPassword(loginId, 2, "Pune", "Secret9"));
            Assert.True(LogsIn(loginId, "Secret9"));
            Assert.False(LogsIn(loginId, "Secret1"));
        }

        [Fact]
        public void WrongAnswerOrQuestionChangesNothing()
        {
            string loginId = NewUserWithQuestion("Secret1");

            Assert.False(ResetPassword(loginId, 2, "Mumbai", "Secret9"));
            // Both mismatches are covered: the right question with a wrong answer, and the right
            // answer under question 1.
            Assert.False(ResetPassword(loginId, 1, "Pune", "Secret9"));
            Assert.True(LogsIn(loginId, "Secret1"));
            Assert.False(LogsIn(loginId, "Secret9"));
        }

        [Fact]
        public void RegistrationRefusesEmptyAndMadeUpKeys()
        {
            ClsRegistration objClsRegistration = new ClsRegistration();

            Assert.Equal(-1, objClsRegistration.FunPubRegister(""));
            Assert.Equal(-1, objClsRegistration.FunPubRegister(new string('A', 64)));
            Assert.False(objClsRegistration.FunPubIsRegistered());
        }
    }
}
