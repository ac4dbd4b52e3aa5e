/*
 * Gathers one controlling person's details from a data row plus a set of related rows, and
 * serialises them as a form61b:ControlPersonDtls XML fragment. Setvalue copies scalar columns into
 * string properties and builds one name, nationality, country-of-residence, TIN and address object
 * per related row. GetXml then walks the scalars and these child lists in a fixed order, escaping
 * each scalar and appending each child's own fragment. GetXml only reads state, so Setvalue must
 * run first or the properties must be set by hand. Most scalar elements are skipped when null or
 * empty, and each contact number is written as either a landline or a mobile.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    class ControlPersonDtls
    {
        /// <summary>
        /// The child lists stay null until Setvalue finds at least one related row or a caller
        /// assigns them; GetXml checks each one for null before iterating.
        /// </summary>
        List<NameDtls> _Names;
        string _CtrlPersonType;
        string _CtrlPersonTypeDtl;
        List<NationalityDtls> _Nationalities;
        List<CountryOfResDtls> _CountryOfRess;
        List<TINDtls> _TINs;
        List<AddressDtls> _Addresses;
        string _CustomerID;
        string _FathersName;
        string _SpouseName;
        string _Gender;
        string _PAN;
        string _AadhaarNum;
        string _IdentificationType;
        string _IdentificationNum;
        string _OccupationType;
        string _Occupation;
        string _DOB;
        /// <summary>
        /// Neither GetXml nor Setvalue reads Nationality, CountryOfRes, BirthInfo or CountryInfo.
        /// The output takes nationality and residence from the lists, and it builds the BirthInfo
        /// and CountryInfo elements from the birth fields that follow.
        /// </summary>
        string _Nationality;
        string _CountryOfRes;
        string _BirthInfo;
        string _PlaceOfBirth;
        string _SubEntityOfBirth;
        string _CountryInfo;
        string _CountryOfBirth;
        string _FormerCountryName;
        /// <summary>
        /// Setvalue fills PrimaryContactNo from the same column as CPD_Pri_PhoneNo, but GetXml does
        /// not read it.
        /// </summary>
        string _PrimaryContactNo;
        string _Pri_MobileNo;
        string _Oth_MobileNo;
        string _Remarks;
        /// <summary>
        /// The StdCode/PhoneNo pairs feed the landline form of the contact elements, and the
        /// StdCode of each pair is what selects that form.
        /// </summary>
        string _CPD_Pri_StdCode;
        string _CPD_Pri_PhoneNo;
        string _CPD_Oth_StdCode;
        string _CPD_Oth_PhoneNo;

        public List<NameDtls> Names
        {
            get { return _Names; }
            set { _Names = value; }
        }
        public string CtrlPersonType
        {
            get { return _CtrlPersonType; }
            set { _CtrlPersonType = value; }
        }
        public string CtrlPersonTypeDtl
        {
            get { return _CtrlPersonTypeDtl; }
            set { _CtrlPersonTypeDtl = value; }
        }
        public List<NationalityDtls> Nationalities
        {
            get { return _Nationalities; }
            set { _Nationalities = value; }
        }
        public List<CountryOfResDtls> CountryOfRess
        {
            get { return _CountryOfRess; }
            set { _CountryOfRess = value; }
        }
        public List<TINDtls> TINs
        {
            get { return _TINs; }
            set { _TINs = value; }
        }

        public List<AddressDtls> Addresses
        {
            get { return _Addresses; }
            set { _Addresses = value; }
        }

        public string CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }
        public string FathersName
        {
            get { return _FathersName; }
            set { _FathersName = value; }
        }
        public string SpouseName
        {
            get { return _SpouseName; }
            set { _SpouseName = value; }
        }
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }
        public string PAN
        {
            get { return _PAN; }
            set { _PAN = value; }
        }
        public string AadhaarNum
        {
            get { return _AadhaarNum; }
            set { _AadhaarNum = value; }
        }
        public string IdentificationType
        {
            get { return _IdentificationType; }
            set { _IdentificationType = value; }
        }
        public string IdentificationNum
        {
            get { return _IdentificationNum; }
            set { _IdentificationNum = value; }
        }
        public string OccupationType
        {
            get { return _OccupationType; }
            set { _OccupationType = value; }
        }
        public string Occupation
        {
            get { return _Occupation; }
            set { _Occupation = value; }
        }
        public string DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }
        public string Nationality
        {
            get { return _Nationality; }
            set { _Nationality = value; }
        }
        public string CountryOfRes
        {
            get { return _CountryOfRes; }
            set { _CountryOfRes = value; }
        }
        public string BirthInfo
        {
            get { return _BirthInfo; }
            set { _BirthInfo = value; }
        }
        public string PlaceOfBirth
        {
            get { return _PlaceOfBirth; }
            set { _PlaceOfBirth = value; }
        }
        public string SubEntityOfBirth
        {
            get { return _SubEntityOfBirth; }
            set { _SubEntityOfBirth = value; }
        }
        public string CountryInfo
        {
            get { return _CountryInfo; }
            set { _CountryInfo = value; }
        }
        public string CountryOfBirth
        {
            get { return _CountryOfBirth; }
            set { _CountryOfBirth = value; }
        }
        public string FormerCountryName
        {
            get { return _FormerCountryName; }
            set { _FormerCountryName = value; }
        }
        public string PrimaryContactNo
        {
            get { return _PrimaryContactNo; }
            set { _PrimaryContactNo = value; }
        }
        public string Pri_MobileNo
        {
            get { return _Pri_MobileNo; }
            set { _Pri_MobileNo = value; }
        }
        public string Oth_MobileNo
        {
            get { return _Oth_MobileNo; }
            set { _Oth_MobileNo = value; }
        }
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }
        public string CPD_Pri_StdCode
        {
            get { return _CPD_Pri_StdCode; }
            set { _CPD_Pri_StdCode = value; }
        }
        public string CPD_Pri_PhoneNo
        {
            get { return _CPD_Pri_PhoneNo; }
            set { _CPD_Pri_PhoneNo = value; }
        }
        public string CPD_Oth_StdCode
        {
            get { return _CPD_Oth_StdCode; }
            set { _CPD_Oth_StdCode = value; }
        }
        public string CPD_Oth_PhoneNo
        {
            get { return _CPD_Oth_PhoneNo; }
            set { _CPD_Oth_PhoneNo = value; }
        }

        /// <summary>
        /// GetXml only reads state and builds a fresh string on each call, so it can be called
        /// repeatedly with the same result.
        /// </summary>
        public string GetXml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form61b:ControlPersonDtls>\n");

            // This element is always written, even when empty. CtrlPersonType, Gender,
            // IdentificationType and OccupationType are the scalars emitted without a test.
            sb.Append("\t<form61b:CtrlPersonType>" + SecurityElement.Escape(CtrlPersonType) + "</form61b:CtrlPersonType>\n");

            // Opens a wrapper that encloses everything except CtrlPersonType. The matching close
            // is written just before the outer end tag, so every element appended in between stays
            // inside it.
            sb.Append("\t<form61b:CtrlPersonTypeDtl>\n");

            // Names are appended in list order. Each child formats and escapes its own fragment,
            // so this method adds nothing around them.
            if (Names != null)
            {
                foreach (NameDtls nm in Names)
                {
                    sb.Append(nm.GetXml());
                }
            }

            // Each optional scalar uses the same test: a null or empty string skips the element
            // entirely. After Setvalue these values are never null, because each column goes
            // through ToString and DBNull converts to an empty string.
            if (CustomerID != null && CustomerID != "")
                sb.Append("\t<form61b:CustomerID>" + SecurityElement.Escape(CustomerID) + "</form61b:CustomerID>\n");

            if (FathersName != null && FathersName != "")
                sb.Append("\t<form61b:FathersName>" + SecurityElement.Escape(FathersName) + "</form61b:FathersName>\n");

            if (SpouseName != null && SpouseName != "")
                sb.Append("\t<form61b:SpouseName>" + SecurityElement.Escape(SpouseName) + "</form61b:SpouseName>\n");

            sb.Append("\t<form61b:Gender>" + SecurityElement.Escape(Gender) + "</form61b:Gender>\n");


            if (PAN != null && PAN != "")
                sb.Append("\t<form61b:PAN>" + SecurityElement.Escape(PAN) + "</form61b:PAN>\n");

            if (AadhaarNum != null && AadhaarNum != "")
                sb.Append("\t<form61b:AadhaarNum>" + SecurityElement.Escape(AadhaarNum) + "</form61b:AadhaarNum>\n");

            sb.Append("\t<form61b:IdentificationType>" + SecurityElement.Escape(IdentificationType) + "</form61b:IdentificationType>\n");

            if (IdentificationNum != null && IdentificationNum != "")
                sb.Append("\t<form61b:IdentificationNum>" + SecurityElement.Escape(IdentificationNum) + "</form61b:IdentificationNum>\n");

            sb.Append("\t<form61b:OccupationType>" + SecurityElement.Escape(OccupationType) + "</form61b:OccupationType>\n");

            if (Occupation != null && Occupation != "")
                sb.Append("\t<form61b:Occupation>" + SecurityElement.Escape(Occupation) + "</form61b:Occupation>\n");

            if (DOB != null && DOB != "")
                sb.Append("\t<form61b:DOB>" + SecurityElement.Escape(DOB) + "</form61b:DOB>\n");


            // Nationalities are written before countries of residence. A CountryOfResDtls with an
            // empty value returns an empty string, so blank related rows add nothing to the
            // residence part.
            if (Nationalities != null)
            {
                foreach (NationalityDtls nn in Nationalities)
                {
                    sb.Append(nn.GetXml());
                }
            }
            if (CountryOfRess != null)
            {
                foreach (CountryOfResDtls cr in CountryOfRess)
                {
                    sb.Append(cr.GetXml());
                }
            }


            // BirthInfo is written even when every birth field is empty, which gives an empty
            // BirthInfo element.
            sb.Append("\t<form61b:BirthInfo>\n");

            if (PlaceOfBirth != null && PlaceOfBirth != "")
                sb.Append("\t<form61b:PlaceOfBirth>" + SecurityElement.Escape(PlaceOfBirth) + "</form61b:PlaceOfBirth>\n");

            if (SubEntityOfBirth != null && SubEntityOfBirth != "")
                sb.Append("\t<form61b:SubEntityOfBirth>" + SecurityElement.Escape(SubEntityOfBirth) + "</form61b:SubEntityOfBirth>\n");

            // CountryInfo opens only if at least one of its two children will be written, so it is
            // never emitted empty. For example, an empty CountryOfBirth with a FormerCountryName
            // set gives a CountryInfo holding only FormerCountryName.
            if ((CountryOfBirth != null && CountryOfBirth != "") || (FormerCountryName != null && FormerCountryName != ""))
            {
                sb.Append("\t<form61b:CountryInfo>\n");

                if (CountryOfBirth != null && CountryOfBirth != "")
                    sb.Append("\t<form61b:CountryOfBirth>" + SecurityElement.Escape(CountryOfBirth) + "</form61b:CountryOfBirth>\n");

                if (FormerCountryName != null && FormerCountryName != "")
                    sb.Append("\t<form61b:FormerCountryName>" + SecurityElement.Escape(FormerCountryName) + "</form61b:FormerCountryName>\n");

                sb.Append("\t</form61b:CountryInfo>\n");
            }

            sb.Append("\t</form61b:BirthInfo>\n");

            if (TINs != null)
            {
                foreach (TINDtls tn in TINs)
                {
                    sb.Append(tn.GetXml());
                }
            }

            if (Addresses != null)
            {
                foreach (AddressDtls ad in Addresses)
                {
                    // AddressDtls exposes GetXML with this capitalisation, unlike the GetXml of
                    // the other children.
                    sb.Append(ad.GetXML());
                }
            }

            // For the primary contact, a non-empty standard code selects the landline form: a
            // PhoneNo wrapper holding STDcode and the number. Otherwise a non-empty mobile gives
            // the mobile form, and if both are empty nothing is written. For example, an empty
            // CPD_Pri_StdCode with Pri_MobileNo set yields PrimaryContactNo with only MobileNo. A
            // mobile is ignored whenever a standard code is present.
            if (CPD_Pri_StdCode != null && CPD_Pri_StdCode != "")
            {
                sb.Append("\t<form61b:PrimaryContactNo>\n");
                sb.Append("\t<form61b:PhoneNo>\n");
                sb.Append("\t<form61b:STDcode>" + SecurityElement.Escape(CPD_Pri_StdCode) + "</form61b:STDcode>\n");
                // The number is written even when empty, because only the code is tested.
                sb.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(CPD_Pri_PhoneNo) + "</form61b:PhoneNo>\n");
                sb.Append("\t</form61b:PhoneNo>\n");
                sb.Append("\t</form61b:PrimaryContactNo>\n");
            }
            else if (Pri_MobileNo != null && Pri_MobileNo != "")
            {
                sb.Append("\t<form61b:PrimaryContactNo>\n");
                sb.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(Pri_MobileNo) + "</form61b:MobileNo>\n");
                sb.Append("\t</form61b:PrimaryContactNo>\n");
            }

            // The other contact uses the same choice between landline and mobile, applied to the
            // Oth fields.
            if (CPD_Oth_StdCode != null && CPD_Oth_StdCode != "")
            {
                sb.Append("\t<form61b:OtherContactNo>\n");
                sb.Append("\t<form61b:PhoneNo>\n");
                sb.Append("\t<form61b:STDcode>" + SecurityElement.Escape(CPD_Oth_StdCode) + "</form61b:STDcode>\n");
                sb.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(CPD_Oth_PhoneNo) + "</form61b:PhoneNo>\n");
                sb.Append("\t</form61b:PhoneNo>\n");
                sb.Append("\t</form61b:OtherContactNo>\n");
            }
            else if (Oth_MobileNo != null && Oth_MobileNo != "")
            {
                sb.Append("\t<form61b:OtherContactNo>\n");
                sb.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(Oth_MobileNo) + "</form61b:MobileNo>\n");
                sb.Append("\t</form61b:OtherContactNo>\n");
            }

            if (Remarks != null && Remarks != "")
                sb.Append("\t<form61b:Remarks>" + SecurityElement.Escape(Remarks) + "</form61b:Remarks>\n");

            // Closes the wrapper opened after CtrlPersonType, then the outer element.
            sb.Append("\t</form61b:CtrlPersonTypeDtl>\n");

            sb.Append("</form61b:ControlPersonDtls>\n");

            return sb.ToString();
        }

        /// <summary>
        /// DT supplies the scalar columns and Dt_PB_CP_MltRow supplies the rows for the child
        /// lists. A missing column name makes the DataRow indexer throw, and a null row array makes
        /// the foreach throw.
        /// </summary>
        public void Setvalue(DataRow DT, DataRow[] Dt_PB_CP_MltRow)
        {
            // Each column is converted with ToString, so database nulls become empty strings, and
            // GetXml then skips the matching optional elements.
            CtrlPersonType = DT["CPDControllingPersonType"].ToString();
            CustomerID = DT["CPDCustomerID"].ToString();
            FathersName = DT["CPDFatherName"].ToString();
            SpouseName = DT["CPDSpouseName"].ToString();
            Gender = DT["CPDGender"].ToString();
            PAN = DT["CPDPan"].ToString();
            AadhaarNum = DT["CPDAadhaarNumber"].ToString();
            IdentificationType = DT["CPDIdentificationType"].ToString();
            IdentificationNum = DT["CPDIdentificationNumber"].ToString();
            OccupationType = DT["CPDOccupationType"].ToString();
            Occupation = DT["CPDOccupation"].ToString();
            DOB = DT["CPDBirthDate"].ToString();
            PlaceOfBirth = DT["CPDPlaceOfBirth"].ToString();
            CountryOfBirth = DT["CPDCountryOfBirth"].ToString();
            FormerCountryName = DT["CPDFormerCountryName"].ToString();
            // PrimaryContactNo and CPD_Pri_PhoneNo both read the CPD_Pri_PhoneNo column.
            PrimaryContactNo = DT["CPD_Pri_PhoneNo"].ToString();
            Pri_MobileNo = DT["CPD_Pri_Mobile"].ToString();
            Oth_MobileNo = DT["CPD_Oth_Mobile"].ToString();
            Remarks = DT["CPDRemarks"].ToString();
            CPD_Pri_StdCode = DT["CPD_Pri_StdCode"].ToString();
            CPD_Pri_PhoneNo = DT["CPD_Pri_PhoneNo"].ToString();
            CPD_Oth_StdCode = DT["CPD_Oth_StdCode"].ToString();
            CPD_Oth_PhoneNo = DT["CPD_Oth_PhoneNo"].ToString();

            List<NameDtls> NmList = new List<NameDtls>();
            List<NationalityDtls> Nnlist = new List<NationalityDtls>();
            List<CountryOfResDtls> crList = new List<CountryOfResDtls>();
            List<TINDtls> tnlst = new List<TINDtls>();
            List<AddressDtls> adlst = new List<AddressDtls>();

            // Every related row produces exactly one object in each of the five lists, so the
            // lists keep equal length and row order. For example, three rows give three names,
            // three nationalities, three residences, three TINs and three addresses, each read
            // from its row by the child's SetvalueCP.
            foreach (System.Data.DataRow dr in Dt_PB_CP_MltRow)
            {
                NameDtls nmDtls = new NameDtls();
                nmDtls.SetvalueCP(dr);
                NmList.Add(nmDtls);

                NationalityDtls NnDtls = new NationalityDtls();
                NnDtls.SetvalueCP(dr);
                Nnlist.Add(NnDtls);

                CountryOfResDtls crDtls = new CountryOfResDtls();
                crDtls.SetvalueCP(dr);
                crList.Add(crDtls);

                TINDtls tnDtls = new TINDtls();
                tnDtls.SetvalueCP(dr);
                tnlst.Add(tnDtls);

                AddressDtls adDtls = new AddressDtls();
                adDtls.SetvalueCP(dr);
                adlst.Add(adDtls);
            }


            // A list is assigned only when it is non-empty, and since the lists are equal in
            // length, either all five are assigned or none are. With no related rows the
            // properties keep their earlier values, which are null for a new instance, and GetXml
            // then writes none of those children.
            if (NmList.Count > 0)
                Names = NmList;

            if (Nnlist.Count > 0)
                Nationalities = Nnlist;

            if (crList.Count > 0)
                CountryOfRess = crList;

            if (tnlst.Count > 0)
                TINs = tnlst;

            if (adlst.Count > 0)
                Addresses = adlst;
        }
    }
}
