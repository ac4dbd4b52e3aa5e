using System.Data;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    class TINDtls
    {
        string _TIN;
        string _TinIssueCountry;

        public string TIN
        {
            get { return _TIN; }
            set { _TIN = value; }
        }
        public string TinIssueCountry
        {
            get { return _TinIssueCountry; }
            set { _TinIssueCountry = value; }
        }

        /// <summary>
        /// Returns "" when TIN is null or empty. The TinIssueCountry attribute is written only
        /// when it has a value.
        /// </summary>
        public string GetXml()
        {
            if (TIN == null || TIN == "")
                return "";
            if (TinIssueCountry != null && TinIssueCountry != "")
                return "\t<form61b:TIN TinIssueCountry='" + SecurityElement.Escape(TinIssueCountry) + "'>" + SecurityElement.Escape(TIN) + "</form61b:TIN>\n";
            return "\t<form61b:TIN>" + SecurityElement.Escape(TIN) + "</form61b:TIN>\n";
        }

        /// <summary>
        /// SetvalueID, SetvalueLE and SetvalueCP differ only in the columns they read.
        /// </summary>
        public void SetvalueID(DataRow DT)
        {
            TIN = DT["IDTIN"].ToString();
            TinIssueCountry = DT["IDTINIssuingCountry"].ToString();
        }

        public void SetvalueLE(DataRow DT)
        {
            TIN = DT["LEDTIN"].ToString();
            TinIssueCountry = DT["LEDTINIssuingCountry"].ToString();
        }

        public void SetvalueCP(DataRow DT)
        {
            TIN = DT["CPDTIN"].ToString();
            TinIssueCountry = DT["CPDTINIssuingCountry"].ToString();
        }
    }
}
