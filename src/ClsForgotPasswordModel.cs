/*
 * Carries the login, user name, security question, answer and a message for a forgot-password form
 * as plain properties, with no logic of its own.
 */
namespace FATCA_Return
{
    class ClsForgotPasswordModel
    {
        public string loginId { get; set; }
        public string UserName { get; set; }

        public int PropPubIntQuestionId { get; set; }
        public string PropPubStrAnswer { get; set; }
        public string PropPubStrMessage { get; set; }
    }
}
