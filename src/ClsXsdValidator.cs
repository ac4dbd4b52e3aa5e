/*
 * Validates XML files against XSD schemas and records each schema error with its line and
 * position. Callers first load schemas with AddSchema, then call IsValid with a file path. The
 * path overload opens the file and passes the stream to a private overload, which reads the whole
 * document through a validating reader. ValidationEventHandler collects errors into the shared
 * Errors list, which every load and every validation resets. When a validation finds errors,
 * writeErrorFile saves them as an XML report, copies it to the output folder and records it
 * through ClsAddInstanceInfoInDB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Xml.Linq;
using CommonClass;
using System.Configuration;

namespace FATCA_Return
{
    class ClsXsdValidator
    {
        public List<XmlSchema> Schemas { get; set; }
        public List<ClsErrorMsg> Errors { get; set; }

        public ClsXsdValidator()
        {
            this.Schemas = new List<XmlSchema>();
        }

        /// <summary>
        /// Returns false for an empty path or a missing file, and also when reading the schema
        /// raises errors; in that case the schema is not added.
        /// </summary>
        public Boolean AddSchema(string schemaFileLocation)
        {
            if (String.IsNullOrEmpty(schemaFileLocation))
            { return false; }
            if (!File.Exists(schemaFileLocation))
            { return false; }

            // Errors is reset here so that only problems from this schema decide whether it is
            // kept.
            this.Errors = new List<ClsErrorMsg>();
            XmlSchema schema;
            using (FileStream fs = File.OpenRead(schemaFileLocation))
            {
                schema = XmlSchema.Read(fs, ValidationEventHandler);
            }

            Boolean noErrors = !Errors.Any();
            if (noErrors)
            {
                this.Schemas.Add(schema);
            }

            return noErrors;
        }
        /// <summary>
        /// Throws FileNotFoundException when the file is missing, so a false result always means
        /// schema errors were found.
        /// </summary>
        public bool IsValid(string xmlLocation)
        {
            if (!File.Exists(xmlLocation))
            {
                throw new FileNotFoundException("The specified XML file does not exist",
                                                 xmlLocation);
            }

            using (FileStream fs = File.OpenRead(xmlLocation))
            {
                return IsValid(fs);
            }
        }
        bool IsValid(Stream xmlStream)
        {
            this.Errors = new List<ClsErrorMsg>();
            XmlReaderSettings readerSettings = new XmlReaderSettings
            {
                ValidationType = System.Xml.ValidationType.Schema //DTD,None,Schema,XDR
            };
            // Every schema added so far is checked together during the single pass below.
            readerSettings.ValidationEventHandler += new ValidationEventHandler(ValidationEventHandler);

            foreach (XmlSchema schema in Schemas)
            {
                readerSettings.Schemas.Add(schema);
            }

            // The empty loop reads to the end of the document, since validation errors are raised
            // only as each node is read.
            XmlReader reader = XmlReader.Create(xmlStream, readerSettings);
            while (reader.Read()) ;

            if (Errors.Count > 0)
            {
                writeErrorFile(Errors);
                return false;
            }
            else
                return true;
        }
       
       
        /// <summary>
        /// Records only Error severity; warnings are dropped, so they never make IsValid return
        /// false.
        /// </summary>
        void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            ClsErrorMsg errorMsg;
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    errorMsg = new ClsErrorMsg();
                    errorMsg.PropPubIntLineNumber = e.Exception.LineNumber;
                    errorMsg.PropPubIntLinePosition = e.Exception.LinePosition;
                    errorMsg.PropPubStrDescription = e.Message;
                    this.Errors.Add(errorMsg);
                    break;
            }
        }
         /// <summary>
         /// Saves the errors as Error elements under a Document root in a folder named by the
         /// current return id. It then places a copy in the output folder and adds a database
         /// record with the status Failed.
         /// </summary>
         private void writeErrorFile(List<ClsErrorMsg> ErrorList)
        {
            string TempErrXmlPath =  ConfigurationSettings.AppSettings["XmlDataBasePath"]+ "/" + FrmGenerateInstance.ReturnID + "/SchemaError(s)_"+FrmGenerateInstance.strOuputFileName + ".xml";


            try
            {
                XDocument xDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                                    new XComment("Schema Error Doc..."),
                                                    new XElement("Document")
                                                );

                foreach (var item in ErrorList)
                {
                    XElement xRow = new XElement("Error",
                    new XAttribute("LineNo", item.PropPubIntLineNumber),
                    new XAttribute("LinePosition", item.PropPubIntLinePosition),
                    new XAttribute("Description", item.PropPubStrDescription));
                    xDoc.Root.Add(xRow);
                }

                xDoc.Save(TempErrXmlPath);

                // File.Copy without overwrite throws when the target exists, so an earlier report
                // with the same name is deleted first.
                if (File.Exists(FrmGenerateInstance.TxtOutputPathText + "/SchemaError(s)_"+FrmGenerateInstance.strOuputFileName + ".xml"))
                {
                    File.Delete(FrmGenerateInstance.TxtOutputPathText + "/SchemaError(s)_"+FrmGenerateInstance.strOuputFileName + ".xml");
                }
                File.Copy(TempErrXmlPath, FrmGenerateInstance.TxtOutputPathText + "/SchemaError(s)_"+FrmGenerateInstance.strOuputFileName + ".xml");

                //Add File into DB
                ClsAddInstanceInfoInDB objClsAddInstanceInfoInDB = new ClsAddInstanceInfoInDB();
                // Called with the same file name just before FunAddFileInfo, so the report's
                // record is handled by name each time it is rewritten.
                objClsAddInstanceInfoInDB.FunRemoveFileInfo("", "", "SchemaError(s)_" + FrmGenerateInstance.strOuputFileName + ".xml");
                objClsAddInstanceInfoInDB.FunAddFileInfo(FrmLogin.UserId, System.DateTime.Now, FrmGenerateInstance.ReturnName, "Failed", "SchemaError(s)_" + FrmGenerateInstance.strOuputFileName + ".xml", TempErrXmlPath);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
    /// <summary>
    /// One schema error: the message text with its line number and line position in the checked
    /// file.
    /// </summary>
    public class ClsErrorMsg
    {
        public string PropPubStrDescription { get; set; }
        public int PropPubIntLineNumber { get; set; }
        public int PropPubIntLinePosition { get; set; }
    }
}
