/*
 * Holds the reporting entity's identifiers and category and writes them as a ReportingEntity
 * element. Setvalue copies row 0 of the Part A table into the object passed in, and GetXml reads
 * this object's own properties. Both calls must therefore target the same instance to produce a
 * filled element. Every value is entity-escaped with SecurityElement.Escape.
 */
using System.Data;
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// The reporting entity of Part A, filled from row 0 of the Part A query.
    /// </summary>
    public class ReportingEntity
    {
        private string _Name;
        private string _ITDREIN;
        private string _GIIN;
        private string _RegistrationNo;
        private string _ReportingEntityCategory;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string ITDREIN
        {
            get { return _ITDREIN; }
            set { _ITDREIN = value; }
        }
        public string GIIN
        {
            get { return _GIIN; }
            set { _GIIN = value; }
        }
        public string RegistrationNo
        {
            get { return _RegistrationNo; }
            set { _RegistrationNo = value; }
        }
        public string ReportingEntityCategory
        {
            get { return _ReportingEntityCategory; }
            set { _ReportingEntityCategory = value; }
        }

        /// <summary>
        /// Name, ITDREIN and ReportingEntityCategory are always written; GIIN and RegistrationNo
        /// only when they have a value.
        /// </summary>
        public string GetXml()
        {
            // The order is fixed: Name, ITDREIN, the optional GIIN and RegistrationNo, then
            // ReportingEntityCategory last even though it is always written.
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:ReportingEntity>\n");
            sb.Append("\t<form61b:Name>" + SecurityElement.Escape(Name) + "</form61b:Name>\n");
            sb.Append("\t<form61b:ITDREIN>" + SecurityElement.Escape(ITDREIN) + "</form61b:ITDREIN>\n");
            // A NULL GIIN column arrives from Setvalue as "" and so leaves the element out. The
            // end-to-end test checks that no GIIN appears when none is stored.
            if (GIIN != null && GIIN != "")
                sb.Append("\t<form61b:GIIN>" + SecurityElement.Escape(GIIN) + "</form61b:GIIN>\n");
            if (RegistrationNo != null && RegistrationNo != "")
                sb.Append("\t<form61b:RegistrationNo>" + SecurityElement.Escape(RegistrationNo) + "</form61b:RegistrationNo>\n");
            sb.Append("\t<form61b:ReportingEntityCategory>" + SecurityElement.Escape(ReportingEntityCategory) + "</form61b:ReportingEntityCategory>\n");
            sb.Append("</form61b:ReportingEntity>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Fills the object passed in from Rows[0]; DBNull becomes "".
        /// </summary>
        public void Setvalue(DataTable DT_PA, ReportingEntity ObjReportingEntity)
        {
            // An empty table throws IndexOutOfRangeException at once. An unknown column throws
            // ArgumentException after the earlier properties are set, leaving the object partly
            // filled.
            ObjReportingEntity.Name = DT_PA.Rows[0]["RENameOfTheEntity"].ToString();
            ObjReportingEntity.ITDREIN = DT_PA.Rows[0]["REITDREIN"].ToString();
            ObjReportingEntity.GIIN = DT_PA.Rows[0]["REGIIN"].ToString();
            ObjReportingEntity.RegistrationNo = DT_PA.Rows[0]["RERegistrationNo"].ToString();
            ObjReportingEntity.ReportingEntityCategory = DT_PA.Rows[0]["REReportingEntityCategory"].ToString();
        }
    }
}
