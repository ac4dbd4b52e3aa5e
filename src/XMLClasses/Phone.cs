/*
 * Holds an STD code and a phone number, plus an identifier linking them to a principal officer
 * record, and renders the two numbers as a form61b:Phone element.
 */
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    public class Phone
    {
        private string strSTDcode;
        /// <summary>
        /// [Required] marks the property for DataAnnotations validation only. GetXml does not
        /// enforce it.
        /// </summary>
        [Required]
        public string STDcode
        {
            get { return strSTDcode; }
            set { strSTDcode = value; }
        }

        private string strPhoneNo;
        [Required]
        public string PhoneNo
        {
            get { return strPhoneNo; }
            set { strPhoneNo = value; }
        }

        private string strPricipalOffcrDtls_Id;

        public string PricipalOffcrDtls_Id
        {
            get { return strPricipalOffcrDtls_Id; }
            set { strPricipalOffcrDtls_Id = value; }
        }
        /// <summary>
        /// Both children are always written and escaped, with no empty check. The linking
        /// identifier is not part of the output.
        /// </summary>
        public string GetXml()
        {
            StringBuilder strXML = new StringBuilder();
            strXML.Append("<form61b:Phone>\n");
            strXML.Append("\t<form61b:STDcode>" + SecurityElement.Escape(STDcode) + "</form61b:STDcode>\n");
            strXML.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(PhoneNo) + "</form61b:PhoneNo>\n");
            strXML.Append("</form61b:Phone>\n");
            return strXML.ToString();
        }
    }
}
