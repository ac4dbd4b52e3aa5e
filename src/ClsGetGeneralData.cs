/*
 * Looks up the RETURNID for a return name in the MySQL returndtl table, using the MySqlConnStr
 * setting and a parameterised query.
 */
using System;
using MySql.Data.MySqlClient;
using System.Configuration;
using System.Data.SqlClient;


namespace FATCA_Return
{
    class ClsGetGeneralData
    {
        
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];
        /// <summary>
        /// Opens a new connection on each call and returns the first column of the first row as
        /// text. When no row matches, ExecuteScalar returns null and ToString throws, and the catch
        /// rethrows that exception.
        /// </summary>
        public string fnGetSelectedReturnId(string returnName)
        {
            string selectedReturnId;
            try
            {
                using (MySqlConnection connection = new MySqlConnection(connectionString))
                {
                    connection.Open();
                    using (MySqlCommand command = new MySqlCommand("SELECT RETURNID FROM returndtl WHERE RETURNNAME=@RNAME", connection))
                    {
                        command.Parameters.AddWithValue("@RNAME",returnName);
                        selectedReturnId =command.ExecuteScalar().ToString();
                    }
                }
                return selectedReturnId;
            }
            catch (Exception exSqlFun)
            {
                throw exSqlFun;
            }
            finally
            {
            }
        }
        
    }
}
