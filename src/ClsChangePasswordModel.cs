/*
 * Holds the fields of a change-password form and applies them to stored user records. The two
 * password methods load XML_User.xml from the path built from the RepositoryPath and
 * XmlDataBasePath settings, find the Row whose LoginId attribute matches, rewrite its attributes
 * and save the whole file back. FunPubBoolChangeQuestion instead updates the USERDETAILS table in
 * MySQL. Every method reports success as a bool and turns any exception into false, so callers
 * never learn the cause of a failure.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Xml.Linq;
using MySql.Data.MySqlClient;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace FATCA_Return
{
    class ClsChangePasswordModel
    {
        string connectionString = ConfigurationManager.AppSettings["MySqlConnStr"];

        [DisplayName("Login Id")]
        public string loginId { get; set; }

        [DataType(DataType.Password)]
        [DisplayName("Old Password")]
        public string Password { get; set; }

        [DataType(DataType.Password)]
        [DisplayName("New Password")]
        public string NewPassword { get; set; }

        [DataType(DataType.Password)]
        [DisplayName("Confirm New Password")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// The question id is the only field marked Required.
        /// </summary>
        [Required(ErrorMessage="* Required")]
        public int PropPubIntQuestionId { get; set; }
        
        [DisplayName("Answer")]
        public string PropPubStrAnswer { get; set; }

        public bool FunPubBoolChangePassword()
        {
            try
            {
                XDocument XUserDet = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                // Both LoginId and Password must match. The old password is trimmed and encrypted
                // with the same key used when storing, and the two results are compared as
                // strings. First throws when no row matches, and the catch turns that into false,
                // so a wrong old password returns false without saving. A Row missing either
                // attribute also throws, through Value.
                XElement XSelctUser = XUserDet.Element("Document").Elements("Row").Where
                                    (
                                        xUser => xUser.Attribute("LoginId").Value == loginId
                                        && xUser.Attribute("Password").Value == CommonClass.EncryptDecrypt.Encrypt(Password.Trim(), "YOUR_ENCRYPTION_KEY")
                                    ).First();

                // The question and answer are written into the same row as the new password; the
                // answer is stored as given, without encryption.
                XSelctUser.SetAttributeValue("Password", CommonClass.EncryptDecrypt.Encrypt(NewPassword.Trim(), "YOUR_ENCRYPTION_KEY"));
                XSelctUser.SetAttributeValue("QuestionId", PropPubIntQuestionId);
                XSelctUser.SetAttributeValue("Answer", PropPubStrAnswer);

                // Save rewrites the whole file and runs only if every earlier step succeeded, so a
                // failed lookup leaves the file untouched.
                XUserDet.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

                return true;
            }
            catch
            {
                // A null Password or NewPassword throws on Trim and also ends here.
                return false;
            }
        }

        /// <summary>
        /// Sets a new password after matching on LoginId alone, without checking the old password.
        /// Only the Password attribute changes; the question and answer stay as they were.
        /// </summary>
        public bool FunPubBoolUpdatePassword()
        {
            try
            {
                XDocument XUserDet = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                // If several rows share the LoginId, only the first one in document order is
                // updated.
                XElement XSelctUser = XUserDet.Element("Document").Elements("Row").Where
                                    (
                                        xUser => xUser.Attribute("LoginId").Value == loginId
                                    ).First();

                XSelctUser.SetAttributeValue("Password", CommonClass.EncryptDecrypt.Encrypt(NewPassword.Trim(), "YOUR_ENCRYPTION_KEY"));

                XUserDet.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

                return true;
            }
            catch
            {
                return false;
            }
                    
        }        
               
        /// <summary>
        /// Writes the question and answer to the USERDETAILS table rather than the XML file, so the
        /// two stores are kept by separate methods.
        /// </summary>
        public bool FunPubBoolChangeQuestion()
        {
            try
            {
                using (MySqlConnection myConnection = new MySqlConnection(connectionString))
                {
                    myConnection.Open();
                    // Zero matched rows is not an error: an unknown loginId still reaches return
                    // true.
                    using (MySqlCommand UpdateCmd = new MySqlCommand("UPDATE USERDETAILS SET QUESTIONID = @QID , ANSWER = @ANSWER WHERE LOGINID = @LNID", myConnection))
                    {
                        UpdateCmd.Parameters.AddWithValue("@LNID", loginId);

                        UpdateCmd.Parameters.AddWithValue("@QID", PropPubIntQuestionId);

                        UpdateCmd.Parameters.AddWithValue("@ANSWER", PropPubStrAnswer);

                        UpdateCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
            }
            
            return true;
        }

    }
}
