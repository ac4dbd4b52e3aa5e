/*
 * Holds one report definition as plain get/set properties over private fields, with no validation
 * or logic of its own. ClsReports.FunPubSelectAll builds instances from XML_Report.xml rows and
 * fills only the report id, report name and the two XSD file names. The other properties keep
 * their defaults (0 or null) unless a caller sets them.
 */
namespace FATCA_Return
{
    class ClsReport
    {
        private int _PubIntReportId;
        private string _PubStrReportType;
        private string _PubStrReportName;
        private string _PubStrReportFormat;
        private string _PubStrSheetName;
        private string _PubStrRptTypeQuery;
        private string _PubStrRptMonthQuery;
        private string _PubStrXSLTFile;
        private string _PubStrXSDFile;
        private string _PubStrXSDFileSecondary;
        private string _PubStrFIUREIDQuery;
        /// <summary>
        /// ClsReports.FunPubSelectByReportId returns the first report whose id equals the requested
        /// one, so a duplicate id in the XML hides the later rows with that id.
        /// </summary>
        public int PropPubIntReportId
        {
            set { this._PubIntReportId = value; }
            get { return this._PubIntReportId; }
        }

        public string PropPubStrReportType
        {
            set { this._PubStrReportType = value; }
            get { return this._PubStrReportType; }
        }

        public string PropPubStrReportName
        {
            set { this._PubStrReportName = value; }
            get { return this._PubStrReportName; }
        }

        public string PropPubStrReportFormat
        {
            set { this._PubStrReportFormat = value; }
            get { return this._PubStrReportFormat; }
        }

        public string PropPubStrSheetName
        {
            set { this._PubStrSheetName = value; }
            get { return this._PubStrSheetName; }
        }

        public string PropPubStrRptTypeQuery
        {
            set { this._PubStrRptTypeQuery = value; }
            get { return this._PubStrRptTypeQuery; }
        }

        public string PropPubStrRptMonthQuery
        {
            set { this._PubStrRptMonthQuery = value; }
            get { return this._PubStrRptMonthQuery; }
        }

        public string PropPubStrXSLTFile
        {
            set { this._PubStrXSLTFile = value; }
            get { return this._PubStrXSLTFile; }
        }

        public string PropPubStrXSDFile
        {
            set { this._PubStrXSDFile = value; }
            get { return this._PubStrXSDFile; }
        }

        /// <summary>
        /// Filled from the XSDFileNameSecondary attribute, which every Row must carry. An empty
        /// attribute gives an empty string here, not null.
        /// </summary>
        public string PropPubStrXSDFileSecondary
        {
            set { this._PubStrXSDFileSecondary = value; }
            get { return this._PubStrXSDFileSecondary; }
        }

        public string PropPubStrFIUREIDQuery
        {
            set { this._PubStrFIUREIDQuery = value; }
            get { return this._PubStrFIUREIDQuery; }
        }
    }
}
