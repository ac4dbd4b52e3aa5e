/*
 * Reads active return definitions from the RETURNDTL table in MySQL, using the connection string
 * in the MySqlConnStr app setting. It exposes them either as ClsReturn objects or as a raw
 * DataTable. Each query method opens its own connection, fills a DataTable through
 * MySqlDataAdapter and closes the connection before shaping the result, so no connection is shared
 * between calls. Only the id and name columns are copied into ClsReturn. The remaining properties
 * are plain get/set holders that these methods leave at their defaults.
 */
using System;
using System.Configuration;
using System.Data;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Linq;

namespace FATCA_Return
{
    class ClsReturn
    {
        private int _PubIntId;
        private string _PubStrName;
        private bool _PubBoolIsActive;
        private bool _PubBoolIsValidated;
        private bool _PubBoolIsEncryptionReq;
        private string _PubStrInstanceNameSpace;
        private string _PubStrTaxonomyNameSpace;
        private string _PubStrXSDPath;
        private string _PubStrTLBPath;
        private string _PubStrTLBGLPath;
        private string _PubStrPostBackMode;
        private int _PubIntPeriodId;
        private string _PubStrVersion;
        private string _PubStrHref;
        private string _PubStrPriDimDomLoadCriteria;

        public int PropPubIntId
        {
            set { this._PubIntId = value; }
            get { return this._PubIntId; }
        }
        public string PropPubStrName
        {
            set { this._PubStrName = value; }
            get { return this._PubStrName; }
        }
        public bool PropPubBoolIsActive
        {
            set { this._PubBoolIsActive = value; }
            get { return this._PubBoolIsActive; }
        }
        public bool PropPubBoolIsValidated
        {
            set { this._PubBoolIsValidated = value; }
            get { return this._PubBoolIsValidated; }
        }
        public bool PropPubBoolIsEncryptionReq
        {
            set { this._PubBoolIsEncryptionReq = value; }
            get { return this._PubBoolIsEncryptionReq; }
        }
        public string PropPubStrInstanceNameSpace
        {
            set { this._PubStrInstanceNameSpace = value; }
            get { return this._PubStrInstanceNameSpace; }
        }
        public string PropPubStrTaxonomyNameSpace
        {
            set { this._PubStrTaxonomyNameSpace = value; }
            get { return this._PubStrTaxonomyNameSpace; }
        }
        public string PropPubStrXSDPath
        {
            set { this._PubStrXSDPath = value; }
            get { return this._PubStrXSDPath; }
        }
        public string PropPubStrTLBPath
        {
            set { this._PubStrTLBPath = value; }
            get { return this._PubStrTLBPath; }
        }
        public string PropPubStrTLBGLPath
        {
            set { this._PubStrTLBGLPath = value; }
            get { return this._PubStrTLBGLPath; }
        }
        public string PropPubStrPostBackMode
        {
            set { this._PubStrPostBackMode = value; }
            get { return this._PubStrPostBackMode; }
        }
        public int PropPubIntPeriodId
        {
            set { this._PubIntPeriodId = value; }
            get { return this._PubIntPeriodId; }
        }
        public string PropPubStrVersion
        {
            set { this._PubStrVersion = value; }
            get { return this._PubStrVersion; }
        }
        public string PropPubStrHref
        {
            set { this._PubStrHref = value; }
            get { return this._PubStrHref; }
        }
        public string PropPubStrPriDimDomLoadCriteria
        {
            set { this._PubStrPriDimDomLoadCriteria = value; }
            get { return this._PubStrPriDimDomLoadCriteria; }
        }

        /// <summary>
        /// Lists every row with ACTIVE = 1 as a ClsReturn carrying only ReturnID and ReturnName.
        /// </summary>
        public IEnumerable<ClsReturn> FunPubSelectAll()
        {
            string MyConString = ConfigurationManager.AppSettings["MySqlConnStr"];
            MySqlConnection connection = new MySqlConnection(MyConString);
            try
            {
                connection.Open();
                string Query = "SELECT * FROM RETURNDTL WHERE ACTIVE = 1;";
                DataTable DTable = new DataTable();
                MySqlDataAdapter Adapter = new MySqlDataAdapter(Query, connection);
                // Fill reads all rows into memory, which is why the connection can be closed
                // before the rows are projected below.
                Adapter.Fill(DTable);
                connection.Close();
                // The Select is deferred but runs over the in-memory DataTable, so enumerating it
                // later needs no open connection. A NULL ReturnID makes Convert.ToInt32 throw at
                // that later point, not here.
                return DTable.AsEnumerable().Select(row => new ClsReturn
                {
                    PropPubIntId = Convert.ToInt32(row["ReturnID"]),
                    PropPubStrName = row["ReturnName"].ToString()
                });
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Also reached on success, when the connection is already closed. The state check
                // closes it only when Fill or a later step threw while it was still open.
                if(connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Runs the same query as FunPubSelectAll, but hands back the filled DataTable with every
        /// column of RETURNDTL instead of mapping the rows.
        /// </summary>
        public DataTable FunPubSelectAllDatable()
        {
            string MyConString = ConfigurationManager.AppSettings["MySqlConnStr"];
            MySqlConnection connection = new MySqlConnection(MyConString);
            try
            {
                connection.Open();
                string Query = "SELECT * FROM RETURNDTL WHERE ACTIVE = 1;";
                DataTable DTable = new DataTable();
                MySqlDataAdapter Adapter = new MySqlDataAdapter(Query, connection);
                Adapter.Fill(DTable);
                connection.Close();
                return DTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Loads one active return by id. With no matching active row it still returns a new
        /// ClsReturn, so callers must check the result: for id 7 with no row, PropPubIntId stays 0
        /// and PropPubStrName stays null.
        /// </summary>
        public ClsReturn FunPubSelect(int ParamIntId)
        {
            string MyConString = ConfigurationManager.AppSettings["MySqlConnStr"];
            MySqlConnection connection = new MySqlConnection(MyConString);
            connection.Open();
            // ParamIntId is an int, so the concatenation inserts only a numeric literal, e.g. "...
            // AND ReturnID = 7 ;".
            string Query = "SELECT * FROM RETURNDTL WHERE ACTIVE = 1 AND ReturnID = " + ParamIntId + " ;";
            DataTable DTable = new DataTable();
            MySqlDataAdapter Adapter = new MySqlDataAdapter(Query, connection);
            Adapter.Fill(DTable);
            connection.Close();
            ClsReturn obj = new ClsReturn();
            if (DTable.Rows.Count > 0)
            {
                // The id comes from the argument rather than the row. It matches because the WHERE
                // clause filtered on it.
                obj.PropPubIntId = ParamIntId;
                obj.PropPubStrName = DTable.Rows[0]["ReturnName"].ToString();
            }
            return obj;
        }

        /// <summary>
        /// Built once per instance from RepositoryPath followed directly by XmlDataBasePath, with
        /// no separator inserted, so RepositoryPath must end with one. A missing setting is null
        /// and concatenates as an empty string.
        /// </summary>
        readonly string PriConstStrDataRepoPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"];
        /// <summary>
        /// Uses the same base as the field above with Returns.xml appended, e.g. "Repo/" and
        /// "Data/" give "Repo/Data/Returns.xml".
        /// </summary>
        readonly string PriConstStrReturnPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";
    }
}
