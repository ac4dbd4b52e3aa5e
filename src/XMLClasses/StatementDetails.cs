/*
 * Holds the statement header of Part A and writes it as a StatementDetails element. Setvalue
 * copies row 0 of the Part A table into the object passed in. GetXml then writes this object's
 * values in a fixed sequence, escaping each with SecurityElement.Escape. Only the two correction
 * fields are optional, so a new statement and a correction differ in output just by whether those
 * two columns hold text.
 */
using System.Data;
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// The statement details of Part A, filled from row 0 of the Part A query.
    /// </summary>
    public class StatementDetails
    {
        private string _StatementType;
        private string _StatementNumber;
        private string _OrgStatementId;
        private string _CorrectionReason;
        private string _StatementDate;
        private string _ReportingPeriod;
        private string _ReportType;
        private string _NoOfReports;

        public string StatementType
        {
            get { return _StatementType; }
            set { _StatementType = value; }
        }
        public string StatementNumber
        {
            get { return _StatementNumber; }
            set { _StatementNumber = value; }
        }
        public string OrgStatementId
        {
            get { return _OrgStatementId; }
            set { _OrgStatementId = value; }
        }
        public string CorrectionReason
        {
            get { return _CorrectionReason; }
            set { _CorrectionReason = value; }
        }
        public string StatementDate
        {
            get { return _StatementDate; }
            set { _StatementDate = value; }
        }
        public string ReportingPeriod
        {
            get { return _ReportingPeriod; }
            set { _ReportingPeriod = value; }
        }
        public string ReportType
        {
            get { return _ReportType; }
            set { _ReportType = value; }
        }
        public string NoOfReports
        {
            get { return _NoOfReports; }
            set { _NoOfReports = value; }
        }

        /// <summary>
        /// OrgStatementId and CorrectionReason, which only a correction has, are written when they
        /// have a value; the other elements always.
        /// </summary>
        public string GetXml()
        {
            // StatementNumber is written before the optional correction pair and StatementDate
            // after it, so the two optional elements, when present, always sit in that slot.
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:StatementDetails>\n");
            sb.Append("\t<form61b:StatementType>" + SecurityElement.Escape(StatementType) + "</form61b:StatementType>\n");
            sb.Append("\t<form61b:StatementNumber>" + SecurityElement.Escape(StatementNumber) + "</form61b:StatementNumber>\n");
            // The two tests are independent. A row with only CorrectionReason filled writes
            // CorrectionReason without OrgStatementId, and the reverse also holds.
            if (OrgStatementId != null && OrgStatementId != "")
                sb.Append("\t<form61b:OrgStatementId>" + SecurityElement.Escape(OrgStatementId) + "</form61b:OrgStatementId>\n");
            if (CorrectionReason != null && CorrectionReason != "")
                sb.Append("\t<form61b:CorrectionReason>" + SecurityElement.Escape(CorrectionReason) + "</form61b:CorrectionReason>\n");
            sb.Append("\t<form61b:StatementDate>" + SecurityElement.Escape(StatementDate) + "</form61b:StatementDate>\n");
            sb.Append("\t<form61b:ReportingPeriod>" + SecurityElement.Escape(ReportingPeriod) + "</form61b:ReportingPeriod>\n");
            sb.Append("\t<form61b:ReportType>" + SecurityElement.Escape(ReportType) + "</form61b:ReportType>\n");
            // NoOfReports is written as stored, with no comparison against any count of reports.
            // The test data sets it to 2 for its two accounts.
            sb.Append("\t<form61b:NoOfReports>" + SecurityElement.Escape(NoOfReports) + "</form61b:NoOfReports>\n");
            sb.Append("</form61b:StatementDetails>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Fills the object passed in from Rows[0]; DBNull becomes "".
        /// </summary>
        public void Setvalue(DataTable DT_PA, StatementDetails ObjStatementDetails)
        {
            // Every column goes through ToString, so a NULL becomes "" and a numeric or date
            // column becomes the text its ToString produces. SDNoOfReports, for example, is
            // inserted as the integer 2 and comes back as "2".
            ObjStatementDetails.StatementType = DT_PA.Rows[0]["SDStatementType"].ToString();
            ObjStatementDetails.StatementNumber = DT_PA.Rows[0]["SDStatementNumber"].ToString();
            ObjStatementDetails.OrgStatementId = DT_PA.Rows[0]["SDOriginalStatementId"].ToString();
            ObjStatementDetails.CorrectionReason = DT_PA.Rows[0]["SDCorrectionReason"].ToString();
            ObjStatementDetails.StatementDate = DT_PA.Rows[0]["SDStatementDate"].ToString();
            ObjStatementDetails.ReportingPeriod = DT_PA.Rows[0]["SDReportingPeriod"].ToString();
            ObjStatementDetails.ReportType = DT_PA.Rows[0]["SDReportType"].ToString();
            ObjStatementDetails.NoOfReports = DT_PA.Rows[0]["SDNoOfReports"].ToString();
        }
    }
}
