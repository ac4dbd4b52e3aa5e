/*
 * Holds the principal officer's contact fields and writes them as a PricipalOffcrDtls element. The
 * caller creates the officer, Phone and Fax objects and fills all three in one Setvalue call from
 * row 0 of the Part A table. It then passes the same Phone and Fax into GetXml, so the three
 * objects must stay paired between the two calls. Every text value goes through
 * SecurityElement.Escape, which turns &, <, >, quotes and apostrophes into entities so the markup
 * stays well formed.
 */
using System.Data;
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// The principal officer of Part A, filled from row 0 of the Part A query. The phone and fax
    /// numbers are held by the Phone and Fax objects the caller passes in.
    /// </summary>
    public class PricipalOffcrDtls
    {
        /// <summary>
        /// All fields start null. GetXml on an unfilled object writes empty elements for the
        /// always-written ones, because Escape returns null for null and concatenating null adds
        /// nothing.
        /// </summary>
        private string _Name;
        private string _Designation;
        private string _Address;
        private string _CityOrTown;
        private string _PostalCode;
        private string _State;
        private string _CountryCode;
        private string _MobileNo;
        private string _Email;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Designation
        {
            get { return _Designation; }
            set { _Designation = value; }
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
        public string PostalCode
        {
            get { return _PostalCode; }
            set { _PostalCode = value; }
        }
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }
        public string CountryCode
        {
            get { return _CountryCode; }
            set { _CountryCode = value; }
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

        /// <summary>
        /// Name to CountryCode are always written. As in BranchDtls, Phone and Fax are written
        /// when their STD code has a value, MobileNo and Email when they have one.
        /// </summary>
        public string GetXml(Phone ObjPhone, Fax ObjFax)
        {
            // Elements come out in exactly this append order, so moving a line moves its element
            // in the output.
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:PricipalOffcrDtls>\n");
            sb.Append("\t<form61b:Name>" + SecurityElement.Escape(Name) + "</form61b:Name>\n");
            sb.Append("\t<form61b:Designation>" + SecurityElement.Escape(Designation) + "</form61b:Designation>\n");
            sb.Append("\t<form61b:Address>" + SecurityElement.Escape(Address) + "</form61b:Address>\n");
            sb.Append("\t<form61b:CityOrTown>" + SecurityElement.Escape(CityOrTown) + "</form61b:CityOrTown>\n");
            sb.Append("\t<form61b:PostalCode>" + SecurityElement.Escape(PostalCode) + "</form61b:PostalCode>\n");
            sb.Append("\t<form61b:State>" + SecurityElement.Escape(State) + "</form61b:State>\n");
            sb.Append("\t<form61b:CountryCode>" + SecurityElement.Escape(CountryCode) + "</form61b:CountryCode>\n");
            // The Phone block depends on STDcode alone, so a row with a phone number but no STD
            // code writes no Phone element. Phone's own markup is appended as it is returned,
            // between CountryCode and MobileNo.
            if (ObjPhone.STDcode != null && ObjPhone.STDcode != "")
                sb.Append(ObjPhone.GetXml());
            if (MobileNo != null && MobileNo != "")
                sb.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(MobileNo) + "</form61b:MobileNo>\n");
            // This is the same STD-code test, made on the Fax object's own STDcode, so a fax
            // number without a code is dropped. Fax's markup lands between MobileNo and Email.
            if (ObjFax.STDcode != null && ObjFax.STDcode != "")
                sb.Append(ObjFax.GetXml());
            if (Email != null && Email != "")
                sb.Append("\t<form61b:Email>" + SecurityElement.Escape(Email) + "</form61b:Email>\n");
            sb.Append("</form61b:PricipalOffcrDtls>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Fills the officer, Phone and Fax objects passed in from Rows[0]; DBNull becomes "".
        /// </summary>
        public void Setvalue(DataTable DT_PA, PricipalOffcrDtls ObjPricipalOffcrDtls, Phone ObjPhone, Fax ObjFax)
        {
            // Only the first row is read. An empty table throws IndexOutOfRangeException here
            // before anything is set, and an unknown column throws ArgumentException after the
            // earlier fields are already assigned. A NULL column becomes "", which GetXml treats
            // as absent for the optional fields but writes as an empty element for the required
            // ones.
            ObjPricipalOffcrDtls.Name = DT_PA.Rows[0]["PODName"].ToString();
            ObjPricipalOffcrDtls.Designation = DT_PA.Rows[0]["PODDesignation"].ToString();
            ObjPricipalOffcrDtls.Address = DT_PA.Rows[0]["PODAddress"].ToString();
            ObjPricipalOffcrDtls.CityOrTown = DT_PA.Rows[0]["PODCityTown"].ToString();
            ObjPricipalOffcrDtls.PostalCode = DT_PA.Rows[0]["PODPostalCode"].ToString();
            ObjPricipalOffcrDtls.State = DT_PA.Rows[0]["PODStateCode"].ToString();
            ObjPricipalOffcrDtls.CountryCode = DT_PA.Rows[0]["PODCountryCode"].ToString();
            ObjPricipalOffcrDtls.MobileNo = DT_PA.Rows[0]["PODMobile"].ToString();
            ObjPricipalOffcrDtls.Email = DT_PA.Rows[0]["PODEmail"].ToString();
            // These STD code columns decide whether GetXml writes Phone and Fax at all.
            ObjPhone.STDcode = DT_PA.Rows[0]["PODTelephone_StdCode"].ToString();
            ObjPhone.PhoneNo = DT_PA.Rows[0]["PODTelephone_PhoneNo"].ToString();
            ObjFax.STDcode = DT_PA.Rows[0]["PODFax_StdCode"].ToString();
            ObjFax.PhoneNo = DT_PA.Rows[0]["PODFax_PhoneNo"].ToString();
        }
    }
}
