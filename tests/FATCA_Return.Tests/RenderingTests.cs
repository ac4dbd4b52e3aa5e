/*
 * Runs the Form 61B rendering end to end: GenerateXmlTests inserts a return and writes its XML,
 * ClsRendering.XmlToExcelRendering turns that XML into a workbook, and ClosedXML reads the
 * workbook back to check cells sheet by sheet. The first test also watches the reported progress
 * and the template's bytes; the second edits the XML before rendering to reach a currency
 * attribute and an empty sheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ClosedXML.Excel;
using Xunit;

namespace FATCA_Return.Tests
{
    public class RenderingTests
    {
        [Fact]
        public void GeneratedXmlRendersIntoTheTemplateSheetsAndLeavesTheTemplate()
        {
            GenerateXmlTests.InsertReturn();
            GenerateXmlTests.Generate("Render61B");
            string xml = Path.Combine(GenerateXmlTests.DataFolder, "Render61B.xml");
            string output = Path.Combine(Path.GetTempPath(), "fatca-render-" + Guid.NewGuid().ToString("N") + ".xlsx");
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config/1001/FORM16B Rendering.xlsx");
            // Read before rendering, so the byte comparison at the end proves the output went to a
            // new file and the template was never saved over.
            byte[] templateBefore = File.ReadAllBytes(template);
            List<int> progress = new List<int>();
            BackgroundWorker bgWorker = new BackgroundWorker { WorkerReportsProgress = true };
            // Records every percentage the worker reports, in order, for the exact-sequence
            // assertion below.
            bgWorker.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);

            // A throw from the end of the job (ExcelKiller, ReleaseComObject) would fail the test here.
            using (new MessageBoxCloser())
                new ClsRendering().XmlToExcelRendering(xml, output, bgWorker);

            // The rendering must report exactly these four steps and nothing in between; an added
            // or reordered report fails here.
            Assert.Equal(new[] { 5, 15, 20, 100 }, progress);
            Assert.Equal(templateBefore, File.ReadAllBytes(template));
            using (XLWorkbook book = new XLWorkbook(output))
            {
                IXLWorksheet genInfo = book.Worksheet("GenInfo");
                Assert.Equal("Mumbai", genInfo.Cell("B7").GetString());
                Assert.Equal("Form61B", genInfo.Cell("B12").GetString());

                IXLWorksheet partA = book.Worksheet("Part A");
                Assert.Equal("Bank", partA.Cell("B3").GetString());
                Assert.Equal("Officer", partA.Cell("B16").GetString());
                Assert.True(partA.Cell("B5").IsEmpty());

                // One row per account report from row 6 on; row 5 keeps the template's headers.
                IXLWorksheet accounts = book.Worksheet("Part B Account");
                Assert.Equal("ReportSlNo", accounts.Cell("A5").GetString());
                // Serial numbers count the account reports from 1, so AC1 lands in row 6 and AC2
                // in row 7.
                Assert.Equal("1", accounts.Cell("A6").GetString());
                Assert.Equal("AC1", accounts.Cell("F6").GetString());
                Assert.Equal("Main", accounts.Cell("P6").GetString());
                Assert.Equal("2", accounts.Cell("A7").GetString());
                Assert.Equal("AC2", accounts.Cell("F7").GetString());
                // Only two account reports exist, so row 8 must stay blank.
                Assert.True(accounts.Row(8).IsEmpty());

                // Holder and control person rows from row 5 on, with their account's serial number in A.
                IXLWorksheet individuals = book.Worksheet("Part B Individual");
                // Serial 1 ties this holder row to the first account, AC1.
                Assert.Equal("1", individuals.Cell("A5").GetString());
                Assert.Equal("Asha", individuals.Cell("E5").GetString());
                Assert.Equal("IN", individuals.Cell("AE5").GetString());
                Assert.Equal("Pune", individuals.Cell("AN5").GetString());

                IXLWorksheet legal = book.Worksheet("Part B Legal");
                // The legal-entity row carries serial 2, so it belongs to the second account, AC2.
                Assert.Equal("2", legal.Cell("A5").GetString());
                Assert.Equal("Trust Co", legal.Cell("B5").GetString());
                Assert.Equal("Delhi", legal.Cell("AB5").GetString());

                IXLWorksheet controlPersons = book.Worksheet("Part B Controlling Persons");
                // The control person also carries serial 2, the same account as the legal entity
                // above.
                Assert.Equal("2", controlPersons.Cell("A5").GetString());
                Assert.Equal("C", controlPersons.Cell("B5").GetString());
                Assert.Equal("Ravi", controlPersons.Cell("F5").GetString());
            }
            File.Delete(output);
        }

        [Fact]
        public void SummaryCurrencyKeepsItsOwnColumnAndASheetWithNoRowsKeepsItsHeaders()
        {
            GenerateXmlTests.InsertReturn();
            GenerateXmlTests.Generate("Currency61B");
            // The edited XML goes to its own temp file, so the generated Currency61B.xml in
            // DataFolder is read but never changed; the workbook takes the same name with an .xlsx
            // extension.
            string xml = Path.Combine(Path.GetTempPath(), "fatca-currency-" + Guid.NewGuid().ToString("N") + ".xml");
            string output = Path.ChangeExtension(xml, ".xlsx");
            XNamespace f = "http://incometaxindiaefiling.gov.in/Form61B";
            XDocument doc = XDocument.Load(Path.Combine(GenerateXmlTests.DataFolder, "Currency61B.xml"));
            XElement summary = doc.Descendants(f + "AccountSummDtls").First();
            summary.Add(new XAttribute("currCode", "USD"), new XElement(f + "AmtCredToAcc", "75"));
            // With every ControlPersonDtls removed, the control person sheet has no rows to write,
            // and only its row-4 headers should remain.
            doc.Descendants(f + "ControlPersonDtls").Remove();
            doc.Save(xml);

            using (new MessageBoxCloser())
                new ClsRendering().XmlToExcelRendering(xml, output, new BackgroundWorker { WorkerReportsProgress = true });

            using (XLWorkbook book = new XLWorkbook(output))
            {
                IXLWorksheet accounts = book.Worksheet("Part B Account");
                Assert.Equal("75", accounts.Cell("AE6").GetString());
                Assert.Equal("USD", accounts.Cell("AG6").GetString());

                IXLWorksheet controlPersons = book.Worksheet("Part B Controlling Persons");
                Assert.Equal("ReportSlNo", controlPersons.Cell("A4").GetString());
                Assert.True(controlPersons.Row(5).IsEmpty());
            }
            File.Delete(xml);
            File.Delete(output);
        }
    }
}
