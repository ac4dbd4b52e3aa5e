/*
 * Builds a Form 61B XML return from database query results, writes it to a temporary file, checks
 * it against three schema files and then publishes it as the final output. FunPubGenerateXml loads
 * the report's stored queries and fills the Part A header objects from queries 1 and 2. It then
 * streams Part B one record at a time, nesting under each record the account holders, legal
 * entities and control persons whose rows match its serial number. GetPartBXML turns a single Part
 * B row into its specification, account, branch and summary fragments. Progress goes to the
 * supplied BackgroundWorker at 50, 55, 70 and 100 percent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using FATCA_Return.XMLClasses;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace FATCA_Return
{
    class ClsGenerateXml
    {
        [DllImport("user32.dll")]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
        /// <summary>
        /// ReportId must parse as an int, and the report's query set must contain ids 1 through 6,
        /// because First throws when an id is missing. FrmGenerateInstance.ReturnID and
        /// strOuputFileName decide where the output goes, so they must be set before this is
        /// called. BGWorker must allow progress reports, or ReportProgress throws
        /// InvalidOperationException.
        /// </summary>
        public void FunPubGenerateXml(string OutputFolderPath, string ReportId, string XSDFile, string XSLTFile, BackgroundWorker BGWorker)
        {
            BGWorker.ReportProgress(50, "XML Generation Started . . . !");
            try
            {
                //Getting Report
                ClsReport objReport = new ClsReports().FunPubSelectByReportId(int.Parse(ReportId));

                //Getting XSD file Path from FATCA folder
                string XSDPath = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["Path"] + ReportId + "/" + objReport.PropPubStrXSDFile;
                // All three schema paths share one folder: the application base directory, then
                // the configured Path setting, then the report id, then the file name.
                string XSDPathSecondary = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["Path"] + ReportId + "/" + objReport.PropPubStrXSDFileSecondary;
                string XSDPathEnumTypes = AppDomain.CurrentDomain.BaseDirectory + ConfigurationManager.AppSettings["Path"] + ReportId + "/" + "EnumTypes.xsd";

                //Getting Queries for Genreating XML files from database
                IEnumerable<ClsQuery> objQueries = new ClsQuerries(ReportId).FunPubSelectAll();

                ////Fetching data from our DB i.e.fGenrating XML  File
                string strCreationInfo = objQueries.First(a => a.PropPubIntQueryId == 2).PropPubStrQuery;
                // Query 2 is run once, and its table feeds both CreationInfo and FormDetails.
                DataTable dtCreationInfo = new ClsCommon().FunPubDTQuery(strCreationInfo);
                XMLClasses.CreationInfo CreationInfo = new XMLClasses.CreationInfo();
                CreationInfo.Setvalue(dtCreationInfo, CreationInfo);


                XMLClasses.Form_Details FormDetails = new XMLClasses.Form_Details();
                FormDetails.Setvalue(dtCreationInfo, FormDetails);

                // Phone and Fax are created empty here, and the same two instances are handed
                // first to PricipalOffcrDtls.Setvalue and then to its GetXml.
                XMLClasses.Phone Phone = new XMLClasses.Phone();
                XMLClasses.Fax Fax = new XMLClasses.Fax();

                //Fetching data from our DB i.e. PartADetails
                // The Part A query (id 1) feeds ReportingEntity, StatementDetails and the
                // principal officer details.
                DataTable dtPartADetails = new ClsCommon().FunPubDTQuery(objQueries.First(a => a.PropPubIntQueryId == 1).PropPubStrQuery);
                XMLClasses.ReportingEntity ReportingEntity = new XMLClasses.ReportingEntity();
                ReportingEntity.Setvalue(dtPartADetails, ReportingEntity);

                XMLClasses.StatementDetails StatementDetails = new XMLClasses.StatementDetails();
                StatementDetails.Setvalue(dtPartADetails, StatementDetails);

                XMLClasses.PricipalOffcrDtls PricipalOffcrDtls = new XMLClasses.PricipalOffcrDtls();
                PricipalOffcrDtls.Setvalue(dtPartADetails, PricipalOffcrDtls, Phone, Fax);

                // The temporary file lives in XmlDataBasePath/ReturnID. A leftover temp file from
                // an earlier run is deleted first, because the file is later opened with
                // FileMode.Append and the new content would otherwise be added after the old.
                string strFolderPath = ConfigurationManager.AppSettings["XmlDataBasePath"] + "/" + FrmGenerateInstance.ReturnID;
                string OutputFilePath = strFolderPath + "/" + FrmGenerateInstance.strOuputFileName + "_Temp.xml";
                if (File.Exists(OutputFilePath))
                    File.Delete(OutputFilePath);

                // Only the Part A header is gathered in memory. Part B is written straight to the
                // file, record by record, further down.
                StringBuilder sb = new StringBuilder();

                //Opening util generation of Part A Details.
                sb.Append("<?xml version='1.0' encoding='utf-8'?>\n");
                // The root element opened here stays open until its closing tag is written after
                // the Part B loop, and everything in between is appended in schema order.
                sb.Append("<form61b:FORM61B xmlns:form61b='http://incometaxindiaefiling.gov.in/Form61B' xmlns:iso='http://incometaxindiaefiling.gov.in/IsoTypes' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:schemaLocation='http://incometaxindiaefiling.gov.in/Form61B Form61B.xsd'> ");
                sb.Append(System.Environment.NewLine);
                sb.Append(CreationInfo.GetXml());
                sb.Append(FormDetails.GetXml());
                // PartAStatementDetails is left open here and is closed by the second write into
                // the file, before any Part B record.
                sb.Append("<form61b:PartAStatementDetails>\n");
                sb.Append(ReportingEntity.GetXml());
                sb.Append(StatementDetails.GetXml());
                sb.Append(PricipalOffcrDtls.GetXml(Phone, Fax));

                // All four Part B tables are loaded in full before writing starts. Child rows are
                // later picked out of them in memory by serial number.
                DataTable dtPartBDetails = new ClsCommon().FunPubDTQuery(objQueries.First(a => a.PropPubIntQueryId == 3).PropPubStrQuery);
                DataTable dtAccountHolder = new ClsCommon().FunPubDTQuery(objQueries.First(a => a.PropPubIntQueryId == 4).PropPubStrQuery);
                DataTable dtLegalEntityDtls = new ClsCommon().FunPubDTQuery(objQueries.First(a => a.PropPubIntQueryId == 5).PropPubStrQuery);
                DataTable dtControlPerson = new ClsCommon().FunPubDTQuery(objQueries.First(a => a.PropPubIntQueryId == 6).PropPubStrQuery);

                // FileMode.Append creates the file when it is absent, which after the deletion
                // above is the normal case.
                using (FileStream stream = File.Open(OutputFilePath, FileMode.Append))
                {
                    // Each fragment is encoded with Encoding.UTF8.GetBytes, which adds no byte
                    // order mark, and is copied into the file through a MemoryStream, so the bytes
                    // match the encoding named in the XML prolog.
                    byte[] array = Encoding.UTF8.GetBytes(sb.ToString());
                    using (MemoryStream ms = new MemoryStream(array))
                    {
                        ms.CopyTo(stream);
                    }
                    byte[] Partarr = Encoding.UTF8.GetBytes("</form61b:PartAStatementDetails>\n");
                    using (MemoryStream mspart = new MemoryStream(Partarr))
                    {
                        mspart.CopyTo(stream);
                    }
                    //Part A End.

                    //Part B Start.
                    BGWorker.ReportProgress(55, "XML Generation in Process . . . !");
                    // Each Part B row becomes one PartBReportDetails element. With no rows, the
                    // file holds only Part A and the closing root tag.
                    foreach (DataRow dr in dtPartBDetails.Rows)
                    {
                        byte[] startarr = Encoding.UTF8.GetBytes("<form61b:PartBReportDetails>\n");
                        using (MemoryStream msstart = new MemoryStream(startarr))
                        {
                            msstart.CopyTo(stream);
                        }
                        byte[] PartBarr = Encoding.UTF8.GetBytes(GetPartBXML(dr).ToString());
                        using (MemoryStream msPartB = new MemoryStream(PartBarr))
                        {
                            msPartB.CopyTo(stream);
                        }
                        //for getting childs
                        string strPartBId = dr["ADReportSerialNumber"].ToString().Replace("'", "''");

                        // A child row belongs to this record when its PartBReportDetails_Id equals
                        // the parent's ADReportSerialNumber.
                        DataRow[] drIndDtls = dtAccountHolder.Select("PartBReportDetails_Id = '" + strPartBId + "'");

                        foreach (DataRow drInd in drIndDtls)
                        {
                            IndividualDtls IndDtls = new IndividualDtls();
                            // Setvalue receives the same row twice, once alone and once as a
                            // one-element array.
                            IndDtls.Setvalue(drInd, new[] { drInd });
                            // Individual and legal entity holders are each wrapped in their own
                            // AccountHolder element, and all individuals are written before any
                            // legal entity.
                            byte[] individualArr = Encoding.UTF8.GetBytes("<form61b:AccountHolder>\n" + IndDtls.GetXml() + "</form61b:AccountHolder>\n");
                            using (MemoryStream msIndividual = new MemoryStream(individualArr))
                            {
                                msIndividual.CopyTo(stream);
                            }
                        }

                        DataRow[] drLegalDtls = dtLegalEntityDtls.Select("PartBReportDetails_Id = '" + strPartBId + "'");

                        foreach (DataRow drLegal in drLegalDtls)
                        {
                            LegalEntityDtls LegalDtls = new LegalEntityDtls();
                            LegalDtls.Setvalue(drLegal, new[] { drLegal });
                            byte[] legalArr = Encoding.UTF8.GetBytes("<form61b:AccountHolder>\n" + LegalDtls.GetXml() + "</form61b:AccountHolder>\n");
                            using (MemoryStream msLegal = new MemoryStream(legalArr))
                            {
                                msLegal.CopyTo(stream);
                            }
                        }

                        DataRow[] drControlInd = dtControlPerson.Select("PartBReportDetails_Id = '" + strPartBId + "'");

                        // Control persons come after all account holders of the same record, and
                        // their fragment is written exactly as GetXml returns it, with no
                        // AccountHolder wrapper.
                        foreach (DataRow drControl in drControlInd)
                        {
                            ControlPersonDtls ControlPerson = new ControlPersonDtls();
                            ControlPerson.Setvalue(drControl, new[] { drControl });
                            byte[] controlPersonArr = Encoding.UTF8.GetBytes(ControlPerson.GetXml());
                            using (MemoryStream msControlPerson = new MemoryStream(controlPersonArr))
                            {
                                msControlPerson.CopyTo(stream);
                            }
                        }

                        byte[] endarr = Encoding.UTF8.GetBytes("</form61b:PartBReportDetails>\n");
                        using (MemoryStream msend = new MemoryStream(endarr))
                        {
                            msend.CopyTo(stream);
                        }
                    }
                    //Part B End
                    byte[] rootEndArr = Encoding.UTF8.GetBytes("</form61b:FORM61B>");
                    using (MemoryStream msRootEnd = new MemoryStream(rootEndArr))
                    {
                        msRootEnd.CopyTo(stream);
                    }
                }
                //Set Temp File Path
                // The time is taken once here and stored with the file record.
                DateTime time = DateTime.Now;

                // newFile is the final name in the same folder as the temp file, without the _Temp
                // suffix.
                string newFile = strFolderPath + "/" + FrmGenerateInstance.strOuputFileName + ".xml";

                //Validation using xsd (New Method for Validation)
                BGWorker.ReportProgress(70, "Validating Against Schema Files !");

                // The secondary schema is added first and the EnumTypes schema last, and IsValid
                // is then run against the temp file path.
                ClsXsdValidator objXsdValidator = new ClsXsdValidator();
                objXsdValidator.AddSchema(XSDPathSecondary);
                objXsdValidator.AddSchema(XSDPath);
                objXsdValidator.AddSchema(XSDPathEnumTypes);
                bool SchemaValidated = objXsdValidator.IsValid(OutputFilePath);

                // On failure the file is still moved and copied just as on success. The error-file
                // cleanup and the database record are skipped, and the method returns normally
                // without throwing.
                if (!SchemaValidated)
                {
                    BGWorker.ReportProgress(100, "Error In Schema Validation !");

                    // Existing destinations are deleted first, because File.Move and File.Copy
                    // without overwrite throw IOException when the target already exists.
                    if (File.Exists(OutputFolderPath + "/" + FrmGenerateInstance.strOuputFileName + ".xml"))
                        File.Delete(OutputFolderPath + "/" + FrmGenerateInstance.strOuputFileName + ".xml");

                    if (File.Exists(newFile))
                        File.Delete(newFile);

                    // After the move no _Temp file remains, and the copy places a duplicate in the
                    // caller's OutputFolderPath.
                    File.Move(OutputFilePath, newFile);

                    File.Copy(newFile, OutputFolderPath + "/" + FrmGenerateInstance.strOuputFileName + ".xml");

                    MessageBox.Show("Error In Schema Validation,Please refer xml output file for Error Rectification !",
                        "Schema Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
                BGWorker.ReportProgress(100, "XML File Generated Successfully !");

                if (File.Exists(OutputFolderPath + "/" + FrmGenerateInstance.strOuputFileName + ".xml"))
                    File.Delete(OutputFolderPath + "/" + FrmGenerateInstance.strOuputFileName + ".xml");

                if (File.Exists(newFile))
                    File.Delete(newFile);

                File.Move(OutputFilePath, newFile);

                File.Copy(newFile, OutputFolderPath + "/" + FrmGenerateInstance.strOuputFileName + ".xml");

                // After a successful validation, error files from earlier runs, prefixed
                // ErrorFile_ and SchemaError(s)_, are deleted from the return folder.
                if (File.Exists(strFolderPath + "/" + "ErrorFile_" + FrmGenerateInstance.strOuputFileName + ".xml"))
                    File.Delete(strFolderPath + "/" + "ErrorFile_" + FrmGenerateInstance.strOuputFileName + ".xml");

                if (File.Exists(strFolderPath + "/" + "SchemaError(s)_" + FrmGenerateInstance.strOuputFileName + ".xml"))
                    File.Delete(strFolderPath + "/" + "SchemaError(s)_" + FrmGenerateInstance.strOuputFileName + ".xml");

                ClsAddInstanceInfoInDB objInstanceInfo = new ClsAddInstanceInfoInDB();
                // FunRemoveFileInfo receives the output name and both error-file names before the
                // new success record is added.
                objInstanceInfo.FunRemoveFileInfo(FrmGenerateInstance.strOuputFileName + ".xml",
                    "ErrorFile_" + FrmGenerateInstance.strOuputFileName + ".xml",
                    "SchemaError(s)_" + FrmGenerateInstance.strOuputFileName + ".xml");

                // The success record holds the logged-in user, the time captured right after
                // writing, the return name, the file name and the full path of newFile.
                objInstanceInfo.FunAddFileInfo(FrmLogin.UserId, time, FrmGenerateInstance.ReturnName, "Success", FrmGenerateInstance.strOuputFileName + ".xml", newFile);


                MessageBox.Show("XML File Generated Successfully !", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            catch (Exception ex)
            {
                // Any failure, such as a missing query id, a schema path error or an I/O error,
                // sets progress to 100 before the exception is rethrown to the caller.
                BGWorker.ReportProgress(100, "Error in XML File Generation");
                throw ex;
            }
        }

        //Gets Report Specification details from the given row.
        private static StringBuilder GetPartBXML(System.Data.DataRow DT)
        {
            StringBuilder sb = new StringBuilder();
            // Every column is read with ToString, so a DBNull value becomes an empty string, while
            // a column name absent from the row throws ArgumentException.
            XMLClasses.ReportSpec ReportSpec = new XMLClasses.ReportSpec();
            ReportSpec.ReportSlNo = DT["ADReportSerialNumber"].ToString();
            ReportSpec.OriginalRptSlNo = DT["ADOriginalReportSerialNumber"].ToString();
            //reportsummary
            XMLClasses.AccountDtls AccountDtls = new XMLClasses.AccountDtls();
            AccountDtls.AcctCategory = DT["ADAccountCategory"].ToString();
            AccountDtls.AcctType = DT["ADAccountType"].ToString();
            // The currency code comes from an AS summary column but is stored on AccountDtls.
            AccountDtls.currCode = DT["ASAccCurrCode"].ToString();
            AccountDtls.AccountNumber = DT["ADAccountNumber"].ToString();
            AccountDtls.AcctNumType = DT["ADAccountNumberType"].ToString();
            AccountDtls.AccountHolderName = DT["ADAccountHolderName"].ToString();
            AccountDtls.AcctStatus = DT["ADAccountStatus"].ToString();
            AccountDtls.AcctTreatment = DT["ADAccountTreatment"].ToString();
            AccountDtls.SelfCertification = DT["ADSelfCertification"].ToString();
            AccountDtls.DocumentStatus = DT["ADDocumentationStatus"].ToString();
            AccountDtls.ClosureDate = DT["ADDateClosureAccount"].ToString();

            XMLClasses.BranchDtls BranchDtls = new XMLClasses.BranchDtls();
            BranchDtls.BranchNumType = DT["BDBranchNumberType"].ToString();
            BranchDtls.BranchRefNum = DT["BDBranchReferenceNumber"].ToString();
            BranchDtls.BranchName = DT["BDBranchName"].ToString();
            BranchDtls.Address = DT["BDBranchAddress"].ToString();
            BranchDtls.CityOrTown = DT["BDCityTown"].ToString();
            BranchDtls.State = DT["BDStateCode"].ToString();
            BranchDtls.PostalCode = DT["BDPostalCode"].ToString();
            BranchDtls.CountryCode = DT["BDCountryCode"].ToString();
            BranchDtls.STDcode = DT["BDTelephone_StdCode"].ToString();
            BranchDtls.PhoneNo = DT["BDTelephone_PhoneNo"].ToString();
            BranchDtls.MobileNo = DT["BDMobile"].ToString();
            BranchDtls.Email = DT["BDEmail"].ToString();
            BranchDtls.Fax_StdCode = DT["BDFax_StdCode"].ToString();
            BranchDtls.Fax_PhoneNo = DT["BDFax_PhoneNo"].ToString();

            XMLClasses.AccountSummDtls AccountSummDtls = new XMLClasses.AccountSummDtls();
            AccountSummDtls.AccountBalance = DT["ASAccountBalance"].ToString();
            AccountSummDtls.IntPaidOrCred = DT["ASAggregateGrossInterest"].ToString();
            AccountSummDtls.DivPaidOrCred = DT["ASAggregateGrossDividend"].ToString();
            AccountSummDtls.SaleOfProperty = DT["ASGrossProceedsSaleProperty"].ToString();
            AccountSummDtls.OthIncPaidOrCred = DT["ASAggregateGrossOtherIncome"].ToString();
            AccountSummDtls.AmtCredToAcc = DT["ASAggregateGrossAmountCreditedAcc"].ToString();
            AccountSummDtls.AmtDebtToAcc = DT["ASAggregateGrossAmountDebitedAcc"].ToString();

            // The fragments are appended in a fixed order: specification, account, branch, then
            // summary. The caller writes the enclosing PartBReportDetails tags around them.
            sb.Append(ReportSpec.GetXml());
            sb.Append(AccountDtls.GetXml());
            sb.Append(BranchDtls.GetXml());
            sb.Append(AccountSummDtls.GetXml());
            return sb;
        }
    }
}
