/*
 * Holds the login form's input and checks it against the UserDetails table. The trimmed password
 * is encrypted with EncryptDecrypt and compared with the stored value together with the login id,
 * so stored passwords must be saved in that same encrypted form. Any failure is logged through
 * ClsLogger and reported as a failed login.
 */
using System;
using System.ComponentModel;
using CommonClass;
using MySql.Data.MySqlClient;
using System.Configuration;

namespace FATCA_Return
{
    class ClsLoginModel
    {
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];

        [DisplayName("Login-Id")]
        public string LoginId { get; set; }

        [DisplayName("Password")]
        public string Password { get; set; }

        public string PropPubStrMessage { get; set; }
        public bool rememberMe { get; set; }

        /// <summary>
        /// This value id used for authentication 
        /// </summary>
        public bool FunPubBoolUserAuthentication()
        {
            try
            {
                using (MySqlConnection objConnection = new MySqlConnection(connectionString))
                {
                    objConnection.Open();

                    using (MySqlCommand objMySqlCommand = new MySqlCommand("SELECT COUNT(*) FROM UserDetails WHERE LOGINID=@LID AND PASSWORD = @PWD", objConnection))
                    {
                        objMySqlCommand.Parameters.AddWithValue("@LID", LoginId);
                        // Only the password is trimmed; the login id is compared exactly as
                        // entered. A null Password throws here and ends up as false through the
                        // catch.
                        objMySqlCommand.Parameters.AddWithValue("@PWD", EncryptDecrypt.Encrypt(Password.Trim(), "YOUR_ENCRYPTION_KEY"));
                        objMySqlCommand.CommandType = System.Data.CommandType.Text;
                        int query_result = Convert.ToInt32(objMySqlCommand.ExecuteScalar());

                        // The scalar is COUNT(*) of matching rows, so any count of one or more,
                        // for example 2 duplicate rows, authenticates.
                        if (query_result >= 1)
                            return true;
                        else
                            return false;
                    }
                }
            }//Try
            catch (Exception ex)
            {
                // Errors such as an unreachable server are logged and then reported as false, so
                // the caller cannot tell them apart from wrong credentials.
                ClsLogger objClsLogger = new ClsLogger();
                objClsLogger.fnLogErrorInDB(ex.Message, "FunPubBoolUserAuthentication", ex);
                return false;
            }
            finally
            {
            }
        }
    }
}
