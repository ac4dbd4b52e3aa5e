/*
 * Holds one user's account fields and reads and writes them in two stores. The first is an XML
 * file named XML_User.xml, found under the RepositoryPath and XmlDataBasePath settings, where each
 * user is a Row element with attributes. The second is a MySql USERDETAILS table reached through
 * the MySqlConnStr setting. Every XML method loads the whole file, finds or builds Row elements,
 * and saves the whole file back, so nothing is cached between calls. Passwords always pass through
 * EncryptDecrypt.Encrypt before they are stored. Insert and the existence check use MySql; update,
 * password changes and all selects use the XML file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using CommonClass;
using System.Xml.Linq;
using System.Configuration;
using MySql.Data.MySqlClient;

namespace FATCA_Return
{
    /// <summary>
    /// Serves both as the bound form model, where DisplayName and DataType label the fields, and as
    /// the data access object; the select methods return fresh instances filled from Row
    /// attributes.
    /// </summary>
    class ClsUserModel
    {
        /// <summary>
        /// Holds the numeric UserId attribute of a Row, parsed with Convert.ToInt32 when reading.
        /// </summary>
        public int PropPubStrUserId { get; set; }

        [DisplayName("User Name")]
        public string PropPubStrName { get; set; }

        [DisplayName("User LoginId")]
        public string PropPubStrLoginIdentity { get; set; }


        [DisplayName("Email Address")]
        public string PropPubStrEmail { get; set; }

        [DisplayName("Is Active")]
        public bool PropPubBoolIsActive { get; set; }

        [DisplayName("Role")]
        public string PropPubStrRoleDescri { get; set; }

        public int PropPubIntRoleId { get; set; }


        /// <summary>
        /// Written to the LoginId attribute and the LOGINID column; lookups by login compare
        /// against this exact string, so case and spaces must match.
        /// </summary>
        [DisplayName("Login-Id")]
        public string PropPubStrLoginId { get; set; }



       
        /// <summary>
        /// Set to plain text before saving; the select methods fill it with the stored encrypted
        /// text instead.
        /// </summary>
        [DataType(DataType.Password)]
        [DisplayName("Password")]
        public string  PropPubStrPassword { get; set; }        

        

        
        [DataType(DataType.Password)]
        [DisplayName("Confirm Password")]
        public string PropPubStrConfirmPassword { get; set; }

        public string PropPubStrForms { get; set; }

        public int PropPubIntCategoryId { get; set; }

        [DisplayName("Category")]
        public string PropPubStrCategoryName { get; set; }

        public int PropPubIntQuestionId { get; set; }

        /// <summary>
        /// Holds the answer text for the chosen question; it is stored as an empty string when
        /// null.
        /// </summary>
        [DisplayName("Question")]
        public string PropPubStrAnswer { get; set; }

        /// <summary>
        /// Builds a document with a single Row from the current property values and saves it to the
        /// user file path.
        /// </summary>
        private void FunPubVoidCreateUser()
        {
            // The password is encrypted before it goes into the attribute, and a null answer
            // becomes an empty string so the attribute can still be written.
            XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                        new XComment("***** User Details ******"),
                                        new XElement("Document",
                                        new XElement("Row",
                                        new XAttribute("UserId", "101"),
                                        new XAttribute("Name", PropPubStrName),
                                        new XAttribute("EmailId", PropPubStrEmail),
                                        new XAttribute("RoleId", PropPubIntRoleId),
                                        new XAttribute("LoginId", PropPubStrLoginId),
                                         new XAttribute("Password", EncryptDecrypt.Encrypt(PropPubStrPassword, "YOUR_ENCRYPTION_KEY")),
                                         new XAttribute("Status", PropPubBoolIsActive),
                                         new XAttribute("QuestionId", PropPubIntQuestionId),
                                         new XAttribute("Answer", PropPubStrAnswer == null ? "" : PropPubStrAnswer),
                                         new XAttribute("CategoryId", PropPubIntCategoryId))));
            // Save writes the whole document to this path, replacing any file already there.
            xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

        }

        /// <summary>
        /// Loads the user file and returns one more than the highest UserId among all Row elements;
        /// for example, rows 101 and 105 give 106.
        /// </summary>
        private int maxId()
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            // int.Parse throws on a non-numeric UserId, and Max throws InvalidOperationException
            // when the file holds no Row elements.
            int UserId = xDoc.Descendants("Row").Select(emp => int.Parse(emp.Attribute("UserId").Value)).Max();
            return UserId + 1;
        }

        /// <summary>
        /// Read from the MySqlConnStr app setting each time an instance is created, and shared by
        /// the MySql methods.
        /// </summary>
        private string connectionString = System.Configuration.ConfigurationManager.AppSettings["MySqlConnStr"];
        /// <summary>
        /// Adds one row holding only the login id, the encrypted password and the name; the other
        /// properties are not written to the table. Any database error is rethrown to the caller.
        /// </summary>
        public void FunPubVoidInsertUser()
        {
            try
            {
                #region MySql
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();
                    // Parameters keep the values out of the SQL text, so quotes in a name cannot
                    // break the statement.
                    string strSql = "INSERT INTO USERDETAILS (LOGINID,PASSWORD,NAME) VALUES (@LOGINID,@PASSWORD,@NAME)";
                    using (MySqlCommand    cmd = new MySqlCommand(strSql, conn))
                    {
                        cmd.Parameters.AddWithValue("@LOGINID", PropPubStrLoginId);
                        cmd.Parameters.AddWithValue("@PASSWORD", EncryptDecrypt.Encrypt(PropPubStrPassword, "YOUR_ENCRYPTION_KEY"));
                        cmd.Parameters.AddWithValue("@NAME",PropPubStrName);
                        
                        cmd.ExecuteNonQuery();
                    }
                }
                #endregion MySql

            }
            catch (Exception)
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// Rewrites the name, email, role, status and category of the Row whose UserId matches; the
        /// login id, password, question and answer are left as they are.
        /// </summary>
        public void FunPubVoidUpdateUser(int UserId)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");


            // The match is on text, so the attribute must read exactly as UserId.ToString(); for
            // example, "0101" would not match 101. First throws InvalidOperationException when no
            // row matches.
            XElement xUser = xDoc.Element("Document").Elements("Row").Where(row => row.Attribute("UserId").Value == UserId.ToString()).First();
            xUser.SetAttributeValue("Name", PropPubStrName);
            xUser.SetAttributeValue("EmailId", PropPubStrEmail);
            xUser.SetAttributeValue("RoleId", PropPubIntRoleId);
            // A bool is written as "true" or "false", which Convert.ToBoolean in the select
            // methods reads back.
            xUser.SetAttributeValue("Status", PropPubBoolIsActive);
            xUser.SetAttributeValue("CategoryId", PropPubIntCategoryId);

            xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

        }

        /// <summary>
        /// Encrypts the trimmed new password into the Row with this LoginId and saves it. It
        /// returns false instead of throwing when the file is missing, no row matches or Password
        /// is null.
        /// </summary>
        public bool FunPubBoolUpdatePassword(string Password, string LoginId)
        {
            try
            {
                XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");


                XElement xUser = xDoc.Element("Document").Elements("Row").Where(row => row.Attribute("LoginId").Value == LoginId).First();

                xUser.SetAttributeValue("Password", CommonClass.EncryptDecrypt.Encrypt(Password.Trim(), "YOUR_ENCRYPTION_KEY"));
                xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Maps every Row to a new model; role description and category name are not filled.
        /// </summary>
        public IEnumerable<ClsUserModel> FunPubEnLiSelectUser()
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");

            // The file is loaded when the method is called, but rows are parsed only when the
            // result is enumerated, so a missing attribute or a bad number throws at that point.
            return (from Usr in xDoc.Descendants("Row")
                    select new ClsUserModel
                    {
                        PropPubStrUserId = Convert.ToInt32(Usr.Attribute("UserId").Value),
                        PropPubStrName = Usr.Attribute("Name").Value,
                        PropPubStrEmail = Usr.Attribute("EmailId").Value,
                        PropPubIntRoleId = int.Parse(Usr.Attribute("RoleId").Value),
                        PropPubStrLoginId = Usr.Attribute("LoginId").Value,

                        PropPubStrPassword = Usr.Attribute("Password").Value,
                        PropPubIntQuestionId = int.Parse(Usr.Attribute("QuestionId").Value),
                        PropPubStrAnswer = Usr.Attribute("Answer").Value,
                        PropPubBoolIsActive = Convert.ToBoolean(Usr.Attribute("Status").Value),
                        PropPubIntCategoryId = int.Parse(Usr.Attribute("CategoryId").Value),
                    });
        }
        /// <summary>
        /// Returns the first Row whose UserId text equals Id; it throws InvalidOperationException
        /// when none matches.
        /// </summary>
        public ClsUserModel FunPubSelectUserByUserId(string Id)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
            return (from Usr in xDoc.Descendants("Row")
                    where Usr.Attribute("UserId").Value == Id
                    select new ClsUserModel
                    {
                        PropPubStrUserId = Convert.ToInt32(Usr.Attribute("UserId").Value),
                        PropPubStrName = Usr.Attribute("Name").Value,
                        PropPubStrEmail = Usr.Attribute("EmailId").Value,
                        PropPubIntRoleId = int.Parse(Usr.Attribute("RoleId").Value),
                        PropPubStrLoginId = Usr.Attribute("LoginId").Value,

                        PropPubStrPassword = Usr.Attribute("Password").Value,
                        PropPubIntQuestionId = int.Parse(Usr.Attribute("QuestionId").Value),
                        PropPubStrAnswer = Usr.Attribute("Answer").Value,
                        PropPubIntCategoryId = int.Parse(Usr.Attribute("CategoryId").Value),

                        PropPubBoolIsActive = Convert.ToBoolean(Usr.Attribute("Status").Value),
                    }).First();
        }


        /// <summary>
        /// Fills only the role, category and question ids of the matching user; every other
        /// property keeps its default. It throws when no row matches.
        /// </summary>
        public ClsUserModel FunPubSelectUserByLoginId(string ParamLoginId)
        {
            XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");


            return (from Usr in xDoc.Descendants("Row")
                    where Usr.Attribute("LoginId").Value == ParamLoginId
                    select new ClsUserModel
                    {

                        PropPubIntRoleId = int.Parse(Usr.Attribute("RoleId").Value),
                        PropPubIntCategoryId = int.Parse(Usr.Attribute("CategoryId").Value),

                        PropPubIntQuestionId = int.Parse(Usr.Attribute("QuestionId").Value),

                    }).First();
        }
        /// <summary>
        /// Returns the Name attribute of the first Row with this LoginId.
        /// </summary>
        public string FunPubSelectUserNameByLoginId(string ParamLoginId)
        {
            // A null login id returns null without touching the file; an unknown non-null id makes
            // First throw.
            if (ParamLoginId != null)
            {
                XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return (from Usr in xDoc.Descendants("Row")
                        where Usr.Attribute("LoginId").Value == ParamLoginId
                        select new ClsUserModel
                        {
                            PropPubStrName = Usr.Attribute("Name").Value,

                        }).First().PropPubStrName;
            }
            else
                return null;
        }

        /// <summary>
        /// Checks the MySql table, not the XML file, and reports true when any row already has this
        /// login id.
        /// </summary>
        public bool FunPubIsUserAlreadyExists(string StrLocLoginId, int IntLocUserId)
        {

            try
            {
                #region MySql
                using (MySqlConnection conn = new MySqlConnection(connectionString))
                {
                    conn.Open();
                    string strSql = "SELECT COUNT(*) FROM UserDetails WHERE LOGINID = @LNID";
                    using (MySqlCommand cmd = new MySqlCommand(strSql, conn))
                    {
                        cmd.Parameters.AddWithValue("@LNID", StrLocLoginId);
                        int count = Convert.ToInt32(cmd.ExecuteScalar());
                        // Any count of one or more counts as existing, so duplicate rows still
                        // give true.
                        if (count >= 1)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                #endregion MySql
            
            }
            catch (Exception)
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// Takes the new password from PropPubStrPassword, which the caller must set first; if it
        /// is null, the exception is caught and false is returned.
        /// </summary>
        public bool FunPubBoolUpdatePassword(string LoginId)
        {
            try
            {
                XDocument xDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");


                XElement xUser = xDoc.Element("Document").Elements("Row").Where(row => row.Attribute("LoginId").Value == LoginId).First();

                // The password is trimmed before encryption, as in the other overload.
                xUser.SetAttributeValue("Password", CommonClass.EncryptDecrypt.Encrypt(PropPubStrPassword.Trim(), "YOUR_ENCRYPTION_KEY"));

                // The integer literal is stored as "0", and the answer is cleared along with it,
                // so the security question is reset whenever this overload changes the password.
                xUser.SetAttributeValue("QuestionId", 000);
                xUser.SetAttributeValue("Answer", "");
                xDoc.Save(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_User.xml");
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
