/*
 * Holds one address as strings, filled from a DataRow through one of the prefixed Setvalue methods
 * and rendered by GetXML as a form61b:Address element. Because a DBNull column converts to an
 * empty string, a missing database value ends up as "", which GetXML handles the same way as null.
 */
using System.Data;
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// Every property is a plain string with no checks; callers may set them directly as well as
    /// through the Setvalue methods.
    /// </summary>
    class AddressDtls
    {
        string _AddressType;
        string _AddressFree;
        string _Street;
        string _BuildingIdentifier;
        string _SuiteIdentifier;
        string _FloorIdentifier;
        string _DistrictName;
        string _POB;
        string _City;
        string _PostCode;
        string _State;
        string _CountryCode;

        public string AddressType
        {
            get { return _AddressType; }
            set { _AddressType = value; }
        }
        public string AddressFree
        {
            get { return _AddressFree; }
            set { _AddressFree = value; }
        }
        public string Street
        {
            get { return _Street; }
            set { _Street = value; }
        }
        public string BuildingIdentifier
        {
            get { return _BuildingIdentifier; }
            set { _BuildingIdentifier = value; }
        }
        public string SuiteIdentifier
        {
            get { return _SuiteIdentifier; }
            set { _SuiteIdentifier = value; }
        }
        public string FloorIdentifier
        {
            get { return _FloorIdentifier; }
            set { _FloorIdentifier = value; }
        }
        public string DistrictName
        {
            get { return _DistrictName; }
            set { _DistrictName = value; }
        }
        public string POB
        {
            get { return _POB; }
            set { _POB = value; }
        }
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        public string PostCode
        {
            get { return _PostCode; }
            set { _PostCode = value; }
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

        /// <summary>
        /// Returns "" when every part is null or empty. Otherwise the AddressType attribute, City
        /// and CountryCode are always written, AddressFix when one of its parts has a value, and
        /// every other part only when it has a value.
        /// </summary>
        public string GetXML()
        {
            // string.Concat treats null as empty, so this is "" only when all twelve parts are
            // null or empty; a single non-empty part, even just CountryCode, makes the whole
            // element be written.
            if (string.Concat(AddressType, AddressFree, Street, BuildingIdentifier, SuiteIdentifier, FloorIdentifier,
                    DistrictName, POB, City, PostCode, State, CountryCode) == "")
                return "";
            StringBuilder sb = new StringBuilder();
            // The attribute is single-quoted; Escape turns an apostrophe into &apos;, so a value
            // such as O'Neil does not end the attribute early. A null AddressType gives
            // AddressType=''.
            sb.Append("\t<form61b:Address AddressType='" + SecurityElement.Escape(AddressType) + "'>\n");
            if (AddressFree != null && AddressFree != "")
                sb.Append("\t<form61b:AddressFree>" + SecurityElement.Escape(AddressFree) + "</form61b:AddressFree>\n");
            // For Street "12 Main St" with the other five parts empty, AddressFix is opened and
            // holds just the Street element.
            if (string.Concat(Street, BuildingIdentifier, SuiteIdentifier, FloorIdentifier, DistrictName, POB) != "")
            {
                sb.Append("\t<form61b:AddressFix>\n");
                if (Street != null && Street != "")
                    sb.Append("\t<form61b:Street>" + SecurityElement.Escape(Street) + "</form61b:Street>\n");
                if (BuildingIdentifier != null && BuildingIdentifier != "")
                    sb.Append("\t<form61b:BuildingIdentifier>" + SecurityElement.Escape(BuildingIdentifier) + "</form61b:BuildingIdentifier>\n");
                if (SuiteIdentifier != null && SuiteIdentifier != "")
                    sb.Append("\t<form61b:SuiteIdentifier>" + SecurityElement.Escape(SuiteIdentifier) + "</form61b:SuiteIdentifier>\n");
                if (FloorIdentifier != null && FloorIdentifier != "")
                    sb.Append("\t<form61b:FloorIdentifier>" + SecurityElement.Escape(FloorIdentifier) + "</form61b:FloorIdentifier>\n");
                if (DistrictName != null && DistrictName != "")
                    sb.Append("\t<form61b:DistrictName>" + SecurityElement.Escape(DistrictName) + "</form61b:DistrictName>\n");
                if (POB != null && POB != "")
                    sb.Append("\t<form61b:POB>" + SecurityElement.Escape(POB) + "</form61b:POB>\n");
                sb.Append("\t</form61b:AddressFix>\n");
            }
            sb.Append("\t<form61b:City>" + SecurityElement.Escape(City) + "</form61b:City>\n");
            if (PostCode != null && PostCode != "")
                sb.Append("\t<form61b:PostCode>" + SecurityElement.Escape(PostCode) + "</form61b:PostCode>\n");
            if (State != null && State != "")
                sb.Append("\t<form61b:State>" + SecurityElement.Escape(State) + "</form61b:State>\n");
            // A row with only City filled still reaches here and yields an empty CountryCode
            // element.
            sb.Append("\t<form61b:CountryCode>" + SecurityElement.Escape(CountryCode) + "</form61b:CountryCode>\n");
            // Unlike AccountDtls, every line here begins with a tab, including the opening and
            // closing Address tags.
            sb.Append("\t</form61b:Address>\n");
            return sb.ToString();
        }

        /// <summary>
        /// SetvalueID, SetvalueLE and SetvalueCP read the same columns under the ID, LED and CPD
        /// prefixes.
        /// </summary>
        public void SetvalueID(DataRow DT)
        {
            Setvalue(DT, "ID");
        }

        public void SetvalueLE(DataRow DT)
        {
            Setvalue(DT, "LED");
        }

        public void SetvalueCP(DataRow DT)
        {
            Setvalue(DT, "CPD");
        }

        /// <summary>
        /// Each column is looked up by prefix plus field name, so prefix LED and field City read
        /// column LEDCity; a missing column makes the DataRow indexer throw ArgumentException,
        /// leaving the fields assigned before it already changed.
        /// </summary>
        private void Setvalue(DataRow DT, string Prefix)
        {
            // ToString turns DBNull into "", so a NULL column becomes an empty string and is then
            // left out or written empty by GetXML like any other empty value.
            AddressType = DT[Prefix + "AddressType"].ToString();
            AddressFree = DT[Prefix + "AddressFree"].ToString();
            Street = DT[Prefix + "Street"].ToString();
            BuildingIdentifier = DT[Prefix + "BuildingIdentifier"].ToString();
            SuiteIdentifier = DT[Prefix + "SuiteIdentifier"].ToString();
            FloorIdentifier = DT[Prefix + "FloorIdentifier"].ToString();
            DistrictName = DT[Prefix + "DistrictName"].ToString();
            POB = DT[Prefix + "POB"].ToString();
            City = DT[Prefix + "City"].ToString();
            PostCode = DT[Prefix + "PostCode"].ToString();
            State = DT[Prefix + "State"].ToString();
            CountryCode = DT[Prefix + "CountryCode"].ToString();
        }
    }
}
