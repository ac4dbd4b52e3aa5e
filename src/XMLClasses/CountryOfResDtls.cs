/*
 * Holds one country-of-residence value and writes it as a single tab-indented form61b:CountryOfRes
 * element, or as an empty string when the value is null or empty. SetvalueID, SetvalueLE and
 * SetvalueCP each fill it from a data row, and each reads a differently named residence column.
 */
using System.Data;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    class CountryOfResDtls
    {
        string _CountryOfRes;

        public string CountryOfRes
        {
            get { return _CountryOfRes; }
            set { _CountryOfRes = value; }
        }
        public string GetXml()
        {
            if (CountryOfRes != "" && CountryOfRes != null)
                return "\t<form61b:CountryOfRes>" + SecurityElement.Escape(CountryOfRes) + "</form61b:CountryOfRes>\n";
            else
                return "";
        }

        public void SetvalueID(DataRow DT)
        {
            CountryOfRes = DT["IDCountryOfResidence"].ToString();
        }

        public void SetvalueLE(DataRow DT)
        {
            CountryOfRes = DT["LEDCountryOfResidence"].ToString();
        }

        public void SetvalueCP(DataRow DT)
        {
            CountryOfRes = DT["CPDCountryOfResidence"].ToString();
        }
    }
}
