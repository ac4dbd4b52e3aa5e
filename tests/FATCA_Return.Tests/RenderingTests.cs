using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using ClosedXML.Excel;
using Xunit;

namespace FATCA_Return.Tests
{
    public class RenderingTests
    {
        // A Form 61B statement with two account reports: an individual holder under the first, a
        // legal entity holder and a controlling person under the second. The default namespace
        // puts the unprefixed children in the form61b namespace, as the generator's prefixes do.
        private const string Form61B = @"<?xml version='1.0' encoding='utf-8'?>
<form61b:FORM61B xmlns:form61b='http://incometaxindiaefiling.gov.in/Form61B' xmlns='http://incometaxindiaefiling.gov.in/Form61B'>
  <CreationInfo><SWVersionNo>FR-1.0</SWVersionNo><SWCreatedBy>SW92000000</SWCreatedBy><XMLCreatedBy>SW92000000</XMLCreatedBy>
    <XMLCreationDate>2024-05-10</XMLCreationDate><IntermediaryCity>Pune</IntermediaryCity></CreationInfo>
  <Form_Details><FormName>Form61B</FormName><Description>Statement of reportable account</Description>
    <AssessmentYear>2024</AssessmentYear><SchemaVer>Ver1.0</SchemaVer><FormVer>1</FormVer></Form_Details>
  <PartAStatementDetails>
    <ReportingEntity><Name>Deccan Co-op Bank</Name><ITDREIN>ITDREIN1234</ITDREIN><ReportingEntityCategory>LI</ReportingEntityCategory></ReportingEntity>
    <StatementDetails><StatementType>NB</StatementType><StatementNumber>1</StatementNumber><NoOfReports>2</NoOfReports></StatementDetails>
    <PricipalOffcrDtls><Name>Asha Kulkarni</Name><Designation>Manager</Designation><Email>asha@deccan.example</Email></PricipalOffcrDtls>
  </PartAStatementDetails>
  <PartBReportDetails>
    <ReportSpec><ReportSlNo>1</ReportSlNo></ReportSpec>
    <AccountDtls><AcctCatg>DA</AcctCatg><AccountNumber>SB-7781</AccountNumber><AccountHolderName>Ravi Mehta</AccountHolderName></AccountDtls>
    <BranchDtls><BranchName>Camp Branch</BranchName><Email>camp@deccan.example</Email></BranchDtls>
    <AccountSummDtls currCode='INR'><AccountBalance>2500</AccountBalance><AmtDebtToAcc>700</AmtDebtToAcc></AccountSummDtls>
    <AccountHolder><IndividualDtls>
      <Name nameType='OFF'><FirstName>Ravi</FirstName><LastName>Mehta</LastName></Name>
      <Gender>M</Gender><TIN TinIssueCountry='US'>TIN-RM-1</TIN>
      <Address AddressType='OECD301'><City>Pune</City></Address>
      <PrimaryContactNo><PhoneNo><STDcode>20</STDcode><PhoneNo>25501234</PhoneNo></PhoneNo></PrimaryContactNo>
      <Remarks>resident abroad</Remarks>
    </IndividualDtls></AccountHolder>
  </PartBReportDetails>
  <PartBReportDetails>
    <ReportSpec><ReportSlNo>2</ReportSlNo></ReportSpec>
    <AccountDtls><AccountNumber>CA-9902</AccountNumber></AccountDtls>
    <AccountHolder><LegalEntityDtls><Name>Mehta Traders</Name>
      <Address AddressType='OECD304'><AddressFree>Shop 4, MG Road</AddressFree></Address></LegalEntityDtls></AccountHolder>
    <ControlPersonDtls><CtrlPersonType>C0501</CtrlPersonType>
      <CtrlPersonTypeDtl><Name><FirstName>Nina</FirstName></Name><Remarks>owner</Remarks></CtrlPersonTypeDtl></ControlPersonDtls>
  </PartBReportDetails>
</form61b:FORM61B>";

        [Fact]
        public void XmlToExcelRendering_FillsTheTemplateSheetsIntoTheOutputAndLeavesTheTemplate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fatca-render-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xml = Path.Combine(dir, "form61b.xml");
            string output = Path.Combine(dir, "rendered.xlsx");
            File.WriteAllText(xml, Form61B);
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config/1001/FORM16B Rendering.xlsx");
            byte[] templateBefore = File.ReadAllBytes(template);
            List<int> progress = new List<int>();
            BackgroundWorker bgWorker = new BackgroundWorker { WorkerReportsProgress = true };
            bgWorker.ProgressChanged += (sender, e) => progress.Add(e.ProgressPercentage);

            // A throw from the finally block (ExcelKiller, ReleaseComObject) would fail the test here.
            using (new MessageBoxCloser())
                new ClsRendering().XmlToExcelRendering(xml, output, bgWorker);

            Assert.Equal(new[] { 5, 15, 20, 100 }, progress);
            Assert.Equal(templateBefore, File.ReadAllBytes(template));
            using (XLWorkbook book = new XLWorkbook(output))
            {
                IXLWorksheet genInfo = book.Worksheet("GenInfo");
                Assert.Equal("FR-1.0", genInfo.Cell("B3").GetString());
                Assert.Equal("Pune", genInfo.Cell("B7").GetString());
                Assert.Equal("Form61B", genInfo.Cell("B12").GetString());

                IXLWorksheet partA = book.Worksheet("Part A");
                Assert.Equal("Deccan Co-op Bank", partA.Cell("B3").GetString());
                Assert.Equal("Asha Kulkarni", partA.Cell("B16").GetString());
                Assert.Equal("asha@deccan.example", partA.Cell("B26").GetString());
                Assert.True(partA.Cell("B5").IsEmpty());

                // One row per account report from row 6 on; row 5 keeps the template's headers.
                IXLWorksheet accounts = book.Worksheet("Part B Account");
                Assert.Equal("ReportSlNo", accounts.Cell("A5").GetString());
                Assert.Equal("1", accounts.Cell("A6").GetString());
                Assert.Equal("SB-7781", accounts.Cell("F6").GetString());
                Assert.Equal("Camp Branch", accounts.Cell("P6").GetString());
                Assert.Equal("2500", accounts.Cell("Z6").GetString());
                Assert.Equal("700", accounts.Cell("AF6").GetString());
                Assert.Equal("2", accounts.Cell("A7").GetString());
                Assert.Equal("CA-9902", accounts.Cell("F7").GetString());
                Assert.True(accounts.Row(8).IsEmpty());

                // Holder and control person rows carry the serial number of their account in A.
                IXLWorksheet individuals = book.Worksheet("Part B Individual");
                Assert.Equal("1", individuals.Cell("A5").GetString());
                Assert.Equal("Ravi", individuals.Cell("E5").GetString());
                Assert.Equal("OFF", individuals.Cell("L5").GetString());
                Assert.Equal("US", individuals.Cell("AE5").GetString());
                Assert.Equal("20-25501234", individuals.Cell("AR5").GetString());
                Assert.Equal("resident abroad", individuals.Cell("AT5").GetString());

                IXLWorksheet legal = book.Worksheet("Part B Legal");
                Assert.Equal("2", legal.Cell("A5").GetString());
                Assert.Equal("Mehta Traders", legal.Cell("B5").GetString());
                Assert.Equal("Shop 4, MG Road", legal.Cell("U5").GetString());

                IXLWorksheet controlPersons = book.Worksheet("Part B Controlling Persons");
                Assert.Equal("2", controlPersons.Cell("A5").GetString());
                Assert.Equal("C0501", controlPersons.Cell("B5").GetString());
                Assert.Equal("Nina", controlPersons.Cell("F5").GetString());
                Assert.Equal("owner", controlPersons.Cell("AU5").GetString());
            }
            Directory.Delete(dir, true);
        }
    }
}
