/*
 * Checks a user's security question and answer against the UserDetails table, and resets that
 * user's password there. FunPubBoolIsQuestionAnsMatched performs the check and fnUpdatePassword
 * performs the write. Neither calls the other, so a caller that wants the reset to depend on the
 * answer must run the check first and act on its result. Both methods open a fresh MySQL
 * connection from the MySqlConnStr setting and rethrow any exception.
 */
using System;
using System.Configuration;
using System.Data;
using CommonClass;
using MySql.Data.MySqlClient;

namespace FATCA_Return
{
    class ClsCheckAnswer
    {
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];

        public bool FunPubBoolIsQuestionAnsMatched(string strQuestionIndex, string LoginId, string strAnswer)
        {
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(connectionString))
                {
                    myConnection.Open();
                    // COUNT(*) always yields one row, so ExecuteScalar returns a number even when
                    // no user matches. The question index is passed as a string and MySQL compares
                    // it with QUESTIONID.
                    using (MySqlCommand myCommand = new MySqlCommand("SELECT COUNT(*) FROM UserDetails WHERE LOGINID=@LID AND QUESTIONID = @QID AND ANSWER=@ANS", myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@LID", LoginId);
                        myCommand.Parameters.AddWithValue("@QID", strQuestionIndex);
                        myCommand.Parameters.AddWithValue("@ANS", strAnswer);
                        myCommand.CommandType = CommandType.Text;

                        int result;

                        result = System.Convert.ToInt32(myCommand.ExecuteScalar());

                        // Any count of one or more passes, so duplicate matching rows still give
                        // true; a count of zero gives false.
                        if (result < 1)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;                
            }
            finally
            {
                
            }

        }

        public void fnUpdatePassword(string LoginId, string Password)
        {
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(connectionString))
                {
                    myConnection.Open();
                    using (MySqlCommand myCommand = new MySqlCommand("UPDATE UserDetails SET PASSWORD = @PASSWORD WHERE LOGINID=@LID", myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@LID", LoginId);
                        // The password is encrypted with the same call and key that
                        // ClsChangePasswordModel uses for the XML store. An unknown LoginId
                        // updates no row and raises no error.
                        myCommand.Parameters.AddWithValue("@PASSWORD", EncryptDecrypt.Encrypt(Password, "YOUR_ENCRYPTION_KEY"));
                        myCommand.CommandType = CommandType.Text;
                        myCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                
            }
        }
    }
}
