/*
 * Collects one individual's identity, birth, residence and contact details from database rows and
 * renders them as a form61b:IndividualDtls XML fragment. Setvalue copies scalar columns from one
 * main row, and from each row of a second array it builds one name, nationality,
 * country-of-residence, TIN and address child. GetXml then walks those values in a fixed element
 * order. It writes most scalars only when non-empty and hands the repeated children to their own
 * GetXml or GetXML methods. Setvalue should run before GetXml, because every property starts null
 * and null lists are simply skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// Mutable holder whose properties are plain get/set wrappers. Setvalue fills them and GetXml
    /// reads them, with no validation between the two.
    /// </summary>
    class IndividualDtls
    {
        /// <summary>
        /// Each repeated-child list (Names, Nationalities, CountryOfRess, TINs, Addresses) stays
        /// null until Setvalue receives at least one multi-row entry, and GetXml writes nothing for
        /// a null list.
        /// </summary>
        private List<NameDtls> _Names;
        public List<NameDtls> Names
        {
            get { return _Names; }
            set { _Names = value; }
        }

        private string _CustomerID;

        public string CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }

        private string _FathersName;

        public string FathersName
        {
            get { return _FathersName; }
            set { _FathersName = value; }
        }

        private string _SpouseName;

        public string SpouseName
        {
            get { return _SpouseName; }
            set { _SpouseName = value; }
        }

        private string _Gender;

        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        private string _PAN;

        public string PAN
        {
            get { return _PAN; }
            set { _PAN = value; }
        }

        private string _Aadhaar;

        public string Aadhaar
        {
            get { return _Aadhaar; }
            set { _Aadhaar = value; }
        }

        private string _IdentificationType;

        public string IdentificationType
        {
            get { return _IdentificationType; }
            set { _IdentificationType = value; }
        }

        private string _IdentificationNum;

        public string IdentificationNum
        {
            get { return _IdentificationNum; }
            set { _IdentificationNum = value; }
        }

        private string _OccupationType;

        public string OccupationType
        {
            get { return _OccupationType; }
            set { _OccupationType = value; }
        }

        private string _Occupation;

        public string Occupation
        {
            get { return _Occupation; }
            set { _Occupation = value; }
        }

        private string _DOB;

        public string DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }

        private List<NationalityDtls> _Nationalities;
        public List<NationalityDtls> Nationalities
        {
            get { return _Nationalities; }
            set { _Nationalities = value; }
        }

        private List<CountryOfResDtls> _CountryOfRess;
        public List<CountryOfResDtls> CountryOfRess
        {
            get { return _CountryOfRess; }
            set { _CountryOfRess = value; }
        }

        private List<TINDtls> _TINs;
        public List<TINDtls> TINs
        {
            get { return _TINs; }
            set { _TINs = value; }
        }

        private List<AddressDtls> _Addresses;
        public List<AddressDtls> Addresses
        {
            get { return _Addresses; }
            set { _Addresses = value; }
        }

        private string _BirthInfo;
        public string BirthInfo
        {
            get { return _BirthInfo; }
            set { _BirthInfo = value; }
        }

        private string _PlaceOfBirth;

        public string PlaceOfBirth
        {
            get { return _PlaceOfBirth; }
            set { _PlaceOfBirth = value; }
        }

        private string _SubEntityOfBirth;

        public string SubEntityOfBirth
        {
            get { return _SubEntityOfBirth; }
            set { _SubEntityOfBirth = value; }
        }

        private string _CountryInfo;
        public string CountryInfo
        {
            get { return _CountryInfo; }
            set { _CountryInfo = value; }
        }

        private string _CountryOfBirth;

        public string CountryOfBirth
        {
            get { return _CountryOfBirth; }
            set { _CountryOfBirth = value; }
        }

        private string _FormerCountryName;

        public string FormerCountryName
        {
            get { return _FormerCountryName; }
            set { _FormerCountryName = value; }
        }

        private string _PrimaryContactNo;

        public string PrimaryContactNo
        {
            get { return _PrimaryContactNo; }
            set { _PrimaryContactNo = value; }
        }

        private string _Pri_MobileNo;

        public string Pri_MobileNo
        {
            get { return _Pri_MobileNo; }
            set { _Pri_MobileNo = value; }
        }

        private string _Oth_MobileNo;

        public string Oth_MobileNo
        {
            get { return _Oth_MobileNo; }
            set { _Oth_MobileNo = value; }
        }

        private string _OtherContactNo;

        public string OtherContactNo
        {
            get { return _OtherContactNo; }
            set { _OtherContactNo = value; }
        }

        private string _Remarks;

        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        private string _Pri_StdCode;

        public string Pri_StdCode
        {
            get { return _Pri_StdCode; }
            set { _Pri_StdCode = value; }
        }

        private string _Pri_PhoneNo;

        public string Pri_PhoneNo
        {
            get { return _Pri_PhoneNo; }
            set { _Pri_PhoneNo = value; }
        }

        private string _Oth_StdCode;

        public string Oth_StdCode
        {
            get { return _Oth_StdCode; }
            set { _Oth_StdCode = value; }
        }

        private string _Oth_PhoneNo;

        public string Oth_PhoneNo
        {
            get { return _Oth_PhoneNo; }
            set { _Oth_PhoneNo = value; }
        }



        /// <summary>
        /// Builds the fragment in this order: names, identity scalars, nationalities, residence
        /// countries, the birth block, TINs, addresses, contacts, then remarks. The sequence of
        /// Append calls fixes the element order, so moving one changes the output. Text values go
        /// through SecurityElement.Escape, turning &amp;, &lt;, &gt;, quotes and apostrophes into
        /// entities.
        /// </summary>
        public string GetXml()
        {
            StringBuilder strbuild = new StringBuilder();
            strbuild.Append("<form61b:IndividualDtls>\n");
            if (Names != null)
            {
                foreach (NameDtls item in Names)
                {
                    strbuild.Append(item.GetXml());
                }
            }
            // Optional scalars share one rule: a null or empty value leaves the element out
            // entirely. Setvalue turns a DBNull column into an empty string, so a NULL in the
            // database also leaves the element out.
            if (CustomerID != null && CustomerID != string.Empty) strbuild.Append("\t<form61b:CustomerID>" + SecurityElement.Escape(CustomerID) + "</form61b:CustomerID>\n");
            if (FathersName != null && FathersName != string.Empty) strbuild.Append("\t<form61b:FathersName>" + SecurityElement.Escape(FathersName) + "</form61b:FathersName>\n");
            if (SpouseName != null && SpouseName != string.Empty) strbuild.Append("\t<form61b:SpouseName>" + SecurityElement.Escape(SpouseName) + "</form61b:SpouseName>\n");
            // Gender has no emptiness check and is always written. An empty value gives
            // <form61b:Gender></form61b:Gender>.
            strbuild.Append("\t<form61b:Gender>" + SecurityElement.Escape(Gender) + "</form61b:Gender>\n");
            if (PAN != null && PAN != string.Empty) strbuild.Append("\t<form61b:PAN>" + SecurityElement.Escape(PAN) + "</form61b:PAN>\n");
            if (Aadhaar != null && Aadhaar != string.Empty) strbuild.Append("\t<form61b:AadhaarNum>" + SecurityElement.Escape(Aadhaar) + "</form61b:AadhaarNum>\n");
            // Like Gender, IdentificationType is written unconditionally, even when empty.
            strbuild.Append("\t<form61b:IdentificationType>" + SecurityElement.Escape(IdentificationType) + "</form61b:IdentificationType>\n");
            if (IdentificationNum != null && IdentificationNum != string.Empty) strbuild.Append("\t<form61b:IdentificationNum>" + SecurityElement.Escape(IdentificationNum) + "</form61b:IdentificationNum>\n");
            // OccupationType is also written unconditionally.
            strbuild.Append("\t<form61b:OccupationType>" + SecurityElement.Escape(OccupationType) + "</form61b:OccupationType>\n");
            if (Occupation != null && Occupation != string.Empty) strbuild.Append("\t<form61b:Occupation>" + SecurityElement.Escape(Occupation) + "</form61b:Occupation>\n");
            if (DOB != null && DOB != string.Empty) strbuild.Append("\t<form61b:DOB>" + SecurityElement.Escape(DOB) + "</form61b:DOB>\n");
            if (Nationalities != null)
            {
                foreach (NationalityDtls item in Nationalities)
                {
                    strbuild.Append(item.GetXml());
                }
            }
            if (CountryOfRess != null)
            {
                foreach (CountryOfResDtls item in CountryOfRess)
                {
                    strbuild.Append(item.GetXml());
                }
            }
            // The BirthInfo wrapper is always written, so when every birth field is empty the
            // output still holds an empty BirthInfo element.
            strbuild.Append("\t<form61b:BirthInfo>\n");
            if (PlaceOfBirth != null && PlaceOfBirth != string.Empty) strbuild.Append("\t<form61b:PlaceOfBirth>" + SecurityElement.Escape(PlaceOfBirth) + "</form61b:PlaceOfBirth>\n");
            if (SubEntityOfBirth != null && SubEntityOfBirth != string.Empty) strbuild.Append("\t<form61b:SubEntityOfBirth>" + SecurityElement.Escape(SubEntityOfBirth) + "</form61b:SubEntityOfBirth>\n");
            // CountryInfo is opened only if at least one of its two children will be written, so
            // an empty CountryInfo never appears. For example, an empty CountryOfBirth with
            // FormerCountryName X gives a CountryInfo holding only FormerCountryName.
            if ((CountryOfBirth != null && CountryOfBirth != string.Empty) || (FormerCountryName != string.Empty && FormerCountryName != null))
            {
                strbuild.Append("\t<form61b:CountryInfo>\n");
                if (CountryOfBirth != null && CountryOfBirth != string.Empty) strbuild.Append("\t<form61b:CountryOfBirth>" + SecurityElement.Escape(CountryOfBirth) + "</form61b:CountryOfBirth>\n");
                if (FormerCountryName != null && FormerCountryName != string.Empty) strbuild.Append("\t<form61b:FormerCountryName>" + SecurityElement.Escape(FormerCountryName) + "</form61b:FormerCountryName>\n");
                strbuild.Append("\t</form61b:CountryInfo>\n");
            }
            strbuild.Append("\t</form61b:BirthInfo>\n");
            if (TINs != null)
            {
                foreach (TINDtls item in TINs)
                {
                    strbuild.Append(item.GetXml());
                }
            }

            if (Addresses != null)
            {
                foreach (AddressDtls item in Addresses)
                {
                    // Addresses are serialised through AddressDtls.GetXML; note the capitalisation
                    // differs from the other children's GetXml.
                    strbuild.Append(item.GetXML());
                }
            }

            // The primary contact takes one of two shapes. A non-empty STD code selects the
            // landline shape; otherwise a non-empty mobile number selects the mobile shape;
            // otherwise nothing is written. When both the STD code and the mobile are set, the
            // mobile is dropped. In the landline shape Pri_PhoneNo is written even if empty, and
            // the outer PhoneNo element wraps STDcode plus an inner element also named PhoneNo.
            if (Pri_StdCode != null && Pri_StdCode != string.Empty)
            {
                strbuild.Append("\t<form61b:PrimaryContactNo>\n");
                strbuild.Append("\t<form61b:PhoneNo>\n");
                strbuild.Append("\t<form61b:STDcode>" + SecurityElement.Escape(Pri_StdCode) + "</form61b:STDcode>\n");
                strbuild.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(Pri_PhoneNo) + "</form61b:PhoneNo>\n");
                strbuild.Append("\t</form61b:PhoneNo>\n");
                strbuild.Append("\t</form61b:PrimaryContactNo>\n");
            }
            else if (Pri_MobileNo != null && Pri_MobileNo != string.Empty)
            {
                strbuild.Append("\t<form61b:PrimaryContactNo>\n");
                strbuild.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(Pri_MobileNo) + "</form61b:MobileNo>\n");
                strbuild.Append("\t</form61b:PrimaryContactNo>\n");
            }
            // The other contact follows the same precedence using the Oth_ fields: STD code first,
            // then mobile, then nothing.
            if (Oth_StdCode != null && Oth_StdCode != string.Empty)
            {
                strbuild.Append("\t<form61b:OtherContactNo>\n");
                strbuild.Append("\t<form61b:PhoneNo>\n");
                strbuild.Append("\t<form61b:STDcode>" + SecurityElement.Escape(Oth_StdCode) + "</form61b:STDcode>\n");
                strbuild.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(Oth_PhoneNo) + "</form61b:PhoneNo>\n");
                strbuild.Append("\t</form61b:PhoneNo>\n");
                strbuild.Append("\t</form61b:OtherContactNo>\n");
            }
            else if (Oth_MobileNo != null && Oth_MobileNo != string.Empty)
            {
                strbuild.Append("\t<form61b:OtherContactNo>\n");
                strbuild.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(Oth_MobileNo) + "</form61b:MobileNo>\n");
                strbuild.Append("\t</form61b:OtherContactNo>\n");
            }
            // Remarks is the last optional child. The closing tag follows unconditionally, so the
            // result is always a complete element even when every property is null.
            if (Remarks != null && Remarks != string.Empty) strbuild.Append("\t<form61b:Remarks>" + SecurityElement.Escape(Remarks) + "</form61b:Remarks>\n");
            strbuild.Append("</form61b:IndividualDtls>\n");
            return strbuild.ToString();
        }

        /// <summary>
        /// DT supplies the single-valued columns. Each row of Dt_PB_ID_MltRow yields one child of
        /// every repeated kind, filled by that child's SetvalueID. A missing column makes the
        /// DataRow indexer throw.
        /// </summary>
        public void Setvalue(DataRow DT, DataRow[] Dt_PB_ID_MltRow)
        {
            CustomerID = DT["IDCustomerID"].ToString();
            FathersName = DT["IDFatherName"].ToString();
            SpouseName = DT["IDSpouseName"].ToString();
            Gender = DT["IDGender"].ToString();
            PAN = DT["IDPAN"].ToString();
            Aadhaar = DT["IDAadhaarNumber"].ToString(); 
            IdentificationType = DT["IDIdentificationType"].ToString();
            IdentificationNum = DT["IDIdentificationNumber"].ToString();
            OccupationType = DT["IDOccupationType"].ToString();
            Occupation = DT["IDOccupation"].ToString();
            DOB = DT["IDBirthDate"].ToString();
            BirthInfo = DT["IDBirthDate"].ToString();
            PlaceOfBirth = DT["IDPlaceOfBirth"].ToString();
            SubEntityOfBirth = DT["IDCitySubEntityOfBirth"].ToString();
            CountryOfBirth = DT["IDCountryOfBirth"].ToString();
            FormerCountryName = DT["IDFormerCountryName"].ToString();
            PrimaryContactNo = DT["Pri_PhoneNo"].ToString();
            Pri_MobileNo = DT["Pri_Mobile"].ToString();
            Oth_MobileNo = DT["Oth_Mobile"].ToString();
            OtherContactNo = DT["Oth_PhoneNo"].ToString();
            Remarks = DT["IDRemarks"].ToString();
            // The STD code and phone number are kept in separate properties because GetXml picks
            // the contact shape from the STD code alone.
            Pri_StdCode = DT["Pri_StdCode"].ToString();
            Pri_PhoneNo = DT["Pri_PhoneNo"].ToString();
            Oth_StdCode = DT["Oth_StdCode"].ToString();
            Oth_PhoneNo = DT["Oth_PhoneNo"].ToString();

            List<NameDtls> objNameDtlsList = new List<NameDtls>();
            List<NationalityDtls> objNationalityDtlsList = new List<NationalityDtls>();
            List<CountryOfResDtls> objCountryOfResDtlsList = new List<CountryOfResDtls>();
            List<TINDtls> objTINDtlsList = new List<TINDtls>();
            List<AddressDtls> objAddressDtlsList = new List<AddressDtls>();
            // The five child lists advance in lockstep. With two rows in the array, each list ends
            // with two entries, and the first entry is built from the first row. A null array
            // throws when the loop starts.
            foreach (DataRow item in Dt_PB_ID_MltRow)
            {
                NameDtls objNameDtls = new NameDtls();
                objNameDtls.SetvalueID(item);
                objNameDtlsList.Add(objNameDtls);
                NationalityDtls objNationalityDtls = new NationalityDtls();
                objNationalityDtls.SetvalueID(item);
                objNationalityDtlsList.Add(objNationalityDtls);
                CountryOfResDtls objCountryOfResDtls = new CountryOfResDtls();
                objCountryOfResDtls.SetvalueID(item);
                objCountryOfResDtlsList.Add(objCountryOfResDtls);
                TINDtls objTINDtls = new TINDtls();
                objTINDtls.SetvalueID(item);
                objTINDtlsList.Add(objTINDtls);
                AddressDtls objAddressDtls = new AddressDtls();
                objAddressDtls.SetvalueID(item);
                objAddressDtlsList.Add(objAddressDtls);
            }
            // Lists are assigned only when the array had rows. For an empty array the properties
            // keep their earlier values (null on a fresh object), so GetXml omits every repeated
            // child instead of writing an empty list.
            if (objNameDtlsList.Count > 0) Names = objNameDtlsList;
            if (objNationalityDtlsList.Count > 0) Nationalities=objNationalityDtlsList;
            if (objCountryOfResDtlsList.Count > 0) CountryOfRess=objCountryOfResDtlsList;
            if (objTINDtlsList.Count > 0) TINs=objTINDtlsList;
            if (objAddressDtlsList.Count > 0) Addresses=objAddressDtlsList;
        }

    }

}
