/*
 * Runs queries and returns their results in three shapes: a schema-only DataTable from an Excel
 * workbook over OLE DB, a filled DataTable or a string grid from MySQL, and a live MySqlDataReader
 * on a connection the caller supplies. The MySQL methods that own their connection open it from
 * the MySqlConnStr setting and close it before returning, so their results are fully loaded in
 * memory. The reader method leaves the connection to its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Configuration;
using System.IO;

namespace FATCA_Return
{
    public class ClsCommon
    {
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];

        public DataTable FunPubDTQueryOnExcelStructure(string ParamStrExcelFile, string ParamStrQuery)
        {
            string strCon = "";
            // An .xls file selects the Jet 4.0 provider with Excel 8.0; any other extension, such
            // as .xlsx, uses ACE 12.0. HDR=No treats the first row as data, and IMEX=1 reads
            // mixed-type columns as text.
            if (Path.GetExtension(ParamStrExcelFile).ToUpper() == ".XLS")
                strCon = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + ParamStrExcelFile + "';Extended Properties= 'Excel 8.0;HDR=No;IMEX=1'";
            else
                strCon = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source='" + ParamStrExcelFile + "';Extended Properties= 'Excel 12.0;HDR=No;IMEX=1'";

            System.Data.OleDb.OleDbDataAdapter mydatAdap = new System.Data.OleDb.OleDbDataAdapter(ParamStrQuery, strCon);
            DataTable dtbOQuer = new DataTable();
            // FillSchema loads only the columns and their types, so the returned table never
            // contains any rows.
            mydatAdap.FillSchema(dtbOQuer, SchemaType.Source);
            return dtbOQuer;
        }

        public static bool chkForProgressInLoop = false;

        public DataTable FunPubDTQuery(string ParamStrQuery)
        {
            using (MySqlConnection myConnection = new MySqlConnection(connectionString))
            {
                myConnection.Open();
                MySqlDataAdapter mydatAdap = new MySqlDataAdapter(ParamStrQuery, myConnection);
                // A timeout of int.MaxValue seconds lets long queries run without timing out.
                mydatAdap.SelectCommand.CommandTimeout = int.MaxValue;
                DataTable dtbOQuer = new DataTable();
                mydatAdap.Fill(dtbOQuer);
                return dtbOQuer;
            }
        }

        /// <summary>
        /// ParamStrExcelFile is not used. The returned reader stays bound to Con, so Con must stay
        /// open until the caller has finished reading and closed the reader.
        /// </summary>
        public MySqlDataReader FunPubDTQueryOnExcelWithDatareader(MySqlConnection Con, string ParamStrExcelFile, string ParamStrQuery)
        {
            MySqlDataReader dr = null;
            using (MySqlCommand myComm = new MySqlCommand(ParamStrQuery, Con))
            {
                myComm.CommandTimeout = int.MaxValue;
                dr = myComm.ExecuteReader();
            }
            return dr;
        }

        /// <summary>
        /// ParamStrExcelFile is not read; the query runs against MySQL.
        /// </summary>
        public string[,] FunPubDTQueryOnExcelWithDatareaderPartB(string ParamStrExcelFile, string ParamStrQuery)
        {
            List<string[]> lstRows = new List<string[]>();
            int intColumns = 0;

            using (MySqlConnection myConnection = new MySqlConnection(connectionString))
            {
                MySqlDataReader dr = null;
                myConnection.Open();
                using (MySqlCommand myComm = new MySqlCommand(ParamStrQuery, myConnection))
                {
                    dr = myComm.ExecuteReader();
                    intColumns = dr.FieldCount;
                    while (dr.Read())
                    {
                        string[] arrRow = new string[intColumns];
                        for (int j = 0; j < dr.FieldCount; j++)
                        {
                            // Each value is stored through ToString, so a DBNull becomes an empty
                            // string.
                            arrRow[j] = dr[j].ToString();
                        }
                        lstRows.Add(arrRow);
                    }
                }
            }
            // Rows are buffered in a list first because the row count is unknown until the reader
            // ends. For example, 3 rows of 4 columns give a [3,4] array. With no rows, the result
            // is [0, FieldCount].
            string[,] arrayString = new string[lstRows.Count, intColumns];
            for (int i = 0; i < lstRows.Count; i++)
                for (int j = 0; j < intColumns; j++)
                    arrayString[i, j] = lstRows[i][j];
            return arrayString;
        }
        
    }
}
