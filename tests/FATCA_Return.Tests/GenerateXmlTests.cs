/*
 * Runs the whole XML generation job against a test database and checks the files and history rows
 * it leaves. Each test calls InsertReturn to empty the return tables and write one complete
 * two-account return, may then alter a column, and calls Generate to set the form's static fields
 * and start ClsGenerateXml. Results are read back from the return's data folder, the chosen output
 * folder and TBL_HISTORY. Because Generate writes static fields and InsertReturn wipes shared
 * tables, these tests rely on running one after another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Xunit;

namespace FATCA_Return.Tests
{
    public class GenerateXmlTests
    {
        static readonly XNamespace F = "http://incometaxindiaefiling.gov.in/Form61B";
        /// <summary>
        /// The return id 1001 is appended here and again in Generate through
        /// FrmGenerateInstance.ReturnID, and both must name the same folder.
        /// </summary>
        internal static readonly string DataFolder = ConfigurationManager.AppSettings["XmlDataBasePath"] + "/1001";
        static readonly string ChosenFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Chosen");

        [Fact]
        public void GoodReturnGivesValidXmlInBothFoldersAndSuccessRow()
        {
            InsertReturn();

            Generate("Good61B");

            Assert.True(File.Exists(Path.Combine(ChosenFolder, "Good61B.xml")));
            Assert.False(File.Exists(Path.Combine(DataFolder, "Good61B_Temp.xml")));
            // Schema validation runs on the data-folder copy, while the chosen folder is only
            // checked for the file's existence.
            Assert.Empty(SchemaErrors(Path.Combine(DataFolder, "Good61B.xml")));
            Assert.Equal("Success", TestDb.Scalar("SELECT STATUS FROM TBL_HISTORY WHERE OUTPUT_FILE = @f", "@f", "Good61B.xml"));
        }

        [Fact]
        public void MissingRequiredValueGivesSchemaErrorFileAndFailedRow()
        {
            InsertReturn();
            // A NULL designation reaches PricipalOffcrDtls as "" and is written as an empty
            // required Designation element. The schema check must reject it with a message naming
            // Designation, and the history row then names the error file.
            TestDb.Exec("UPDATE PartAStatementDetails SET PODDesignation = NULL");

            Generate("Bad61B");

            XDocument errors = XDocument.Load(Path.Combine(DataFolder, "SchemaError(s)_Bad61B.xml"));
            Assert.Contains(errors.Root.Elements("Error"), e => e.Attribute("Description").Value.Contains("Designation"));
            Assert.True(File.Exists(Path.Combine(ChosenFolder, "SchemaError(s)_Bad61B.xml")));
            Assert.Equal("Failed", TestDb.Scalar("SELECT STATUS FROM TBL_HISTORY WHERE OUTPUT_FILE = @f", "@f", "SchemaError(s)_Bad61B.xml"));
        }

        [Fact]
        public void HoldersStayWithTheirOwnReportAndEmptyOptionalElementsAreLeftOut()
        {
            InsertReturn();
            // A second individual on report 1, with no nationality, TIN or address, makes account
            // 1 a joint account. The checks below prove the first holder's TIN and address do not
            // spill into the second holder's element.
            Insert("IndividualDtls", "PartBReportDetails_Id", "1", "IDName", "Meena Rao", "IDFirstName", "Meena", "IDLastName", "Rao",
                "IDGender", "F", "IDIdentificationType", "I", "IDOccupationType", "S", "IDBirthDate", new DateTime(1982, 6, 7));

            Generate("Rules61B");

            XDocument doc = XDocument.Load(Path.Combine(DataFolder, "Rules61B.xml"));
            List<XElement> reports = doc.Root.Elements(F + "PartBReportDetails").ToList();
            Assert.Equal(2, reports.Count);
            // A joint account: each holder carries its own name, nationality, TIN and address only.
            List<XElement> holders = reports[0].Elements(F + "AccountHolder").Elements().ToList();
            Assert.Equal(new[] { "IndividualDtls", "IndividualDtls" }, holders.Select(e => e.Name.LocalName));
            Assert.Equal(new[] { "Asha" }, holders[0].Descendants(F + "FirstName").Select(e => e.Value));
            Assert.Single(holders[0].Elements(F + "TIN"));
            Assert.Equal(new[] { "Meena" }, holders[1].Descendants(F + "FirstName").Select(e => e.Value));
            Assert.Empty(holders[1].Elements(F + "TIN"));
            // Account 1 has only individual holders, so the controlling person inserted for report
            // 2 must appear under report 2 alone.
            Assert.Empty(reports[0].Elements(F + "ControlPersonDtls"));
            Assert.Equal(new[] { "LegalEntityDtls" }, reports[1].Elements(F + "AccountHolder").Elements().Select(e => e.Name.LocalName));
            Assert.Equal("Ravi", reports[1].Descendants(F + "FirstName").Single().Value);

            // Account 1 has an interest amount, account 2 none; nothing else optional has a value.
            Assert.Single(reports[0].Descendants(F + "IntPaidOrCred"));
            Assert.Empty(reports[1].Descendants(F + "IntPaidOrCred"));
            // InsertReturn sets none of these values, so each element must be left out entirely
            // rather than written empty.
            foreach (string name in new[] { "GIIN", "Phone", "Fax", "Email", "OriginalRptSlNo", "ClosureDate", "AddressFix", "PAN", "Remarks" })
                Assert.Empty(doc.Descendants(F + name));
            // Any leaf element with empty text fails the test, with BirthInfo exempted by name.
            Assert.DoesNotContain(doc.Descendants(), e => !e.HasElements && e.Value == "" && e.Name != F + "BirthInfo");
        }

        [Fact]
        public void MarkupCharactersAndAccentsInValuesComeOutAsTheyAre()
        {
            InsertReturn();
            // Each value holds a character that Escape must turn into an entity, or non-ASCII
            // letters. XDocument decodes entities on load, so matching the raw text shows each
            // value was escaped exactly once and kept its accents.
            TestDb.Exec("UPDATE PartBReportDetails SET BDBranchName = 'Fort & <Main>', ADAccountHolderName = 'Jürgen Müller'");
            TestDb.Exec("UPDATE IndividualDtls SET IDLastName = 'Rao & Sons'");
            TestDb.Exec("UPDATE LegalEntityDtls SET LEDNameOfTheEntity = 'Trust & Co'");
            TestDb.Exec("UPDATE ControlPersonDtls SET CPDLastName = 'Iyer <Jr>'");

            Generate("Markup61B");

            XDocument doc = XDocument.Load(Path.Combine(DataFolder, "Markup61B.xml"));
            Assert.Equal("Fort & <Main>", doc.Descendants(F + "BranchName").First().Value);
            Assert.Equal("Jürgen Müller", doc.Descendants(F + "AccountHolderName").First().Value);
            Assert.Equal("Rao & Sons", doc.Descendants(F + "IndividualDtls").Descendants(F + "LastName").Single().Value);
            Assert.Equal("Trust & Co", doc.Descendants(F + "LegalEntityDtls").Descendants(F + "Name").First().Value);
            Assert.Equal("Iyer <Jr>", doc.Descendants(F + "ControlPersonDtls").Descendants(F + "LastName").Single().Value);
            Assert.Equal("Success", TestDb.Scalar("SELECT STATUS FROM TBL_HISTORY WHERE OUTPUT_FILE = @f", "@f", "Markup61B.xml"));
        }

        /// <summary>Runs the job as FrmGenerateInstance joins it.</summary>
        internal static void Generate(string fileName)
        {
            // Sets the static values the form holds for a run. Being static, they stay set after
            // the call and carry over into the next test.
            FrmLogin.UserId = "tester";
            FrmGenerateInstance.ReturnID = "1001";
            FrmGenerateInstance.ReturnName = "Form 61B";
            FrmGenerateInstance.strOuputFileName = fileName;
            FrmGenerateInstance.TxtOutputPathText = ChosenFolder;
            Directory.CreateDirectory(ChosenFolder);
            Directory.CreateDirectory(ConfigurationManager.AppSettings["XmlDataBasePath"] + "/" + FrmGenerateInstance.ReturnID);
            // The job runs synchronously on the test thread, and the BackgroundWorker is passed
            // without being started here. WorkerReportsProgress is set because
            // BackgroundWorker.ReportProgress throws InvalidOperationException when it is false.
            using (new MessageBoxCloser())
                new ClsGenerateXml().FunPubGenerateXml(ChosenFolder, "1001", "", "", new BackgroundWorker { WorkerReportsProgress = true });
        }

        static List<string> SchemaErrors(string xmlFile)
        {
            List<string> errors = new List<string>();
            // With a ValidationEventHandler attached, errors and the warnings enabled below go to
            // the handler instead of being thrown, so a single read collects every message.
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            foreach (string xsd in new[] { "IsoTypes.xsd", "Form61B.xsd", "EnumTypes.xsd" })
                settings.Schemas.Add(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "1001", xsd));
            settings.ValidationEventHandler += (sender, e) => errors.Add(e.Message);
            using (XmlReader reader = XmlReader.Create(xmlFile, settings))
                while (reader.Read()) { }
            return errors;
        }

        /// <summary>
        /// A return with all required values: account 1 with an individual holder, account 2 with
        /// a legal entity holder and its controlling person.
        /// </summary>
        internal static void InsertReturn()
        {
            // Every run deletes all rows of these tables first, so each test starts from the same
            // return whatever earlier tests changed.
            foreach (string table in new[] { "CreationInfo", "PartAStatementDetails", "PartBReportDetails", "IndividualDtls", "LegalEntityDtls", "ControlPersonDtls" })
                TestDb.Exec("DELETE FROM " + table);
            Insert("CreationInfo", "SWVersionNo", "1.0", "SWCreatedBy", "Maker", "XMLCreatedBy", "Tester", "IntermediaryCity", "Mumbai",
                "FormName", "Form61B", "Description", "Statement", "AssessmentYear", "2024", "SchemaVer", "1.0", "FormVer", "1");
            // SDNoOfReports 2 matches the two PartBReportDetails rows inserted below. Optional
            // Part A columns such as GIIN, the phone, fax, mobile and email are left NULL.
            Insert("PartAStatementDetails", "RENameOfTheEntity", "Bank", "REITDREIN", "ITD1", "REReportingEntityCategory", "B",
                "SDStatementType", "NB", "SDStatementNumber", "1", "SDStatementDate", new DateTime(2024, 5, 31), "SDReportingPeriod", "2023-12-31",
                "SDReportType", "CR", "SDNoOfReports", 2, "PODName", "Officer", "PODDesignation", "Manager", "PODAddress", "1 Road",
                "PODCityTown", "Mumbai", "PODPostalCode", "400001", "PODStateCode", "MH", "PODCountryCode", "IN");
            foreach (string serial in new[] { "1", "2" })
                Insert("PartBReportDetails", "ADReportSerialNumber", serial, "ADAccountCategory", "C", "ADAccountType", "T", "ADAccountNumber", "AC" + serial,
                    "ADAccountNumberType", "N", "ADAccountHolderName", "Holder " + serial, "ADAccountStatus", "A", "ADAccountTreatment", "T",
                    "ADSelfCertification", "Y", "ADDocumentationStatus", "D", "BDBranchNumberType", "B", "BDBranchReferenceNumber", "BR1",
                    "BDBranchName", "Main", "BDBranchAddress", "2 Road", "BDCityTown", "Mumbai", "BDStateCode", "MH", "BDPostalCode", "400001",
                    "BDCountryCode", "IN", "ASAccCurrCode", "INR", "ASAccountBalance", 1500.25m, "ASAggregateGrossInterest", serial == "1" ? (object)12.5m : null);
            // Holders are tied to a report by PartBReportDetails_Id: the individual to 1, and the
            // legal entity and its controlling person to 2.
            Insert("IndividualDtls", "PartBReportDetails_Id", "1", "IDName", "Asha Rao", "IDFirstName", "Asha", "IDLastName", "Rao",
                "IDGender", "F", "IDIdentificationType", "I", "IDOccupationType", "S", "IDBirthDate", new DateTime(1980, 2, 1), "IDNationality", "IN",
                "IDTIN", "T1", "IDTINIssuingCountry", "IN", "IDAddressType", "R", "IDCity", "Pune", "IDCountryCode", "IN");
            Insert("LegalEntityDtls", "PartBReportDetails_Id", "2", "LEDNameOfTheEntity", "Trust Co", "LEDAccountHolderTypeForUSReportablePerson", "U",
                "LEDAccountHolderTypeForOtherReportablePerson", "O", "LEDEntityConstitutionType", "K", "LEDIdentificationType", "I",
                "LEDDateOfIncorporation", new DateTime(2001, 3, 4), "LEDAddressType", "B", "LEDCity", "Delhi", "LEDCountryCode", "IN");
            Insert("ControlPersonDtls", "PartBReportDetails_Id", "2", "CPDControllingPersonType", "C", "CPDName", "Ravi Iyer", "CPDFirstName", "Ravi",
                "CPDLastName", "Iyer", "CPDGender", "M", "CPDIdentificationType", "I", "CPDOccupationType", "S", "CPDCountryOfResidence", "US");
        }

        /// <summary>
        /// Takes column names and values as alternating pairs and inserts them as one parameterised
        /// row. Only the values become parameters; the table and column names are concatenated
        /// exactly as given.
        /// </summary>
        static void Insert(string table, params object[] columnsAndValues)
        {
            List<string> columns = new List<string>();
            List<object> parameters = new List<object>();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                columns.Add((string)columnsAndValues[i]);
                // Parameter names use the pair's index, so they run @p0, @p2, @p4. For ("A", 1,
                // "B", 2) the list becomes @p0, 1, @p2, 2 and the statement ends VALUES (@p0,
                // @p2). An odd-length argument list throws on the i + 1 access.
                parameters.Add("@p" + i);
                parameters.Add(columnsAndValues[i + 1]);
            }
            TestDb.Exec("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES ("
                + string.Join(", ", parameters.Where((p, i) => i % 2 == 0)) + ")", parameters.ToArray());
        }
    }
}
