/*
 * Turns an XML return into an Excel workbook built from a template. The template is opened through
 * COM interop and the XML is loaded with LINQ to XML. Each top-level element goes to a helper that
 * copies child values by local name into string arrays or straight into worksheet cells. General
 * information and Part A are written to their sheets as soon as their elements are met. Every Part
 * B report adds one account row and any number of individual, legal entity and control person
 * rows, which are written in block assignments after the loop. The workbook is then saved under
 * the output path, and the finally block closes it, ends the Excel process started here and
 * releases the COM objects.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml.Schema;
using Excel = Microsoft.Office.Interop.Excel;

namespace FATCA_Return
{
    /// <summary>
    /// Has no fields, so nothing is kept between calls. The static helpers share data only through
    /// the arrays, row indices and worksheets passed to them. Each helper's catch only rethrows, so
    /// any exception inside a helper reaches the catch in XmlToExcelRendering, which reports 100
    /// and rethrows to the caller.
    /// </summary>
    class ClsRendering
    {
        /// <summary>
        /// Win32 call that returns the id of the thread that created the window and writes the
        /// owning process id to lpdwProcessId. ExcelKiller uses only the process id and discards
        /// the returned thread id.
        /// </summary>
        [DllImport("user32.dll")]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Preconditions: XMLfile must be a readable XML file, the template must exist with its six
        /// named sheets, and bgWorker must have progress reporting enabled, since
        /// BackgroundWorker.ReportProgress throws InvalidOperationException otherwise. Any existing
        /// file at StrExcelFileOut is replaced. On success a message box is shown from the thread
        /// running this method. On failure the exception is rethrown after progress is set to 100.
        /// </summary>
        public void XmlToExcelRendering(string XMLfile, string StrExcelFileOut, BackgroundWorker bgWorker)
        {
            //Create An Excel Application instance
            Excel.ApplicationClass myExcelApplication = null;
            //Create A New Excel WorkBook
            Excel.Workbook myExcelWorkbook = null;

            try
            {
                // The Path setting is appended as it stands, so it must end with a '/' for
                // the template path to resolve.
                string sTemplateFilePath = AppDomain.CurrentDomain.BaseDirectory +
                                           System.Configuration.ConfigurationManager.AppSettings["Path"] +
                                           @"1001/FORM16B Rendering.xlsx";
                // Starts a new Excel instance owned by this call. ExcelKiller later finds this
                // exact process through the instance's main window handle.
                myExcelApplication = new Excel.ApplicationClass();
                // Opens the template read-write with link updates turned off (UpdateLinks 0) and
                // IgnoreReadOnlyRecommended set, so no dialog appears. Changes reach disk only
                // through SaveAs below, because Close(false) in the finally block drops unsaved
                // edits. As a result the template itself is not rewritten unless the output path
                // points at it.
                myExcelWorkbook = myExcelApplication.Workbooks.Open(sTemplateFilePath, 0, false, 5, "", "", true,
                                              Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, null, null);

                // Sheets are looked up by tab name, so the template must keep these six names. The
                // as cast yields null if the named sheet is not a worksheet.
                Excel.Worksheet tWsGenInfo = myExcelWorkbook.Sheets["GenInfo"] as Excel.Worksheet;
                Excel.Worksheet tWsPartA = myExcelWorkbook.Sheets["Part A"] as Excel.Worksheet;
                Excel.Worksheet tWsPartBAcc = myExcelWorkbook.Sheets["Part B Account"] as Excel.Worksheet;
                Excel.Worksheet tWsPartBInd = myExcelWorkbook.Sheets["Part B Individual"] as Excel.Worksheet;
                Excel.Worksheet tWsPartBLeg = myExcelWorkbook.Sheets["Part B Legal"] as Excel.Worksheet;
                Excel.Worksheet tWsPartBCtrlPer = myExcelWorkbook.Sheets["Part B Controlling Persons"] as Excel.Worksheet;                

                // Progress milestones run 5 here, 15 after the arrays are sized, 20 after Part A,
                // values above 20 while Part B reports are read, and 100 at the end or on failure.
                bgWorker.ReportProgress(5);

                // Loads the whole document into memory. Every element below is matched by
                // LocalName, so a namespace on the elements does not change which branch handles
                // them.
                XDocument xmlFile = XDocument.Load(XMLfile);



                // DescendantsAndSelf().Elements() visits every element below the root exactly
                // once, because each one is the child of a single element. Each count is therefore
                // the number of matching elements anywhere in the document. The counts only size
                // the arrays; the rows actually filled are tracked by the counters below, and the
                // ranges written to the sheets follow those counters.
                int iPartB = xmlFile.Root.DescendantsAndSelf().Elements().Where(d => d.Name.LocalName == "PartBReportDetails").Count();
                int iNoInd = xmlFile.Root.DescendantsAndSelf().Elements().Where(d => d.Name.LocalName == "IndividualDtls").Count();
                int iNoLeg = xmlFile.Root.DescendantsAndSelf().Elements().Where(d => d.Name.LocalName == "LegalEntityDtls").Count();
                int iNoCtrlPer = xmlFile.Root.DescendantsAndSelf().Elements().Where(d => d.Name.LocalName == "ControlPersonDtls").Count();

                // Next free row in each array. iPartBNo is the account row and advances once per
                // PartBReportDetails. The other three advance once per holder or control person
                // row written, so one account can own several rows on each of those sheets.
                int iPartBNo = 0, iPartBIndNo = 0, iPartBLegNo = 0, iPartBCtrlNo = 0;
                // Counts Part B reports for the progress formula. It is a float, so the division
                // at the bottom of the loop stays fractional.
                float dAccPer = 0;

                // Column counts match the widths written below. 33 columns fill A..AG. 46 columns
                // fill A..AT. For legal entities, A..AH covers indices 0..33, the highest index
                // PartBLegalEntityDtls writes. For control persons, A..AU covers indices 0..46,
                // the highest index PartBControlPersonDtls writes.
                string[,] lstPartBAD = new string[iPartB, 33];
                string[,] lstPartBID = new string[iNoInd, 46];
                string[,] lstPartBLD = new string[iNoLeg, 35];
                string[,] lstPartBCD = new string[iNoCtrlPer, 50];                
                // Holds the ReportSlNo of the report being read, so holder and control person rows
                // can be tied to their account through column 0. It is set only when ReportSpec is
                // met. ReportSpec must therefore come before AccountHolder and ControlPersonDtls
                // inside a report; otherwise those rows get the previous report's number, or an
                // empty string in the first report.
                string sAccSlNo = string.Empty;

                bgWorker.ReportProgress(15);

                // Only direct children of the root are routed. Cases that end in continue skip the
                // row advance and progress update at the bottom of the loop body. Only
                // PartBReportDetails ends with break, so it is the only element that reaches
                // iPartBNo++.
                foreach (XElement xele in xmlFile.Root.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "CreationInfo":
                            // Writes GenInfo B3:B7 directly. Form_Details writes B12:B16 on the
                            // same sheet, and since the ranges do not overlap, the order of the
                            // two elements does not matter.
                            CreationInfo(tWsGenInfo, xele);
                            continue;
                        case "Form_Details":
                            Form_Details(tWsGenInfo, xele);
                            continue;
                        case "PartAStatementDetails":
                            // Writes Part A's B3:B26 in one assignment, then progress moves to 20.
                            PartAStatementDetails(tWsPartA, xele);
                            bgWorker.ReportProgress(20);
                            continue;
                        case "PartBReportDetails":
                            // Counted on entry, so the progress value computed after this report
                            // already includes it.
                            dAccPer++;
                            // Unknown child names are ignored. A repeated child overwrites the
                            // cells written by the earlier one in the same row.
                            foreach (XElement xelePartBRD in xele.Elements())
                            {
                                switch (xelePartBRD.Name.LocalName)
                                {
                                    case "ReportSpec":
                                        // ReportSlNo goes to column 0 and is also kept for the
                                        // holder and control person rows. OriginalRptSlNo goes to
                                        // column 1.
                                        foreach (XElement xeleRept in xelePartBRD.Elements())
                                        {
                                            if (xeleRept.Name.LocalName == "ReportSlNo")
                                            {
                                                lstPartBAD[iPartBNo, 0] = xeleRept.Value;
                                                sAccSlNo = xeleRept.Value;
                                            }
                                            else if (xeleRept.Name.LocalName == "OriginalRptSlNo")
                                            {
                                                lstPartBAD[iPartBNo, 1] = xeleRept.Value;
                                            }
                                        }
                                        break;
                                    case "AccountDtls":
                                        // Fills columns 2 to 12 of the account row.
                                        PartBAccountDtls(lstPartBAD, iPartBNo, xelePartBRD);
                                        break;
                                    case "BranchDtls":
                                        // Fills columns 13 to 24 of the account row.
                                        PartBBranchDtls(lstPartBAD, iPartBNo, xelePartBRD);
                                        break;
                                    case "AccountSummDtls":
                                        // The currency code is an attribute of AccountSummDtls
                                        // rather than a child element, so it is read here into
                                        // column 32. The helper then fills the amounts into
                                        // columns 25 to 31.
                                        if (xelePartBRD.HasAttributes)
                                            lstPartBAD[iPartBNo, 32] = xelePartBRD.Attribute("currCode").Value;
                                        PartBAccountSummDtls(lstPartBAD, iPartBNo, xelePartBRD);
                                        break;
                                    case "AccountHolder":
                                        // An AccountHolder may hold any mix of IndividualDtls and
                                        // LegalEntityDtls. Each one gets its own row, stamped with
                                        // the account's serial in column 0 before the helper fills
                                        // column 1 onward. The counter advances after the helper
                                        // returns, so the next holder starts a fresh row.
                                        foreach (XElement xeleAH in xelePartBRD.Elements())
                                        {
                                            if (xeleAH.Name.LocalName == "IndividualDtls")
                                            {
                                                lstPartBID[iPartBIndNo, 0] = sAccSlNo;
                                                PartBIndividualDtls(iPartBIndNo, lstPartBID, xeleAH);
                                                iPartBIndNo++;
                                            }
                                            else if (xeleAH.Name.LocalName == "LegalEntityDtls")
                                            {
                                                lstPartBLD[iPartBLegNo, 0] = sAccSlNo;
                                                PartBLegalEntityDtls(iPartBLegNo, lstPartBLD, xeleAH);
                                                iPartBLegNo++;
                                            }
                                        }
                                        break;
                                    // ControlPersonDtls sits directly under the report, not under
                                    // AccountHolder. Each occurrence produces one row on the
                                    // control person sheet, linked to the account by the serial in
                                    // column 0.
                                    case "ControlPersonDtls":
                                        lstPartBCD[iPartBCtrlNo, 0] = sAccSlNo;
                                        PartBControlPersonDtls(iPartBCtrlNo, lstPartBCD, xelePartBRD);
                                        iPartBCtrlNo++;
                                        break;
                                }
                            }

                            // Leaves the switch rather than the loop, so the account row advance
                            // and progress update below run for this report.
                            break;
                        default:
                            // Any other root child is skipped without touching counters or
                            // progress.
                            continue;
                    }

                    // Moves to the next account row. Because the array was sized from the
                    // document-wide count, iPartBNo stays below that size as long as each
                    // PartBReportDetails is a child of the root.
                    iPartBNo++;
                    // Adding 1000 to the denominator keeps the value low for small files. With
                    // iPartB = 3000, after 1000 reports the value is 1000 / 4000 * 100 = 25, which
                    // is reported. With iPartB = 100, the last report gives 100 / 1100 * 100 ≈
                    // 9.09, which rounds to 9. The guard below stops values at or below 20 from
                    // being sent after 20 has already been reported.
                    int iProgress = Convert.ToInt32(dAccPer / ((Convert.ToDouble(iPartB) + 1000)) * 100);
                    if (iProgress > 20) bgWorker.ReportProgress(iProgress);
                }
                // Account data starts at row 6, so n accounts fill rows 6 to 5 + n. For example, 3
                // accounts give A6:AG8. Value2 takes the 2-D array in one call, row by row,
                // instead of writing cell by cell. A sheet with no rows is left as it is, since
                // its range would run up into the header row.
                Excel.Range ExlRngAcc = tWsPartBAcc.get_Range("A6", "AG" + (5 + iPartBNo));
                if (iPartBNo > 0) ExlRngAcc.Value2 = lstPartBAD;

                // Holder and control person sheets start at row 5, so n rows fill 5 to 4 + n; two
                // individuals give A5:AT6. When an array has more rows or columns than the range,
                // Value2 fills only the range and leaves out the extra cells.
                Excel.Range ExlRngInd = tWsPartBInd.get_Range("A5", "AT" + (4 + iPartBIndNo));
                if (iPartBIndNo > 0) ExlRngInd.Value2 = lstPartBID;

                // One legal entity gives A5:AH5, which is 34 columns taken from a 35-column array.
                Excel.Range ExlRngLeg = tWsPartBLeg.get_Range("A5", "AH" + (4 + iPartBLegNo));
                if (iPartBLegNo > 0) ExlRngLeg.Value2 = lstPartBLD;

                // Control persons fill A5:AU, which is 47 columns taken from a 50-column array.
                Excel.Range ExlRngCtrlPer = tWsPartBCtrlPer.get_Range("A5", "AU" + (4 + iPartBCtrlNo));
                if (iPartBCtrlNo > 0) ExlRngCtrlPer.Value2 = lstPartBCD;
                // Removes any earlier output, so SaveAs writes to a path with no existing file. If
                // the file is open elsewhere, Delete throws IOException, which reaches the catch
                // below.
                if (System.IO.File.Exists(StrExcelFileOut))
                    System.IO.File.Delete(StrExcelFileOut);

                // Type.Missing for the file format keeps the workbook's own format. AccessMode
                // xlNoChange leaves access unchanged, and AddToMru false keeps the output off
                // Excel's recent-file list.
                myExcelWorkbook.SaveAs(StrExcelFileOut, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, false, Type.Missing,
                    Type.Missing, Type.Missing);

                bgWorker.ReportProgress(100);
                MessageBox.Show("XML rendered successfully", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                // Progress is set to 100 before the rethrow so the caller's progress display
                // reaches the end even on failure. The finally block still runs afterwards.
                bgWorker.ReportProgress(100);
                throw exc;
            }
            finally
            {
                //Closing The Excel Workbook.
                if (myExcelWorkbook != null)
                {
                    // Close(false) discards unsaved changes. After a successful SaveAs there are
                    // none, and after an earlier failure this keeps the template from being saved
                    // over.
                    myExcelWorkbook.Close(false, Type.Missing, Type.Missing);
                    // Releases this method's reference to the workbook COM object. Setting the
                    // variable to null keeps later code from using the released wrapper.
                    Marshal.ReleaseComObject(myExcelWorkbook);
                    myExcelWorkbook = null;
                }
                if (myExcelApplication != null)
                {
                    // Must run before the application object is released, because ExcelKiller
                    // reads the window handle through it. The process is ended by killing it, not
                    // by calling Quit.
                    ExcelKiller(myExcelApplication);
                }
                if (myExcelApplication != null)
                {
                    // Releases the application wrapper only after its process has been ended.
                    Marshal.ReleaseComObject(myExcelApplication);
                    myExcelApplication = null;
                }
                // Forces a collection so that wrappers for sheets and ranges, which are not
                // released one by one, can be finalized.
                GC.Collect();
            }
        }

        /// <summary>
        /// Fills row iPartBNo of lstPartBCD, columns 1 to 46, from one ControlPersonDtls element;
        /// column 0 is set by the caller. Only CtrlPersonType and the children of CtrlPersonTypeDtl
        /// are read. If an element repeats, the last one wins. The array needs at least 47 columns.
        /// </summary>
        private static void PartBControlPersonDtls(int iPartBNo, string[,] lstPartBCD, XElement XelPartB)
        {
            try
            {
                foreach (XElement xele in XelPartB.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "CtrlPersonType":
                            lstPartBCD[iPartBNo, 1] = xele.Value;
                            break;
                        case "CtrlPersonTypeDtl":
                            foreach (XElement xeleCP in xele.Elements())
                            {
                                switch (xeleCP.Name.LocalName)
                                {
                                    // The outer Name element carries nameType, stored in column 12
                                    // when any attribute is present. Its child parts, including an
                                    // inner element also called Name, fill columns 2 to 11 in
                                    // schema order.
                                    case "Name":
                                        if (xeleCP.Attributes().Count() > 0)
                                            lstPartBCD[iPartBNo, 12] = xeleCP.Attribute("nameType").Value;

                                        foreach (XElement xeleCPName in xeleCP.Elements())
                                        {
                                            switch (xeleCPName.Name.LocalName)
                                            {
                                                case "Name":
                                                    lstPartBCD[iPartBNo, 2] = xeleCPName.Value;
                                                    break;
                                                case "PrecedingTitle":
                                                    lstPartBCD[iPartBNo, 3] = xeleCPName.Value;
                                                    break;
                                                case "Title":
                                                    lstPartBCD[iPartBNo, 4] = xeleCPName.Value;
                                                    break;
                                                case "FirstName":
                                                    lstPartBCD[iPartBNo, 5] = xeleCPName.Value;
                                                    break;
                                                case "MiddleName":
                                                    lstPartBCD[iPartBNo, 6] = xeleCPName.Value;
                                                    break;
                                                case "NamePrefix":
                                                    lstPartBCD[iPartBNo, 7] = xeleCPName.Value;
                                                    break;
                                                case "LastName":
                                                    lstPartBCD[iPartBNo, 8] = xeleCPName.Value;
                                                    break;
                                                case "GenerationIdentifier":
                                                    lstPartBCD[iPartBNo, 9] = xeleCPName.Value;
                                                    break;
                                                case "Suffix":
                                                    lstPartBCD[iPartBNo, 10] = xeleCPName.Value;
                                                    break;
                                                case "GeneralSuffix":
                                                    lstPartBCD[iPartBNo, 11] = xeleCPName.Value;
                                                    break;
                                            }
                                        }
                                        break;
                                    case "CustomerID":
                                        lstPartBCD[iPartBNo, 13] = xeleCP.Value;
                                        break;
                                    case "FathersName":
                                        lstPartBCD[iPartBNo, 14] = xeleCP.Value;
                                        break;
                                    case "SpouseName":
                                        lstPartBCD[iPartBNo, 15] = xeleCP.Value;
                                        break;
                                    case "Gender":
                                        lstPartBCD[iPartBNo, 16] = xeleCP.Value;
                                        break;
                                    case "PAN":
                                        lstPartBCD[iPartBNo, 17] = xeleCP.Value;
                                        break;
                                    case "AadhaarNum":
                                        lstPartBCD[iPartBNo, 18] = xeleCP.Value;
                                        break;
                                    case "IdentificationType":
                                        lstPartBCD[iPartBNo, 19] = xeleCP.Value;
                                        break;
                                    case "IdentificationNum":
                                        lstPartBCD[iPartBNo, 20] = xeleCP.Value;
                                        break;
                                    case "OccupationType":
                                        lstPartBCD[iPartBNo, 21] = xeleCP.Value;
                                        break;
                                    case "Occupation":
                                        lstPartBCD[iPartBNo, 22] = xeleCP.Value;
                                        break;
                                    case "DOB":
                                        lstPartBCD[iPartBNo, 23] = xeleCP.Value;
                                        break;
                                    case "Nationality":
                                        lstPartBCD[iPartBNo, 24] = xeleCP.Value;
                                        break;
                                    case "CountryOfRes":
                                        lstPartBCD[iPartBNo, 25] = xeleCP.Value;
                                        break;
                                    // Place and sub-entity of birth go to columns 26 and 27.
                                    // Country of birth and former country name are one level
                                    // deeper, under CountryInfo, and go to 28 and 29.
                                    case "BirthInfo":
                                        foreach (XElement xeleBI in xeleCP.Elements())
                                        {

                                            if (xeleBI.Name.LocalName == "PlaceOfBirth")
                                                lstPartBCD[iPartBNo, 26] = xeleBI.Value;
                                            else if (xeleBI.Name.LocalName == "SubEntityOfBirth")
                                                lstPartBCD[iPartBNo, 27] = xeleBI.Value;
                                            else if (xeleBI.Name.LocalName == "CountryInfo")
                                            {
                                                foreach (XElement xeleCI in xeleBI.Elements())
                                                {
                                                    if (xeleCI.Name.LocalName == "CountryOfBirth")
                                                        lstPartBCD[iPartBNo, 28] = xeleCI.Value;
                                                    else if (xeleCI.Name.LocalName == "FormerCountryName")
                                                        lstPartBCD[iPartBNo, 29] = xeleCI.Value;
                                                }
                                            }
                                        }
                                        break;
                                    // The TIN text goes to column 30 and its TinIssueCountry
                                    // attribute to 31. The attribute is read only when the element
                                    // carries attributes.
                                    case "TIN":
                                        lstPartBCD[iPartBNo, 30] = xeleCP.Value;
                                        if (xeleCP.Attributes().Count() > 0)
                                            lstPartBCD[iPartBNo, 31] = xeleCP.Attribute("TinIssueCountry").Value;
                                        break;
                                    // AddressType goes to column 32 only when attributes exist.
                                    // AddressFree fills 33, the AddressFix parts fill 34 to 39,
                                    // and City, PostCode, State and CountryCode fill 40 to 43.
                                    // Free and fixed forms can both be stored for one address.
                                    case "Address":
                                        if (xeleCP.Attributes().Count() > 0)
                                            lstPartBCD[iPartBNo, 32] = xeleCP.Attribute("AddressType").Value;

                                        foreach (XElement xeleAddr in xeleCP.Elements())
                                        {
                                            switch (xeleAddr.Name.LocalName)
                                            {
                                                case "AddressFree":
                                                    lstPartBCD[iPartBNo, 33] = xeleAddr.Value;
                                                    break;
                                                case "AddressFix":
                                                    foreach (XElement xeleAF in xeleAddr.Elements())
                                                    {
                                                        switch (xeleAF.Name.LocalName)
                                                        {
                                                            case "Street":
                                                                lstPartBCD[iPartBNo, 34] = xeleAF.Value;
                                                                break;
                                                            case "BuildingIdentifier":
                                                                lstPartBCD[iPartBNo, 35] = xeleAF.Value;
                                                                break;
                                                            case "SuiteIdentifier":
                                                                lstPartBCD[iPartBNo, 36] = xeleAF.Value;
                                                                break;
                                                            case "FloorIdentifier":
                                                                lstPartBCD[iPartBNo, 37] = xeleAF.Value;
                                                                break;
                                                            case "DistrictName":
                                                                lstPartBCD[iPartBNo, 38] = xeleAF.Value;
                                                                break;
                                                            case "POB":
                                                                lstPartBCD[iPartBNo, 39] = xeleAF.Value;
                                                                break;
                                                        }
                                                    }
                                                    break;
                                                case "City":
                                                    lstPartBCD[iPartBNo, 40] = xeleAddr.Value;
                                                    break;
                                                case "PostCode":
                                                    lstPartBCD[iPartBNo, 41] = xeleAddr.Value;
                                                    break;
                                                case "State":
                                                    lstPartBCD[iPartBNo, 42] = xeleAddr.Value;
                                                    break;
                                                case "CountryCode":
                                                    lstPartBCD[iPartBNo, 43] = xeleAddr.Value;
                                                    break;
                                            }
                                        }
                                        break;
                                    // Only the first child decides the format. A PhoneNo child is
                                    // expected to hold STDcode and PhoneNo children, joined with a
                                    // hyphen; for example STDcode 22 and PhoneNo 24567890 give
                                    // "22-24567890". A MobileNo child is stored as its text. An
                                    // empty contact element, or a PhoneNo missing either part,
                                    // makes First() throw InvalidOperationException.
                                    case "PrimaryContactNo":
                                        if (xeleCP.Elements().First().Name.LocalName == "PhoneNo")
                                            lstPartBCD[iPartBNo, 44] = xeleCP.Elements().First().Elements().Where(a => a.Name.LocalName == "STDcode").First().Value + "-" +
                                                xeleCP.Elements().First().Elements().Where(a => a.Name.LocalName == "PhoneNo").First().Value;
                                        else if (xeleCP.Elements().First().Name.LocalName == "MobileNo")
                                            lstPartBCD[iPartBNo, 44] = xeleCP.Elements().First().Value;
                                        break;
                                    // Same format rule as the primary number, stored in column 45.
                                    case "OtherContactNo":

                                        if (xeleCP.Elements().First().Name.LocalName == "PhoneNo")
                                            lstPartBCD[iPartBNo, 45] = xeleCP.Elements().First().Elements().Where(a => a.Name.LocalName == "STDcode").First().Value + "-" +
                                                xeleCP.Elements().First().Elements().Where(a => a.Name.LocalName == "PhoneNo").First().Value;
                                        else if (xeleCP.Elements().First().Name.LocalName == "MobileNo")
                                            lstPartBCD[iPartBNo, 45] = xeleCP.Elements().First().Value;
                                        break;
                                    case "Remarks":
                                        lstPartBCD[iPartBNo, 46] = xeleCP.Value;
                                        break;
                                }
                            }

                            break;

                    }

                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Fills row iPartBNo of lstPartBLD, columns 1 to 33, from one LegalEntityDtls element;
        /// column 0 is set by the caller. Here Name and NameType are separate child elements, not a
        /// name group with an attribute as in the individual and control person layouts. If an
        /// element repeats, the last one wins.
        /// </summary>
        private static void PartBLegalEntityDtls(int iPartBNo, string[,] lstPartBLD, XElement XelPartB)
        {
            try
            {
                foreach (XElement xele in XelPartB.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "Name":
                            lstPartBLD[iPartBNo, 1] = xele.Value;
                            break;
                        case "NameType":
                            lstPartBLD[iPartBNo, 2] = xele.Value;
                            break;
                        case "CustomerID":
                            lstPartBLD[iPartBNo, 3] = xele.Value;
                            break;
                        case "HolderTypeUS":
                            lstPartBLD[iPartBNo, 4] = xele.Value;
                            break;
                        case "HolderTypeOthrs":
                            lstPartBLD[iPartBNo, 5] = xele.Value;
                            break;
                        case "ConstitutionType":
                            lstPartBLD[iPartBNo, 6] = xele.Value;
                            break;
                        case "DateOfIncorp":
                            lstPartBLD[iPartBNo, 7] = xele.Value;
                            break;
                        case "NatureOfBussiness":
                            lstPartBLD[iPartBNo, 8] = xele.Value;
                            break;
                        case "Code":
                            lstPartBLD[iPartBNo, 9] = xele.Value;
                            break;
                        case "PAN":
                            lstPartBLD[iPartBNo, 10] = xele.Value;
                            break;
                        case "IdentificationType":
                            lstPartBLD[iPartBNo, 11] = xele.Value;
                            break;
                        case "IdentificationNum":
                            lstPartBLD[iPartBNo, 12] = xele.Value;
                            break;
                        case "IdentifyCountry":
                            lstPartBLD[iPartBNo, 13] = xele.Value;
                            break;
                        case "IncorpPlace":
                            lstPartBLD[iPartBNo, 14] = xele.Value;
                            break;
                        case "IncorpCountry":
                            lstPartBLD[iPartBNo, 15] = xele.Value;
                            break;
                        case "CountryOfRes":
                            lstPartBLD[iPartBNo, 16] = xele.Value;
                            break;
                        // The TIN text goes to column 17 and its TinIssueCountry attribute to 18
                        // when the element has attributes.
                        case "TIN":
                            lstPartBLD[iPartBNo, 17] = xele.Value;
                            if (xele.HasAttributes)
                                lstPartBLD[iPartBNo, 18] = xele.Attribute("TinIssueCountry").Value;
                            break;
                        case "Address":
                            // AddressType is read without checking that it exists, so every
                            // Address here is expected to carry it. The address parts then fill 20
                            // (free form), 21 to 26 (fixed form) and 27 to 30 (city, post code,
                            // state, country).
                            lstPartBLD[iPartBNo, 19] = xele.Attribute("AddressType").Value;
                            foreach (XElement xeleAddr in xele.Elements())
                            {
                                switch (xeleAddr.Name.LocalName)
                                {
                                    case "AddressFree":
                                        lstPartBLD[iPartBNo, 20] = xeleAddr.Value;
                                        break;
                                    case "AddressFix":
                                        foreach (XElement xeleAF in xeleAddr.Elements())
                                        {
                                            switch (xeleAF.Name.LocalName)
                                            {
                                                case "Street":
                                                    lstPartBLD[iPartBNo, 21] = xeleAF.Value;
                                                    break;
                                                case "BuildingIdentifier":
                                                    lstPartBLD[iPartBNo, 22] = xeleAF.Value;
                                                    break;
                                                case "SuiteIdentifier":
                                                    lstPartBLD[iPartBNo, 23] = xeleAF.Value;
                                                    break;
                                                case "FloorIdentifier":
                                                    lstPartBLD[iPartBNo, 24] = xeleAF.Value;
                                                    break;
                                                case "DistrictName":
                                                    lstPartBLD[iPartBNo, 25] = xeleAF.Value;
                                                    break;
                                                case "POB":
                                                    lstPartBLD[iPartBNo, 26] = xeleAF.Value;
                                                    break;
                                            }
                                        }
                                        break;
                                    case "City":
                                        lstPartBLD[iPartBNo, 27] = xeleAddr.Value;
                                        break;
                                    case "PostCode":
                                        lstPartBLD[iPartBNo, 28] = xeleAddr.Value;
                                        break;
                                    case "State":
                                        lstPartBLD[iPartBNo, 29] = xeleAddr.Value;
                                        break;
                                    case "CountryCode":
                                        lstPartBLD[iPartBNo, 30] = xeleAddr.Value;
                                        break;
                                }
                            }

                            break;
                        case "PrimaryContactNo":
                            // Uses the same first-child rule and hyphen join as the other contact
                            // fields, writing column 31 for the primary number and column 32 for
                            // the other number.
                            if (xele.Elements().First().Name.LocalName == "PhoneNo")
                                lstPartBLD[iPartBNo, 31] = xele.Elements().First().Elements().Where(a => a.Name.LocalName == "STDcode").First().Value + "-" +
                                    xele.Elements().First().Elements().Where(a => a.Name.LocalName == "PhoneNo").First().Value;
                            else if (xele.Elements().First().Name.LocalName == "MobileNo")
                                lstPartBLD[iPartBNo, 31] = xele.Elements().First().Value;
                            break;
                        case "OtherContactNo":
                            if (xele.Elements().First().Name.LocalName == "PhoneNo")
                                lstPartBLD[iPartBNo, 32] = xele.Elements().First().Elements().Where(a => a.Name.LocalName == "STDcode").First().Value + "-" +
                                    xele.Elements().First().Elements().Where(a => a.Name.LocalName == "PhoneNo").First().Value;
                            else if (xele.Elements().First().Name.LocalName == "MobileNo")
                                lstPartBLD[iPartBNo, 32] = xele.Elements().First().Value;
                            break;
                        case "Remarks":
                            // Remarks is the highest column written, index 33, which is the last
                            // column covered by the AH range.
                            lstPartBLD[iPartBNo, 33] = xele.Value;
                            break;
                    }

                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        /// <summary>
        /// Fills row iPartBNo of lstPartBID, columns 1 to 45, from one IndividualDtls element;
        /// column 0 is set by the caller. Name parts are passed to PartBIndividualDtlsName, and
        /// every other field is mapped here. If an element repeats, the last one wins.
        /// </summary>
        private static void PartBIndividualDtls(int iPartBNo, string[,] lstPartBID, XElement XelPartB)
        {
            try
            {
                foreach (XElement xele in XelPartB.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "Name":
                            // nameType goes to column 11, just after the ten name-part columns
                            // that the called method fills.
                            if (xele.HasAttributes)
                                lstPartBID[iPartBNo, 11] = xele.Attribute("nameType").Value;
                            PartBIndividualDtlsName(iPartBNo, lstPartBID, xele);
                            break;
                        case "CustomerID":
                            lstPartBID[iPartBNo, 12] = xele.Value;
                            break;
                        case "FathersName":
                            lstPartBID[iPartBNo, 13] = xele.Value;
                            break;
                        case "SpouseName":
                            lstPartBID[iPartBNo, 14] = xele.Value;
                            break;
                        case "Gender":
                            lstPartBID[iPartBNo, 15] = xele.Value;
                            break;
                        case "PAN":
                            lstPartBID[iPartBNo, 16] = xele.Value;
                            break;
                        case "AadhaarNum":
                            lstPartBID[iPartBNo, 17] = xele.Value;
                            break;
                        case "IdentificationType":
                            lstPartBID[iPartBNo, 18] = xele.Value;
                            break;
                        case "IdentificationNum":
                            lstPartBID[iPartBNo, 19] = xele.Value;
                            break;
                        case "OccupationType":
                            lstPartBID[iPartBNo, 20] = xele.Value;
                            break;
                        case "Occupation":
                            lstPartBID[iPartBNo, 21] = xele.Value;
                            break;
                        case "DOB":
                            lstPartBID[iPartBNo, 22] = xele.Value;
                            break;
                        case "Nationality":
                            lstPartBID[iPartBNo, 23] = xele.Value;
                            break;
                        case "CountryOfRes":
                            lstPartBID[iPartBNo, 24] = xele.Value;
                            break;
                        // Birth place and sub-entity fill columns 25 and 26. The nested
                        // CountryInfo fills 27 and 28.
                        case "BirthInfo":
                            foreach (XElement xeleBI in xele.Elements())
                            {

                                if (xeleBI.Name.LocalName == "PlaceOfBirth")
                                    lstPartBID[iPartBNo, 25] = xeleBI.Value;
                                else if (xeleBI.Name.LocalName == "SubEntityOfBirth")
                                    lstPartBID[iPartBNo, 26] = xeleBI.Value;
                                else if (xeleBI.Name.LocalName == "CountryInfo")
                                {
                                    foreach (XElement xeleCI in xeleBI.Elements())
                                    {
                                        if (xeleCI.Name.LocalName == "CountryOfBirth")
                                            lstPartBID[iPartBNo, 27] = xeleCI.Value;
                                        else if (xeleCI.Name.LocalName == "FormerCountryName")
                                            lstPartBID[iPartBNo, 28] = xeleCI.Value;
                                    }
                                }
                            }
                            break;
                        // The TIN text goes to column 29 and its TinIssueCountry attribute to 30
                        // when the element has attributes.
                        case "TIN":
                            lstPartBID[iPartBNo, 29] = xele.Value;
                            if (xele.HasAttributes)
                                lstPartBID[iPartBNo, 30] = xele.Attribute("TinIssueCountry").Value;
                            break;
                        case "Address":
                            // AddressType is read without a check, so every Address here is
                            // expected to carry it. The address parts fill 32 (free form), 33 to
                            // 38 (fixed form) and 39 to 42 (city, post code, state, country).
                            lstPartBID[iPartBNo, 31] = xele.Attribute("AddressType").Value;

                            foreach (XElement xeleAddr in xele.Elements())
                            {
                                switch (xeleAddr.Name.LocalName)
                                {
                                    case "AddressFree":
                                        lstPartBID[iPartBNo, 32] = xeleAddr.Value;
                                        break;
                                    case "AddressFix":
                                        foreach (XElement xeleAF in xeleAddr.Elements())
                                        {
                                            switch (xeleAF.Name.LocalName)
                                            {
                                                case "Street":
                                                    lstPartBID[iPartBNo, 33] = xeleAF.Value;
                                                    break;
                                                case "BuildingIdentifier":
                                                    lstPartBID[iPartBNo, 34] = xeleAF.Value;
                                                    break;
                                                case "SuiteIdentifier":
                                                    lstPartBID[iPartBNo, 35] = xeleAF.Value;
                                                    break;
                                                case "FloorIdentifier":
                                                    lstPartBID[iPartBNo, 36] = xeleAF.Value;
                                                    break;
                                                case "DistrictName":
                                                    lstPartBID[iPartBNo, 37] = xeleAF.Value;
                                                    break;
                                                case "POB":
                                                    lstPartBID[iPartBNo, 38] = xeleAF.Value;
                                                    break;
                                            }
                                        }
                                        break;
                                    case "City":
                                        lstPartBID[iPartBNo, 39] = xeleAddr.Value;
                                        break;
                                    case "PostCode":
                                        lstPartBID[iPartBNo, 40] = xeleAddr.Value;
                                        break;
                                    case "State":
                                        lstPartBID[iPartBNo, 41] = xeleAddr.Value;
                                        break;
                                    case "CountryCode":
                                        lstPartBID[iPartBNo, 42] = xeleAddr.Value;
                                        break;
                                }
                            }
                            break;
                        case "PrimaryContactNo":
                            // Uses the first-child rule and hyphen join for phone numbers, writing
                            // column 43 for the primary number and 44 for the other number.
                            if (xele.Elements().First().Name.LocalName == "PhoneNo")
                                lstPartBID[iPartBNo, 43] = xele.Elements().First().Elements().Where(a => a.Name.LocalName == "STDcode").First().Value + "-" +
                                    xele.Elements().First().Elements().Where(a => a.Name.LocalName == "PhoneNo").First().Value;
                            else if (xele.Elements().First().Name.LocalName == "MobileNo")
                                lstPartBID[iPartBNo, 43] = xele.Elements().First().Value;
                            break;
                        case "OtherContactNo":
                            if (xele.Elements().First().Name.LocalName == "PhoneNo")
                                lstPartBID[iPartBNo, 44] = xele.Elements().First().Elements().Where(a => a.Name.LocalName == "STDcode").First().Value + "-" +
                                    xele.Elements().First().Elements().Where(a => a.Name.LocalName == "PhoneNo").First().Value;
                            else if (xele.Elements().First().Name.LocalName == "MobileNo")
                                lstPartBID[iPartBNo, 44] = xele.Elements().First().Value;
                            break;
                        case "Remarks":
                            lstPartBID[iPartBNo, 45] = xele.Value;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Maps the children of an individual's Name element to columns 1 to 10 of the same row.
        /// For example, the inner Name goes to column 1, FirstName to 4 and GeneralSuffix to 10.
        /// Unknown children are ignored.
        /// </summary>
        private static void PartBIndividualDtlsName(int iPartBNo, string[,] lstPartBID, XElement XelPartBID)
        {
            try
            {
                foreach (XElement xele in XelPartBID.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "Name":
                            lstPartBID[iPartBNo, 1] = xele.Value;
                            break;
                        case "PrecedingTitle":
                            lstPartBID[iPartBNo, 2] = xele.Value;
                            break;
                        case "Title":
                            lstPartBID[iPartBNo, 3] = xele.Value;
                            break;
                        case "FirstName":
                            lstPartBID[iPartBNo, 4] = xele.Value;
                            break;
                        case "MiddleName":
                            lstPartBID[iPartBNo, 5] = xele.Value;
                            break;
                        case "NamePrefix":
                            lstPartBID[iPartBNo, 6] = xele.Value;
                            break;
                        case "LastName":
                            lstPartBID[iPartBNo, 7] = xele.Value;
                            break;
                        case "GenerationIdentifier":
                            lstPartBID[iPartBNo, 8] = xele.Value;
                            break;
                        case "Suffix":
                            lstPartBID[iPartBNo, 9] = xele.Value;
                            break;
                        case "GeneralSuffix":
                            lstPartBID[iPartBNo, 10] = xele.Value;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Writes the account amounts to columns 25 to 31 as their text, with no numeric
        /// conversion. Column 32, the currency code, is filled by the caller before this call.
        /// </summary>
        private static void PartBAccountSummDtls(string[,] lstPartBAD, int iPartBNo, XElement XelPartB)
        {
            try
            {
                foreach (XElement xele in XelPartB.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "AccountBalance":
                            lstPartBAD[iPartBNo, 25] = xele.Value;
                            break;
                        case "IntPaidOrCred":
                            lstPartBAD[iPartBNo, 26] = xele.Value;
                            break;
                        case "DivPaidOrCred":
                            lstPartBAD[iPartBNo, 27] = xele.Value;
                            break;
                        case "SaleOfProperty":
                            lstPartBAD[iPartBNo, 28] = xele.Value;
                            break;
                        case "OthIncPaidOrCred":
                            lstPartBAD[iPartBNo, 29] = xele.Value;
                            break;
                        case "AmtCredToAcc":
                            lstPartBAD[iPartBNo, 30] = xele.Value;
                            break;
                        case "AmtDebtToAcc":
                            lstPartBAD[iPartBNo, 31] = xele.Value;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Writes branch fields to columns 13 to 24. Address is taken as one value; XElement.Value
        /// joins the text of any nested elements into that single string.
        /// </summary>
        private static void PartBBranchDtls(string[,] lstPartBAD, int iPartBNo, XElement XelPartB)
        {
            try
            {
                foreach (XElement xele in XelPartB.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "BranchNumType":
                            lstPartBAD[iPartBNo, 13] = xele.Value;
                            break;
                        case "BranchRefNum":
                            lstPartBAD[iPartBNo, 14] = xele.Value;
                            break;
                        case "BranchName":
                            lstPartBAD[iPartBNo, 15] = xele.Value;
                            break;
                        case "Address":
                            lstPartBAD[iPartBNo, 16] = xele.Value;
                            break;
                        case "CityOrTown":
                            lstPartBAD[iPartBNo, 17] = xele.Value;
                            break;
                        case "PostalCode":
                            lstPartBAD[iPartBNo, 18] = xele.Value;
                            break;
                        case "State":
                            lstPartBAD[iPartBNo, 19] = xele.Value;
                            break;
                        case "CountryCode":
                            lstPartBAD[iPartBNo, 20] = xele.Value;
                            break;
                        case "Phone":
                            lstPartBAD[iPartBNo, 21] = xele.Value;
                            break;
                        case "MobileNo":
                            lstPartBAD[iPartBNo, 22] = xele.Value;
                            break;
                        case "Fax":
                            lstPartBAD[iPartBNo, 23] = xele.Value;
                            break;
                        case "Email":
                            lstPartBAD[iPartBNo, 24] = xele.Value;
                            break;

                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Writes the account fields to columns 2 to 12, between the report serials in 0 and 1 and
        /// the branch fields starting at 13.
        /// </summary>
        private static void PartBAccountDtls(string[,] lstPartBAD, int iPartBNo, XElement XelPartB)
        {
            try
            {
                foreach (XElement xele in XelPartB.Elements())
                {
                    switch (xele.Name.LocalName)
                    {
                        case "AcctCatg":
                            lstPartBAD[iPartBNo, 2] = xele.Value;
                            break;
                        case "AcctType":
                            lstPartBAD[iPartBNo, 3] = xele.Value;
                            break;
                        case "CurrCode":
                            lstPartBAD[iPartBNo, 4] = xele.Value;
                            break;
                        case "AccountNumber":
                            lstPartBAD[iPartBNo, 5] = xele.Value;
                            break;
                        case "AcctNumType":
                            lstPartBAD[iPartBNo, 6] = xele.Value;
                            break;
                        case "AccountHolderName":
                            lstPartBAD[iPartBNo, 7] = xele.Value;
                            break;
                        case "AcctStatus":
                            lstPartBAD[iPartBNo, 8] = xele.Value;
                            break;
                        case "AcctTreatment":
                            lstPartBAD[iPartBNo, 9] = xele.Value;
                            break;
                        case "SelfCertification":
                            lstPartBAD[iPartBNo, 10] = xele.Value;
                            break;
                        case "DocumentStatus":
                            lstPartBAD[iPartBNo, 11] = xele.Value;
                            break;
                        case "ClosureDate":
                            lstPartBAD[iPartBNo, 12] = xele.Value;
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Collects the three Part A groups into one column and writes it to B3:B26 in a single
        /// call. ReportingEntity fills B3:B7, StatementDetails B8:B15 and PricipalOffcrDtls
        /// B16:B26. For example, StatementNumber is index 6 and lands in B9.
        /// </summary>
        private static void PartAStatementDetails(Excel.Worksheet WsPA, XElement xele)
        {
            try
            {
                // The array is 24 rows by 1 column so that each value goes into its own row in
                // column B. A 1 by 24 array would be laid across a row instead.
                string[,] lstPartA = new string[24, 1];

                foreach (XElement xelePA in xele.Elements())
                {
                    switch (xelePA.Name.LocalName)
                    {
                        case "ReportingEntity":
                            foreach (XElement xeleRE in xelePA.Elements())
                            {
                                switch (xeleRE.Name.LocalName)
                                {
                                    case "Name":
                                        lstPartA[0, 0] = xeleRE.Value;
                                        break;
                                    case "ITDREIN":
                                        lstPartA[1, 0] = xeleRE.Value;
                                        break;
                                    case "GIIN":
                                        lstPartA[2, 0] = xeleRE.Value;
                                        break;
                                    case "RegistrationNo":
                                        lstPartA[3, 0] = xeleRE.Value;
                                        break;
                                    case "ReportingEntityCategory":
                                        lstPartA[4, 0] = xeleRE.Value;
                                        break;
                                }
                            }
                            break;
                        case "StatementDetails":
                            foreach (XElement xeleSD in xelePA.Elements())
                            {
                                switch (xeleSD.Name.LocalName)
                                {
                                    case "StatementType":
                                        lstPartA[5, 0] = xeleSD.Value;
                                        break;
                                    case "StatementNumber":
                                        lstPartA[6, 0] = xeleSD.Value;
                                        break;
                                    case "OrgStatementId":
                                        lstPartA[7, 0] = xeleSD.Value;
                                        break;
                                    case "CorrectionReason":
                                        lstPartA[8, 0] = xeleSD.Value;
                                        break;
                                    case "StatementDate":
                                        lstPartA[9, 0] = xeleSD.Value;
                                        break;
                                    case "ReportingPeriod":
                                        lstPartA[10, 0] = xeleSD.Value;
                                        break;
                                    case "ReportType":
                                        lstPartA[11, 0] = xeleSD.Value;
                                        break;
                                    case "NoOfReports":
                                        lstPartA[12, 0] = xeleSD.Value;
                                        break;
                                }
                            }
                            break;
                        case "PricipalOffcrDtls":
                            foreach (XElement xelePD in xelePA.Elements())
                            {
                                switch (xelePD.Name.LocalName)
                                {

                                    case "Name":
                                        lstPartA[13, 0] = xelePD.Value;
                                        break;
                                    case "Designation":
                                        lstPartA[14, 0] = xelePD.Value;
                                        break;
                                    // The officer's address is stored as one text value, in the
                                    // same way as the branch address.
                                    case "Address":
                                        lstPartA[15, 0] = xelePD.Value;
                                        break;
                                    case "CityOrTown":
                                        lstPartA[16, 0] = xelePD.Value;
                                        break;
                                    case "PostalCode":
                                        lstPartA[17, 0] = xelePD.Value;
                                        break;
                                    case "State":
                                        lstPartA[18, 0] = xelePD.Value;
                                        break;
                                    case "CountryCode":
                                        lstPartA[19, 0] = xelePD.Value;
                                        break;
                                    case "Phone":
                                        lstPartA[20, 0] = xelePD.Value;
                                        break;
                                    case "MobileNo":
                                        lstPartA[21, 0] = xelePD.Value;
                                        break;
                                    case "Fax":
                                        lstPartA[22, 0] = xelePD.Value;
                                        break;
                                    case "Email":
                                        lstPartA[23, 0] = xelePD.Value;
                                        break;
                                }
                            }
                            break;
                    }
                }
                // The whole block is written even when groups are missing. Slots left null by
                // absent elements come out as empty cells.
                Excel.Range ExlRngPartA = WsPA.get_Range("B3", "B26");
                ExlRngPartA.Value2 = lstPartA;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Copies the five form details to GenInfo B12:B16 in the order FormName, Description,
        /// AssessmentYear, SchemaVer, FormVer. If the element appears twice, the second one
        /// rewrites the whole block, including blanks for values it lacks.
        /// </summary>
        private static void Form_Details(Excel.Worksheet WsGI, XElement xele)
        {
            try
            {
                string[,] lstGenInfo = new string[5, 1];
                foreach (XElement xeleFD in xele.Elements())
                {
                    switch (xeleFD.Name.LocalName)
                    {
                        case "FormName":
                            lstGenInfo[0, 0] = xeleFD.Value;
                            break;
                        case "Description":
                            lstGenInfo[1, 0] = xeleFD.Value;
                            break;
                        case "AssessmentYear":
                            lstGenInfo[2, 0] = xeleFD.Value;
                            break;
                        case "SchemaVer":
                            lstGenInfo[3, 0] = xeleFD.Value;
                            break;
                        case "FormVer":
                            lstGenInfo[4, 0] = xeleFD.Value;
                            break;
                    }
                }
                Excel.Range ExlRngGInfo = WsGI.get_Range("B12", "B16");
                ExlRngGInfo.Value2 = lstGenInfo;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Copies the five creation values to GenInfo B3:B7, from SWVersionNo in B3 to
        /// IntermediaryCity in B7. A repeated element rewrites the whole block in the same way.
        /// </summary>
        private static void CreationInfo(Excel.Worksheet WsGI, XElement xele)
        {
            try
            {
                string[,] lstGenInfo = new string[5, 1];
                foreach (XElement xeleCI in xele.Elements())
                {
                    switch (xeleCI.Name.LocalName)
                    {
                        case "SWVersionNo":
                            lstGenInfo[0, 0] = xeleCI.Value;
                            break;
                        case "SWCreatedBy":
                            lstGenInfo[1, 0] = xeleCI.Value;
                            break;
                        case "XMLCreatedBy":
                            lstGenInfo[2, 0] = xeleCI.Value;
                            break;
                        case "XMLCreationDate":
                            lstGenInfo[3, 0] = xeleCI.Value;
                            break;
                        case "IntermediaryCity":
                            lstGenInfo[4, 0] = xeleCI.Value;
                            break;
                    }
                }
                Excel.Range ExlRngGInfo = WsGI.get_Range("B3", "B7");
                ExlRngGInfo.Value2 = lstGenInfo;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Ends the Excel process behind eobj. It maps the instance's main window handle to a
        /// process id, then kills the process with that id among those named Excel, so other Excel
        /// instances are left running. Kill is immediate, with no save prompt. The caller must
        /// still hold a live eobj, because its window handle is read first.
        /// </summary>
        public void ExcelKiller(Excel.ApplicationClass eobj)
        {
            // Hwnd is returned as an int and is wrapped in an IntPtr for the native call.
            int HWnd = eobj.Application.Hwnd;
            uint processID;

            GetWindowThreadProcessId(new IntPtr(HWnd), out processID);

            // Process names are given without the .exe extension. The id match below selects the
            // single process that owns the window.
            Process[] procs = Process.GetProcessesByName("Excel");
            foreach (Process proc in procs)
            {
                if (proc.Id == processID)
                    proc.Kill();
            }
        }
    }
}
