/*
 * Reports whether the MySQL database can be reached by opening a connection from the MySqlConnStr
 * setting and running one query; any exception returns false.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Configuration;

namespace FATCA_Return
{
    class ClsCheckMySqlConnection
    {
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];
        public bool isMySqlConnectionExist()
        {
            try{
                using(MySqlConnection myConnection = new MySqlConnection(connectionString))
                {
                    myConnection.Open();
                    // The query also requires tblintroinformation to exist, so a missing table
                    // fails in the same way as a refused connection. ExecuteNonQuery discards any
                    // rows returned.
                    using (MySqlCommand cmd = new MySqlCommand("SELECT * FROM tblintroinformation", myConnection))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {                
            }
        }
    }
}
