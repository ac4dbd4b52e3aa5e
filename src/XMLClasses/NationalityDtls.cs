/*
 * Holds one nationality string and renders it as a single form61b:Nationality element, or as an
 * empty string when the value is null or empty. SetvalueID and SetvalueCP load it from the
 * IDNationality or CPDNationality column.
 */
using System.Data;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    class NationalityDtls
    {
        private string strNationality = null;

        public string Nationality
        {
            get { return strNationality; }
            set { strNationality = value; }
        }

        public string GetXml()
        {
            if (Nationality != null && Nationality != string.Empty)
                return "\t<form61b:Nationality>" + SecurityElement.Escape(Nationality) + "</form61b:Nationality>\n";
            else
                return string.Empty;
        }


        public void SetvalueID(DataRow DT)
        {
            Nationality = DT["IDNationality"].ToString();
        }

        public void SetvalueCP(DataRow DT)
        {
            Nationality = DT["CPDNationality"].ToString();
        }
    }
}
