/*
 * Holds the account fields of one Part B report as strings and renders them with GetXml as a
 * form61b:AccountDtls element. Values are written exactly as given, with no formatting or checks
 * beyond XML escaping, so callers set each field beforehand in the form the report expects; a
 * field left null comes out as an empty element.
 */
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// The account of one Part B report.
    /// </summary>
    class AccountDtls
    {
        string _AcctCategory;
        string _AcctType;
        string _currCode;
        string _AccountNumber;
        string _AcctNumType;
        string _AccountHolderName;
        string _AcctStatus;
        string _AcctTreatment;
        string _SelfCertification;
        string _DocumentStatus;
        string _ClosureDate;

        public string AcctCategory
        {
            get { return _AcctCategory; }
            set { _AcctCategory = value; }
        }
        public string AcctType
        {
            get { return _AcctType; }
            set { _AcctType = value; }
        }
        public string currCode
        {
            get { return _currCode; }
            set { _currCode = value; }
        }
        public string AccountNumber
        {
            get { return _AccountNumber; }
            set { _AccountNumber = value; }
        }
        public string AcctNumType
        {
            get { return _AcctNumType; }
            set { _AcctNumType = value; }
        }
        public string AccountHolderName
        {
            get { return _AccountHolderName; }
            set { _AccountHolderName = value; }
        }
        public string AcctStatus
        {
            get { return _AcctStatus; }
            set { _AcctStatus = value; }
        }
        public string AcctTreatment
        {
            get { return _AcctTreatment; }
            set { _AcctTreatment = value; }
        }
        public string SelfCertification
        {
            get { return _SelfCertification; }
            set { _SelfCertification = value; }
        }
        public string DocumentStatus
        {
            get { return _DocumentStatus; }
            set { _DocumentStatus = value; }
        }
        public string ClosureDate
        {
            get { return _ClosureDate; }
            set { _ClosureDate = value; }
        }

        /// <summary>
        /// Every element is always written except ClosureDate, which only a closed account has.
        /// </summary>
        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            // Each line is a tab, one element and a '\n'; the elements always come out in exactly
            // this order, whatever was set.
            sb.Append("<form61b:AccountDtls>\n");
            // SecurityElement.Escape replaces &, <, >, quotes and apostrophes with entities, so a
            // holder name "A & B" becomes "A &amp; B"; for null it returns null, which
            // concatenates as an empty element such as <form61b:AcctCatg></form61b:AcctCatg>. Note
            // that the property AcctCategory is written under the element name AcctCatg.
            sb.Append("\t<form61b:AcctCatg>" + SecurityElement.Escape(AcctCategory) + "</form61b:AcctCatg>\n");
            sb.Append("\t<form61b:AcctType>" + SecurityElement.Escape(AcctType) + "</form61b:AcctType>\n");
            sb.Append("\t<form61b:CurrCode>" + SecurityElement.Escape(currCode) + "</form61b:CurrCode>\n");
            sb.Append("\t<form61b:AccountNumber>" + SecurityElement.Escape(AccountNumber) + "</form61b:AccountNumber>\n");
            sb.Append("\t<form61b:AcctNumType>" + SecurityElement.Escape(AcctNumType) + "</form61b:AcctNumType>\n");
            sb.Append("\t<form61b:AccountHolderName>" + SecurityElement.Escape(AccountHolderName) + "</form61b:AccountHolderName>\n");
            sb.Append("\t<form61b:AcctStatus>" + SecurityElement.Escape(AcctStatus) + "</form61b:AcctStatus>\n");
            sb.Append("\t<form61b:AcctTreatment>" + SecurityElement.Escape(AcctTreatment) + "</form61b:AcctTreatment>\n");
            sb.Append("\t<form61b:SelfCertification>" + SecurityElement.Escape(SelfCertification) + "</form61b:SelfCertification>\n");
            sb.Append("\t<form61b:DocumentStatus>" + SecurityElement.Escape(DocumentStatus) + "</form61b:DocumentStatus>\n");
            // A null or empty ClosureDate leaves the element out entirely rather than writing an
            // empty one.
            if (ClosureDate != null && ClosureDate != "")
                sb.Append("\t<form61b:ClosureDate>" + SecurityElement.Escape(ClosureDate) + "</form61b:ClosureDate>\n");
            sb.Append("</form61b:AccountDtls>\n");
            // The string carries no declaration of the form61b prefix, so it is well-formed XML
            // only once placed inside an element that declares it.
            return sb.ToString();
        }
    }
}
