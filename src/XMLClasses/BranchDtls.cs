/*
 * Holds one branch's identification, address and contact fields as strings and turns them into a
 * form61b:BranchDtls XML fragment. Callers set the properties and then call GetXml, which reads
 * them in a fixed order and escapes each value with SecurityElement.Escape before placing it
 * between tags. Identification and address elements are always written. Phone, mobile, fax and
 * email appear only when their deciding field holds text.
 */
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    class BranchDtls
    {
        string _BranchNumType;
        string _BranchRefNum;
        string _BranchName;
        string _Address;
        string _CityOrTown;
        string _State;
        string _PostalCode;
        string _CountryCode;
        /// <summary>
        /// GetXml does not read Phone; it builds the phone group from STDcode and PhoneNo instead.
        /// </summary>
        string _Phone;
        string _STDcode;
        string _PhoneNo;
        string _MobileNo;
        string _Email;
        string _Fax;
        string _Fax_StdCode;
        string _Fax_PhoneNo;

        /// <summary>
        /// GetXml never writes these two keys; they only carry identifiers alongside the XML
        /// values.
        /// </summary>
        string _BranchDtls_Id;
        string _PartBReportDetails_Id;

        public string BranchNumType
        {
            get { return _BranchNumType; }
            set { _BranchNumType = value; }
        }

        public string BranchRefNum
        {
            get { return _BranchRefNum; }
            set { _BranchRefNum = value; }
        }

        public string BranchName
        {
            get { return _BranchName; }
            set { _BranchName = value; }
        }

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        public string CityOrTown
        {
            get { return _CityOrTown; }
            set { _CityOrTown = value; }
        }
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }
        public string PostalCode
        {
            get { return _PostalCode; }
            set { _PostalCode = value; }
        }
        public string CountryCode
        {
            get { return _CountryCode; }
            set { _CountryCode = value; }
        }
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }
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
        public string MobileNo
        {
            get { return _MobileNo; }
            set { _MobileNo = value; }
        }
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        public string Fax
        {
            get { return _Fax; }
            set { _Fax = value; }
        }
        public string Fax_StdCode
        {
            get { return _Fax_StdCode; }
            set { _Fax_StdCode = value; }
        }
        public string Fax_PhoneNo
        {
            get { return _Fax_PhoneNo; }
            set { _Fax_PhoneNo = value; }
        }
        public string BranchDtls_Id
        {
            get { return _BranchDtls_Id; }
            set { _BranchDtls_Id = value; }
        }
        public string PartBReportDetails_Id
        {
            get { return _PartBReportDetails_Id; }
            set { _PartBReportDetails_Id = value; }
        }

        /// <summary>
        /// Builds the fragment one element per line, with one tab before each child and a newline
        /// after each. The result ends in a newline, so fragments can be joined directly.
        /// </summary>
        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<form61b:BranchDtls>\n");

            // A null property goes through Escape as null and concatenates as nothing, so a
            // required element with no value is still written, but empty. Escape turns <, >, &,
            // quotes and apostrophes into entities.
            sb.Append("\t<form61b:BranchNumType>" + SecurityElement.Escape(BranchNumType) + "</form61b:BranchNumType>\n");
            sb.Append("\t<form61b:BranchRefNum>" + SecurityElement.Escape(BranchRefNum) + "</form61b:BranchRefNum>\n");
            sb.Append("\t<form61b:BranchName>" + SecurityElement.Escape(BranchName) + "</form61b:BranchName>\n");

            sb.Append("\t<form61b:Address>" + SecurityElement.Escape(Address) + "</form61b:Address>\n");

            sb.Append("\t<form61b:CityOrTown>" + SecurityElement.Escape(CityOrTown) + "</form61b:CityOrTown>\n");
            // PostalCode is written before State, unlike the order of the properties, and the
            // output follows this sequence.
            sb.Append("\t<form61b:PostalCode>" + SecurityElement.Escape(PostalCode) + "</form61b:PostalCode>\n");
            sb.Append("\t<form61b:State>" + SecurityElement.Escape(State) + "</form61b:State>\n");
            sb.Append("\t<form61b:CountryCode>" + SecurityElement.Escape(CountryCode) + "</form61b:CountryCode>\n");

            // Only STDcode decides whether the Phone group appears. If STDcode is set and PhoneNo
            // is null, the group is written with an empty PhoneNo element; if STDcode is empty,
            // any PhoneNo value is dropped.
            if (STDcode != null && STDcode != "")
            {
                sb.Append("\t<form61b:Phone>\n");
                sb.Append("\t<form61b:STDcode>" + SecurityElement.Escape(STDcode) + "</form61b:STDcode>\n");
                sb.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(PhoneNo) + "</form61b:PhoneNo>\n");
                sb.Append("\t</form61b:Phone>\n");
            }

            if (MobileNo != null && MobileNo != "")
                sb.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(MobileNo) + "</form61b:MobileNo>\n");

            // Fax follows the same rule: Fax_StdCode alone gates the group, and Fax_PhoneNo is
            // written whatever it holds. The Fax property is not used here.
            if (Fax_StdCode != null && Fax_StdCode != "")
            {
                sb.Append("\t<form61b:Fax>\n");
                sb.Append("\t<form61b:STDcode>" + SecurityElement.Escape(Fax_StdCode) + "</form61b:STDcode>\n");
                sb.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(Fax_PhoneNo) + "</form61b:PhoneNo>\n");
                sb.Append("\t</form61b:Fax>\n");

            }

            if (Email != null && Email != "")
                sb.Append("\t<form61b:Email>" + SecurityElement.Escape(Email) + "</form61b:Email>\n");

            sb.Append("</form61b:BranchDtls>\n");

            return sb.ToString();
        }
    }
}
