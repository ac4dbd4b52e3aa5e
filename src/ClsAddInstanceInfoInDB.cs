/*
 * Records and removes rows of TBL_HISTORY, the table that tracks generated output files. Each call
 * opens its own MySQL connection from the MySqlConnStr app setting and disposes it when the
 * statement finishes. FunAddFileInfo writes one row per file. FunRemoveFileInfo deletes every row
 * whose OUTPUT_FILE matches any of three names, so the rows for a file and its two error files can
 * be cleared in one call.
 */
using System;
using System.Configuration;
using MySql.Data.MySqlClient;

namespace FATCA_Return
{
    class ClsAddInstanceInfoInDB
    {
        /// <summary>
        /// Each method builds a fresh connection from this string, so no connection is held open
        /// between calls.
        /// </summary>
        private string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];
        public void FunAddFileInfo(string UserId, DateTime dateTime, String Return_id, string Status, string File_Name, string CompleteFilePath)
        {
            try
            {                
                using (MySqlConnection myConnection = new MySqlConnection(connectionString))
                {
                    myConnection.Open();
                    // Values are sent as parameters, so file names and paths that contain quotes
                    // are stored exactly as written.
                    using (MySqlCommand Insertcmd = new MySqlCommand("INSERT INTO TBL_HISTORY (USERID,REPORTING_DATE,RETURN_NAME,STATUS,OUTPUT_FILE,File_Path) VALUES (@USERID,@REPORTING_DATE,@RETURN_NAME,@STATUS,@OUTPUT_FILE,@File_Path)", myConnection))
                    {
                        Insertcmd.Parameters.AddWithValue("@USERID", UserId);
                        Insertcmd.Parameters.AddWithValue("@REPORTING_DATE", dateTime);
                        Insertcmd.Parameters.AddWithValue("@RETURN_NAME", Return_id);
                        Insertcmd.Parameters.AddWithValue("@STATUS", Status);
                        Insertcmd.Parameters.AddWithValue("@OUTPUT_FILE", File_Name);
                        Insertcmd.Parameters.AddWithValue("@File_Path", CompleteFilePath);
                        // The affected-row count is ignored; a failed insert shows up only as an
                        // exception from ExecuteNonQuery, which the catch rethrows.
                        Insertcmd.ExecuteNonQuery();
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
        public void FunRemoveFileInfo(string File_Name,string DB_ERROR_FILE,string SCHEMA_ERROR_FILE)
        {
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(connectionString))
                {
                    myConnection.Open();
                    // A row is deleted if its OUTPUT_FILE equals any one of the three values. If
                    // none match, nothing is deleted and no error is raised. A null name matches
                    // no row, because NULL never compares equal in SQL.
                    using (MySqlCommand Deletecmd = new MySqlCommand("DELETE FROM TBL_HISTORY WHERE OUTPUT_FILE IN(@XML_FILE,@DB_ERROR_FILE,@SCHEMA_ERROR_FILE)", myConnection))
                    {
                        Deletecmd.Parameters.AddWithValue("@XML_FILE", File_Name);
                        Deletecmd.Parameters.AddWithValue("@DB_ERROR_FILE", DB_ERROR_FILE);
                        Deletecmd.Parameters.AddWithValue("@SCHEMA_ERROR_FILE", SCHEMA_ERROR_FILE);
                        Deletecmd.ExecuteNonQuery();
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
