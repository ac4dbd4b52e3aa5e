/*
 * Ties the software to one machine with an encrypted registration key stored in
 * tblintroinformation. A decrypted key holds three '|'-separated fields: expiry date, the MAC
 * address of the first IP-enabled adapter with dashes, and the GIIN. FunPubRegister validates a
 * new key and writes it. FunPubIsRegistered reads the stored key and checks machine and expiry.
 * IsValidGIIN compares a GIIN against the stored key. Each check reads and decrypts the key again,
 * so a newly saved key takes effect on the next call.
 */
using System;
using MySql.Data.MySqlClient;
using System.Configuration;
using System.Management;
using CommonClass;

namespace FATCA_Return
{
    class ClsRegistration
    {
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];

        /// <summary>
        /// This method is used to get the MAC address
        /// </summary>
        private string GetMACAddress()
        {
            // Queries WMI through System.Management, so this depends on Windows and WMI being
            // available.
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MACAddress = String.Empty;
            foreach (ManagementObject mo in moc)
            {
                // Once an address is found, later adapters are skipped but still disposed. The
                // result depends on the order WMI returns adapters, and it stays empty if no
                // adapter is IP-enabled.
                if (MACAddress == String.Empty)
                {
                    if ((bool)mo["IPEnabled"]) MACAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }

            // Converts the colon form to dashes, for example 00:1A:2B:3C:4D:5E becomes
            // 00-1A-2B-3C-4D-5E, the form compared with the key's second field.
            MACAddress = MACAddress.Replace(":", "-");
            return MACAddress;
        }

        public bool FunPubIsRegistered()
        {
            // Null means the database read failed. An empty table yields an empty string, which is
            // still passed to the overload.
            string StrRegString = fn_GetRegKey();
            if (StrRegString != null)
            {
                try
                {
                    // The overload throws with a specific reason; here every failure becomes false
                    // and the message is dropped.
                    return FunPubIsRegistered(StrRegString);
                }
                catch { return false; }
            }
            else
            {
                return false;
            }
        }//FunPubIsRegistered

        /// <summary>
        /// Is Software is Regiserted
        /// </summary>
        /// <param name="StrRegKey"></param>
        public bool FunPubIsRegistered(string StrRegKey)
        {
            string strRetVal = string.Empty;
            DateTime dtmExpireOn = new DateTime();
            String macAddress = String.Empty;
            string strGIIN = String.Empty;

            try
            {
                // Decryption, date parsing and splitting share one guard, so a wrong key, a bad
                // date or fewer than three fields all surface as the same "Invalid Registration
                // Key" exception.
                strRetVal = EncryptDecrypt.Decrypt(StrRegKey, "<REGISTRATION_ENCRYPTION_KEY>");
                dtmExpireOn = DateTime.Parse(strRetVal.Split('|')[0]);
                macAddress = strRetVal.Split('|')[1];
                strGIIN = strRetVal.Split('|')[2];
            }
            catch { throw new Exception("Invalid Registration Key!!!"); }

            // The machine check runs before the expiry check, so an expired key from another
            // machine reports the machine error.
            if (macAddress != GetMACAddress())
            {
                throw new Exception("Registration not valid for current system!!!");
            }


            if (dtmExpireOn < DateTime.Now)
            {
                throw new Exception("Registration Expired!!!");
            }

            // Reached only after both checks passed, so this is always true; the MAC address is
            // queried from WMI again here.
            return (macAddress == GetMACAddress() && dtmExpireOn >= DateTime.Now);
        }//FunPubIsRegistered

        /// <summary>
        /// Is Entry GIIN valid or not
        /// </summary>
        /// <param name="StrGIIN"></param>
        public bool IsValidGIIN(string StrGIIN)
        {
            string strRetVal = string.Empty;
            string strGIIN = string.Empty;

            try
            {
                // Any failure reading, decrypting or splitting the stored key is reported as an
                // invalid GIIN.
                strRetVal = EncryptDecrypt.Decrypt(fn_GetRegKey(), "<REGISTRATION_ENCRYPTION_KEY>");
                strGIIN = strRetVal.Split('|')[2];
            }
            catch
            {
                throw new Exception("Invalid GIIN !!!");
            }

            // The comparison is exact and case-sensitive. A mismatch throws instead of returning
            // false, so the return below only ever yields true.
            if (strGIIN != StrGIIN)
            {
                throw new Exception("Invalid GIIN !!!");
            }

            return (StrGIIN == strGIIN);
        }//IsValidGIIN

        /// <summary>
        /// Function to get RegKey from MySql Database
        /// </summary>
        private string fn_GetRegKey()
        {
            // Starts empty so a table with no rows gives an empty string, while null is kept for
            // database errors.
            string StrRegKey = "";

            try
            {
                //create instance of database connection
                using (MySqlConnection objConnection = new MySqlConnection(this.connectionString))
                {
                    objConnection.Open();
                    using (MySqlCommand dbCmd = new MySqlCommand("SELECT REGKEY FROM tblintroinformation", objConnection))
                    {
                        MySqlDataReader dbRead = dbCmd.ExecuteReader();

                        if (dbRead.HasRows)
                        {
                            // If the table has several rows, the key from the last row read is
                            // returned.
                            while (dbRead.Read())
                            {
                                StrRegKey = dbRead[0].ToString();
                            }
                        } //Close if                 
                        dbRead.Close();
                        return StrRegKey;
                    }
                }// Close database Connection

            }//try
            catch (MySqlException) { return null; }
            catch (Exception) { return null; }
            finally { }
        }

        /// <summary>
        /// Save RegKey Into database
        /// </summary>
        /// <param name="ParamRegVal"></param>
        public int FunPubRegister(string ParamRegVal)
        {
            string strVal = string.Empty;
            // Stays -1 if the count query returns no row.
            int intCount = -1;
            DateTime dtmExpireOn = new DateTime();

            #region Validations
            // Return codes: -1 for a key that cannot be decrypted, has an unparseable date or
            // names another machine; -2 for an expired key; 1 otherwise.
            try
            {
                strVal = EncryptDecrypt.Decrypt(ParamRegVal, "<REGISTRATION_ENCRYPTION_KEY>");
            }
            catch { return -1; }

            // The expiry date must parse and the MAC field must equal this machine's address;
            // either failure returns -1.
            if (!(DateTime.TryParse((strVal.Split('|'))[0], out dtmExpireOn)) || ((strVal.Split('|'))[1] != GetMACAddress()))
            {
                return -1;
            }
            // Uses <=, so a key expiring exactly now is refused here, while FunPubIsRegistered
            // accepts a stored key whose expiry equals now.
            if (dtmExpireOn <= DateTime.Now)
            {
                return -2;
            }

            #endregion

            #region Save in DB
            try
            {

                using (MySqlConnection objConnection = new MySqlConnection(this.connectionString))
                {
                    objConnection.Open();
                    // COUNT(REGKEY) skips NULLs, so 0 can mean rows exist but none holds a key
                    // yet.
                    using (MySqlCommand objMySqlCommand = new MySqlCommand("SELECT COUNT(REGKEY) FROM tblintroinformation", objConnection))
                    {
                        //Get Database Object Model
                        MySqlDataReader dsMySqlDataReader = objMySqlCommand.ExecuteReader();

                        while (dsMySqlDataReader.Read())
                        {
                            if (dsMySqlDataReader.HasRows)
                            {
                                //retrive Data from table
                                intCount = Convert.ToInt32(dsMySqlDataReader[0]);
                            }//if
                        }//while
                        dsMySqlDataReader.Close();
                    }

                    // Neither UPDATE has a WHERE clause, so every row of tblintroinformation
                    // receives the key. If the table has no rows, nothing is stored.
                    if (intCount == 0)
                    {
                        using (MySqlCommand objMySqlCommand = new MySqlCommand("UPDATE tblintroinformation set RegKey=@REGKEY", objConnection))
                        {
                            // The key is stored in its encrypted form as received; it is decrypted
                            // again on each later check.
                            objMySqlCommand.Parameters.AddWithValue("@REGKEY", ParamRegVal);
                            objMySqlCommand.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        using (MySqlCommand objMySqlCommand = new MySqlCommand("UPDATE tblintroinformation set RegKey=@regKey", objConnection))
                        {
                            objMySqlCommand.Parameters.AddWithValue("@regKey", ParamRegVal);
                            objMySqlCommand.ExecuteNonQuery();
                        }
                    }

                }



            }// Try
            catch (Exception ex)
            {
                // Database errors are only logged here, and the method still falls through to
                // return 1.
                ClsLogger objClsLogger = new ClsLogger();
                objClsLogger.fnLogErrorInDB(ex.Message.ToString(), "FunPubRegister", ex);
            }
            #endregion Saved to database
            return 1;

        }//FunPubRegister


    }
}
