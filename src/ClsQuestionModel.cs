/*
 * Reads every row of TBLQUESTIONS into a DataTable. The two properties are declared alongside but
 * are not filled by the query.
 */
using System;
using System.Configuration;
using System.Data;

using MySql.Data.MySqlClient;

namespace FATCA_Return
{
    class ClsQuestionModel
    {
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];
        public int PropPubIntQuestionId { get; set; }
        public string PropPubStrQuestion { get; set; }

        /// <summary>
        /// Get from TBLQUESTIONS from Database
        /// </summary>
        public DataTable GetQuesttion()
        {
            // Created before the try so the loaded table can still be returned after the
            // connection and command are disposed.
            DataTable tblRecords = new DataTable();

            try
            {
                using (MySqlConnection objConnection = new MySqlConnection(connectionString))
                {
                    objConnection.Open();

                    using (MySqlCommand objMySqlCommand = new MySqlCommand("SELECT * FROM TBLQUESTIONS", objConnection))
                    {
                        // DataTable.Load builds the columns from the reader's schema, so the
                        // table's shape follows whatever columns TBLQUESTIONS has. Any error
                        // reaches the caller unchanged.
                        tblRecords.Load(objMySqlCommand.ExecuteReader());
                    }
                }
            }
            catch (Exception) { throw; }
            finally { }
            return tblRecords;
        }//GetQuestion
    }
}
