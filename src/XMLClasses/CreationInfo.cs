/*
 * Carries software and file-creation details and serialises them as a form61b:CreationInfo XML
 * fragment. Setvalue copies five columns from the first row of a table into a CreationInfo object.
 * GetXml then writes all five elements without testing them, escaping each value.
 */
using System.Data;
using System.Linq;
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    public class CreationInfo
    {
        string _SWVersionNo;
        string _SWCreatedBy;
        string _XMLCreatedBy;
        string _XMLCreationDate;
        string _IntermediaryCity;

        public string SWVersionNo
        {
            get { return _SWVersionNo; }
            set { _SWVersionNo = value; }
        }
        public string SWCreatedBy
        {
            get { return _SWCreatedBy; }
            set { _SWCreatedBy = value; }
        }
        public string XMLCreatedBy
        {
            get { return _XMLCreatedBy; }
            set { _XMLCreatedBy = value; }
        }
        public string XMLCreationDate
        {
            get { return _XMLCreationDate; }
            set { _XMLCreationDate = value; }
        }
        public string IntermediaryCity
        {
            get { return _IntermediaryCity; }
            set { _IntermediaryCity = value; }
        }

        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:CreationInfo>\n");
            // Every element is written even when its value is null, which gives an empty element,
            // because a null from Escape concatenates as nothing.
            sb.Append("\t<form61b:SWVersionNo>" + SecurityElement.Escape(SWVersionNo) + "</form61b:SWVersionNo>\n");
            sb.Append("\t<form61b:SWCreatedBy>" + SecurityElement.Escape(SWCreatedBy) + "</form61b:SWCreatedBy>\n");
            sb.Append("\t<form61b:XMLCreatedBy>" + SecurityElement.Escape(XMLCreatedBy) + "</form61b:XMLCreatedBy>\n");
            sb.Append("\t<form61b:XMLCreationDate>" + SecurityElement.Escape(XMLCreationDate) + "</form61b:XMLCreationDate>\n");
            sb.Append("\t<form61b:IntermediaryCity>" + SecurityElement.Escape(IntermediaryCity) + "</form61b:IntermediaryCity>\n");
            sb.Append("</form61b:CreationInfo>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Writes into ObjCreationInfo rather than into the instance it is called on, so the target
        /// must be passed explicitly; passing the same instance fills this one. Only row 0 is read
        /// and extra rows are ignored. An empty table makes Rows[0] throw, and a missing column
        /// makes the column indexer throw.
        /// </summary>
        public void Setvalue(DataTable DT_FD, CreationInfo ObjCreationInfo)
        {
            ObjCreationInfo.IntermediaryCity= DT_FD.Rows[0]["IntermediaryCity"].ToString();
            ObjCreationInfo.SWCreatedBy = DT_FD.Rows[0]["SWCreatedBy"].ToString();
            ObjCreationInfo.SWVersionNo= DT_FD.Rows[0]["SWVersionNo"].ToString();
            ObjCreationInfo.XMLCreatedBy= DT_FD.Rows[0]["XMLCreatedBy"].ToString();
            ObjCreationInfo.XMLCreationDate = DT_FD.Rows[0]["XMLCreationDate"].ToString();
           
        }

    }
}
