/*
 * Holds the balance and aggregate amounts of one Part B report as strings and renders them with
 * GetXml as a form61b:AccountSummDtls element. The amounts are written exactly as set, so any
 * number formatting has to happen before they are assigned.
 */
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// The balance and the aggregate amounts of one Part B report.
    /// </summary>
    class AccountSummDtls
    {
        string _AccountBalance;
        string _IntPaidOrCred;
        string _DivPaidOrCred;
        string _SaleOfProperty;
        string _OthIncPaidOrCred;
        string _AmtCredToAcc;
        string _AmtDebtToAcc;

        public string AccountBalance
        {
            get { return _AccountBalance; }
            set { _AccountBalance = value; }
        }
        public string IntPaidOrCred
        {
            get { return _IntPaidOrCred; }
            set { _IntPaidOrCred = value; }
        }
        public string DivPaidOrCred
        {
            get { return _DivPaidOrCred; }
            set { _DivPaidOrCred = value; }
        }
        public string SaleOfProperty
        {
            get { return _SaleOfProperty; }
            set { _SaleOfProperty = value; }
        }
        public string OthIncPaidOrCred
        {
            get { return _OthIncPaidOrCred; }
            set { _OthIncPaidOrCred = value; }
        }
        public string AmtCredToAcc
        {
            get { return _AmtCredToAcc; }
            set { _AmtCredToAcc = value; }
        }
        public string AmtDebtToAcc
        {
            get { return _AmtDebtToAcc; }
            set { _AmtDebtToAcc = value; }
        }

        /// <summary>
        /// AccountBalance is always written; each aggregate amount only when it has a value.
        /// </summary>
        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:AccountSummDtls>\n");
            // AccountBalance is escaped and written even when null or empty, giving an empty
            // element, so a zero balance must be set as text such as "0" for a value to appear.
            sb.Append("\t<form61b:AccountBalance>" + SecurityElement.Escape(AccountBalance) + "</form61b:AccountBalance>\n");
            // Each optional amount uses the same test: null or "" skips the element, while any
            // other text, including "0" or a single space, is written.
            if (IntPaidOrCred != null && IntPaidOrCred != "")
                sb.Append("\t<form61b:IntPaidOrCred>" + SecurityElement.Escape(IntPaidOrCred) + "</form61b:IntPaidOrCred>\n");
            if (DivPaidOrCred != null && DivPaidOrCred != "")
                sb.Append("\t<form61b:DivPaidOrCred>" + SecurityElement.Escape(DivPaidOrCred) + "</form61b:DivPaidOrCred>\n");
            if (SaleOfProperty != null && SaleOfProperty != "")
                sb.Append("\t<form61b:SaleOfProperty>" + SecurityElement.Escape(SaleOfProperty) + "</form61b:SaleOfProperty>\n");
            // The optional elements keep this fixed order whichever of them are present, so
            // skipping one never reorders the rest.
            if (OthIncPaidOrCred != null && OthIncPaidOrCred != "")
                sb.Append("\t<form61b:OthIncPaidOrCred>" + SecurityElement.Escape(OthIncPaidOrCred) + "</form61b:OthIncPaidOrCred>\n");
            if (AmtCredToAcc != null && AmtCredToAcc != "")
                sb.Append("\t<form61b:AmtCredToAcc>" + SecurityElement.Escape(AmtCredToAcc) + "</form61b:AmtCredToAcc>\n");
            if (AmtDebtToAcc != null && AmtDebtToAcc != "")
                sb.Append("\t<form61b:AmtDebtToAcc>" + SecurityElement.Escape(AmtDebtToAcc) + "</form61b:AmtDebtToAcc>\n");
            // With only AccountBalance set to "1500.00", the result is three lines: the opening
            // tag, the AccountBalance element and the closing tag.
            sb.Append("</form61b:AccountSummDtls>\n");
            return sb.ToString();
        }
    }
}
