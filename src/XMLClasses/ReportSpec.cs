using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// The serial numbers of one Part B report.
    /// </summary>
    class ReportSpec
    {
        string _ReportSlNo;
        string _OriginalRptSlNo;

        public string ReportSlNo
        {
            get { return _ReportSlNo; }
            set { _ReportSlNo = value; }
        }
        public string OriginalRptSlNo
        {
            get { return _OriginalRptSlNo; }
            set { _OriginalRptSlNo = value; }
        }

        /// <summary>
        /// ReportSlNo is always written, OriginalRptSlNo only when it has a value.
        /// </summary>
        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:ReportSpec>\n");
            sb.Append("\t<form61b:ReportSlNo>" + SecurityElement.Escape(ReportSlNo) + "</form61b:ReportSlNo>\n");
            if (OriginalRptSlNo != null && OriginalRptSlNo != "")
                sb.Append("\t<form61b:OriginalRptSlNo>" + SecurityElement.Escape(OriginalRptSlNo) + "</form61b:OriginalRptSlNo>\n");
            sb.Append("</form61b:ReportSpec>\n");
            return sb.ToString();
        }
    }
}
