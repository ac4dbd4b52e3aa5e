/*
 * Holds a fax number as a standard code and a phone number and writes them as a form61b:Fax
 * fragment. Both child elements are always emitted with escaped values, and each is empty when its
 * value is null. The PricipalOffcrDtls_Id value is kept on the object but never written to the
 * XML.
 */
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    public class Fax
    {
        string _STDcode;
        string _PhoneNo;

        string _PricipalOffcrDtls_Id;
        public string STDcode
        {
            get { return _STDcode; }
            set { _STDcode = value; }
        }
        public string PhoneNo
        {
            get { return _PhoneNo; }
            set { _PhoneNo = value; }
        }
        public string PricipalOffcrDtls_Id
        {
            get { return _PricipalOffcrDtls_Id; }
            set { _PricipalOffcrDtls_Id = value; }
        }

        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:Fax>\n");
            sb.Append("\t<form61b:STDcode>" + SecurityElement.Escape(STDcode) + "</form61b:STDcode>\n");
            sb.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(PhoneNo) + "</form61b:PhoneNo>\n");
            sb.Append("</form61b:Fax>\n");

            return sb.ToString();

        }
    }
}
