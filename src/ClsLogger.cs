/*
 * Writes one error record to the MySQL log table: the logged-in user id from FrmLogin, the current
 * local time, the caller's message and function name, and the exception's stack trace. Other
 * classes call it from their own catch blocks after an operation fails. It opens a new connection
 * on each call and never rethrows, so a failure while logging shows up only as a message box.
 */
using System;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using System.Configuration;

namespace FATCA_Return
{
    class ClsLogger
    {
        /// <summary>
        /// Read once per instance from the MySqlConnStr app setting, the same key the other data
        /// classes here use.
        /// </summary>
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];

        /// <summary>
        /// fnLogErrorInDB method saves Error in Database Table
        /// </summary>
        public void fnLogErrorInDB(string strErrorMessage, string strFunctionName, Exception ex)
        {
            // Every exception ends in a message box instead of propagating, so callers can log
            // from inside their catch blocks without wrapping the call in another try.
            try
            {
                using (MySqlConnection objConnection = new MySqlConnection(connectionString))
                {
                    objConnection.Open();
                    // The values are sent as named parameters, so quotes or other SQL characters
                    // in the message cannot change the statement.
                    using (MySqlCommand objMySqlCommand = new MySqlCommand("INSERT INTO TBLLOG " +
                                                                           "(USER,DATE_TIME,ERROR_MESSAGE,FUNCTION_NAME,FUNCTION_DESCRIPTION)" +
                                                                           " VALUES" +
                                                                           "(@USER,@DATE_TIME,@ERROR_MESSAGE,@FUNCTION_NAME,@FUNCTION_DESCRIPTION)", objConnection))
                    {
                        objMySqlCommand.Parameters.AddWithValue("@USER", FrmLogin.UserId);
                        objMySqlCommand.Parameters.AddWithValue("@DATE_TIME", DateTime.Now);
                        objMySqlCommand.Parameters.AddWithValue("@ERROR_MESSAGE", strErrorMessage);
                        objMySqlCommand.Parameters.AddWithValue("@FUNCTION_NAME", strFunctionName);
                        // The description column holds the stack trace of the exception passed in,
                        // not a text about the function.
                        objMySqlCommand.Parameters.AddWithValue("@FUNCTION_DESCRIPTION", ex.StackTrace.ToString());

                        objMySqlCommand.ExecuteNonQuery();
                    }//Command
                }//Connections       
            }
            catch (MySqlException) { MessageBox.Show("Could not Connect to MySql Server", "Error in Connection", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            catch (Exception) { MessageBox.Show("Error Occured Please Check Error Log"); }
        }//fnLogErrorInDB
    }
}
