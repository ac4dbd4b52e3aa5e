/*
 * Holds the form identification header (name, description, assessment year, schema version and
 * form version), loads it from the first row of a DataTable and serialises it as a
 * form61b:Form_Details XML fragment. Setvalue fills the values and GetXml writes them, so Setvalue
 * normally runs first.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    public class Form_Details
    {
        private string _FormName;
        public string FormName
        {
            get { return _FormName; }
            set { _FormName = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _AssessmentYear;
        public string AssessmentYear
        {
            get { return _AssessmentYear; }
            set { _AssessmentYear = value; }
        }

        private string _SchemaVer;
        public string SchemaVer
        {
            get { return _SchemaVer; }
            set { _SchemaVer = value; }
        }

        private string _FormVer;
        public string FormVer
        {
            get { return _FormVer; }
            set { _FormVer = value; }
        }

        /// <summary>
        /// Writes all five children in a fixed order with no emptiness checks. Values pass through
        /// SecurityElement.Escape, so a description such as A &amp; B becomes A &amp;amp; B. A null
        /// property yields an empty element rather than being left out.
        /// </summary>
        public string GetXml()
        {
            StringBuilder strbuild = new StringBuilder();
            strbuild.Append("<form61b:Form_Details>\n");
            strbuild.Append("\t<form61b:FormName>" + SecurityElement.Escape(FormName) + "</form61b:FormName>\n");
            strbuild.Append("\t<form61b:Description>" + SecurityElement.Escape(Description) + "</form61b:Description>\n");
            strbuild.Append("\t<form61b:AssessmentYear>" + SecurityElement.Escape(AssessmentYear) + "</form61b:AssessmentYear>\n");
            strbuild.Append("\t<form61b:SchemaVer>" + SecurityElement.Escape(SchemaVer) + "</form61b:SchemaVer>\n");
            strbuild.Append("\t<form61b:FormVer>" + SecurityElement.Escape(FormVer) + "</form61b:FormVer>\n");
            strbuild.Append("</form61b:Form_Details>\n");
            return strbuild.ToString();
        }

        /// <summary>
        /// Copies the five columns from row 0 only into ObjForm_Details, which is the argument and
        /// not necessarily the instance being called. Any later rows are ignored, an empty table or
        /// missing column throws, and a DBNull cell becomes an empty string.
        /// </summary>
        public void Setvalue(DataTable DT_FD, Form_Details ObjForm_Details)
        {
            ObjForm_Details.AssessmentYear = DT_FD.Rows[0]["AssessmentYear"].ToString();
            ObjForm_Details.Description = DT_FD.Rows[0]["Description"].ToString();
            ObjForm_Details.FormName = DT_FD.Rows[0]["FormName"].ToString();
            ObjForm_Details.FormVer = DT_FD.Rows[0]["FormVer"].ToString();
            ObjForm_Details.SchemaVer = DT_FD.Rows[0]["SchemaVer"].ToString();

        }
    }
}
