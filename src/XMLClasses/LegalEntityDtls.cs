/*
 * Holds one legal entity's reporting details as strings, plus lists of residence-country, TIN and
 * address child objects, and renders them as a form61b:LegalEntityDtls XML fragment. Setvalue
 * fills everything from one main DataRow and an array of related rows, turning each related row
 * into one child of each list. GetXml is then called to produce the text, and it hands each
 * child's markup to that child's own GetXml or GetXML. Most scalar elements are written only when
 * their value is non-empty, so empty database values drop out of the output.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// Plain mutable holder. Every field starts null and stays null until Setvalue or a setter
    /// assigns it, and GetXml's null checks depend on that.
    /// </summary>
    class LegalEntityDtls
    {
        private string strName = null;
        private string strNameType = null;
        private string strCustomerID = null;
        private string strHolderTypeUS = null;
        private string strHolderTypeOthrs = null;
        private string strConstitutionType = null;
        private string strDateOfIncorp = null;
        private string strNatureOfBussiness = null;
        private string strCode = null;
        private string strPAN = null;
        private string strIdentificationType = null;
        private string strIdentificationNum = null;
        private string strIdentifyCountry = null;
        private string strIncorpPlace = null;
        private string strIncorpCountry = null;
        /// <summary>
        /// Child lists stay null unless Setvalue found at least one related row. For each list,
        /// GetXml treats null as "write nothing".
        /// </summary>
        private List<CountryOfResDtls> lstCountryOfRess = null;
        private List<TINDtls> lstTINs = null;
        private List<AddressDtls> lstAddresses = null;
        private string strCountryCode = null;
        private string strPrimaryContactNo = null;
        private string strPri_MobileNo = null;
        private string strOth_MobileNo = null;
        private string strOtherContactNo = null;
        private string strRemarks = null;
        /// <summary>
        /// STD code and phone number pairs for the landline form of the primary and other contacts.
        /// A non-empty STD code makes GetXml use the landline instead of the mobile number.
        /// </summary>
        private string strLED_Pri_StdCode = null;
        private string strLED_Pri_PhoneNo = null;
        private string strLED_Oth_StdCode = null;
        private string strLED_Oth_PhoneNo = null;
        
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }
        
        public string NameType
        {
            get { return strNameType; }
            set { strNameType = value; }
        }
        
        public string CustomerID
        {
            get { return strCustomerID; }
            set { strCustomerID = value; }
        }
        
        public string HolderTypeUS
        {
            get { return strHolderTypeUS; }
            set { strHolderTypeUS = value; }
        }
        
        public string HolderTypeOthrs
        {
            get { return strHolderTypeOthrs; }
            set { strHolderTypeOthrs = value; }
        }
        
        public string ConstitutionType
        {
            get { return strConstitutionType; }
            set { strConstitutionType = value; }
        }
        
        public string DateOfIncorp
        {
            get { return strDateOfIncorp; }
            set { strDateOfIncorp = value; }
        }
        
        public string NatureOfBussiness
        {
            get { return strNatureOfBussiness; }
            set { strNatureOfBussiness = value; }
        }
        
        public string Code
        {
            get { return strCode; }
            set { strCode = value; }
        }
        
        public string PAN
        {
            get { return strPAN; }
            set { strPAN = value; }
        }
        
        public string IdentificationType
        {
            get { return strIdentificationType; }
            set { strIdentificationType = value; }
        }
        
        public string IdentificationNum
        {
            get { return strIdentificationNum; }
            set { strIdentificationNum = value; }
        }
        
        public string IdentifyCountry
        {
            get { return strIdentifyCountry; }
            set { strIdentifyCountry = value; }
        }
        
        public string IncorpPlace
        {
            get { return strIncorpPlace; }
            set { strIncorpPlace = value; }
        }
        
        public string IncorpCountry
        {
            get { return strIncorpCountry; }
            set { strIncorpCountry = value; }
        }
        
        public List<CountryOfResDtls> CountryOfRess
        {
            get { return lstCountryOfRess; }
            set { lstCountryOfRess = value; }
        }
        
        public List<TINDtls> TINs
        {
            get { return lstTINs; }
            set { lstTINs = value; }
        }
        
        public List<AddressDtls> Addresses
        {
            get { return lstAddresses; }
            set { lstAddresses = value; }
        }
        
        public string CountryCode
        {
            get { return strCountryCode; }
            set { strCountryCode = value; }
        }
        
        public string PrimaryContactNo
        {
            get { return strPrimaryContactNo; }
            set { strPrimaryContactNo = value; }
        }
        
        public string Pri_MobileNo
        {
            get { return strPri_MobileNo; }
            set { strPri_MobileNo = value; }
        }
        
        public string Oth_MobileNo
        {
            get { return strOth_MobileNo; }
            set { strOth_MobileNo = value; }
        }
        
        public string OtherContactNo
        {
            get { return strOtherContactNo; }
            set { strOtherContactNo = value; }
        }
        
        public string Remarks
        {
            get { return strRemarks; }
            set { strRemarks = value; }
        }
        
        public string LED_Pri_StdCode
        {
            get { return strLED_Pri_StdCode; }
            set { strLED_Pri_StdCode = value; }
        }
        
        public string LED_Pri_PhoneNo
        {
            get { return strLED_Pri_PhoneNo; }
            set { strLED_Pri_PhoneNo = value; }
        }
        
        public string LED_Oth_StdCode
        {
            get { return strLED_Oth_StdCode; }
            set { strLED_Oth_StdCode = value; }
        }
        
        public string LED_Oth_PhoneNo
        {
            get { return strLED_Oth_PhoneNo; }
            set { strLED_Oth_PhoneNo = value; }
        }
        
        /// <summary>
        /// Builds the fragment by appending elements in a fixed order: scalar identity fields, then
        /// each residence-country child, each TIN child and each address child, then contact
        /// numbers and remarks. The append order is the element order of the result, so moving a
        /// block changes the emitted document. Every text value goes through
        /// SecurityElement.Escape, so characters such as &lt; and &amp; become entity references
        /// and do not break the markup.
        /// </summary>
        public string GetXml()
        {
            StringBuilder strXML = new StringBuilder();
            strXML.Append("<form61b:LegalEntityDtls>\n");
            // Name is written without a check, so an empty name still yields an empty Name
            // element. HolderTypeUS, HolderTypeOthrs, ConstitutionType and IdentificationType
            // below follow the same rule.
            strXML.Append("\t<form61b:Name>" + SecurityElement.Escape(Name) + "</form61b:Name>\n");
            // Optional fields use a null-or-empty test. Values loaded by Setvalue are never null,
            // because each is converted with ToString and a database null becomes an empty string.
            // In practice the empty check is what drops them.
            if (NameType != null && NameType != string.Empty)
                strXML.Append("\t<form61b:NameType>" + SecurityElement.Escape(NameType) + "</form61b:NameType>\n");
            if (CustomerID != null && CustomerID != string.Empty)
                strXML.Append("\t<form61b:CustomerID>" + SecurityElement.Escape(CustomerID) + "</form61b:CustomerID>\n");
            strXML.Append("\t<form61b:HolderTypeUS>" + SecurityElement.Escape(HolderTypeUS) + "</form61b:HolderTypeUS>\n");
            strXML.Append("\t<form61b:HolderTypeOthrs>" + SecurityElement.Escape(HolderTypeOthrs) + "</form61b:HolderTypeOthrs>\n");
            strXML.Append("\t<form61b:ConstitutionType>" + SecurityElement.Escape(ConstitutionType) + "</form61b:ConstitutionType>\n");
            if (DateOfIncorp != null && DateOfIncorp != string.Empty)
                strXML.Append("\t<form61b:DateOfIncorp>" + SecurityElement.Escape(DateOfIncorp) + "</form61b:DateOfIncorp>\n");
            if (NatureOfBussiness != null && NatureOfBussiness != string.Empty)
                strXML.Append("\t<form61b:NatureOfBussiness>" + SecurityElement.Escape(NatureOfBussiness) + "</form61b:NatureOfBussiness>\n");
            if (Code != null && Code != string.Empty)
                strXML.Append("\t<form61b:Code>" + SecurityElement.Escape(Code) + "</form61b:Code>\n");
            if (PAN != null && PAN != string.Empty)
                strXML.Append("\t<form61b:PAN>" + SecurityElement.Escape(PAN) + "</form61b:PAN>\n");
            strXML.Append("\t<form61b:IdentificationType>" + SecurityElement.Escape(IdentificationType) + "</form61b:IdentificationType>\n");
            if (IdentificationNum != null && IdentificationNum != string.Empty)
                strXML.Append("\t<form61b:IdentificationNum>" + SecurityElement.Escape(IdentificationNum) + "</form61b:IdentificationNum>\n");
            if (IdentifyCountry != null && IdentifyCountry != string.Empty)
                strXML.Append("\t<form61b:IdentifyCountry>" + SecurityElement.Escape(IdentifyCountry) + "</form61b:IdentifyCountry>\n");
            if (IncorpPlace != null && IncorpPlace != string.Empty)
                strXML.Append("\t<form61b:IncorpPlace>" + SecurityElement.Escape(IncorpPlace) + "</form61b:IncorpPlace>\n");
            if (IncorpCountry != null && IncorpCountry != string.Empty)
                strXML.Append("\t<form61b:IncorpCountry>" + SecurityElement.Escape(IncorpCountry) + "</form61b:IncorpCountry>\n");
                // Each child renders its own complete element. The lists are walked in insertion
                // order, which after Setvalue is the order of the related rows.
                if(CountryOfRess!=null)
                {
                    foreach (CountryOfResDtls Item in CountryOfRess)
                    {
                        strXML.Append(Item.GetXml());
                    }
                }
                if(TINs!=null)
                {
                    foreach (TINDtls Item in TINs)
                    {
                        strXML.Append(Item.GetXml());
                    }
                }
                if(Addresses!=null)
                {
                    foreach (AddressDtls Item in Addresses)
                    {
                        strXML.Append(Item.GetXML());
                    }
                }
                // Primary contact choice: a non-empty STD code wins and emits a PhoneNo block
                // holding STDcode and PhoneNo, even when LED_Pri_PhoneNo is empty. Pri_MobileNo is
                // tried only when the STD code is empty. If both are empty, no PrimaryContactNo
                // element is written. Example: an empty STD code with a non-empty mobile gives a
                // PrimaryContactNo that wraps a single MobileNo.
                if (LED_Pri_StdCode != null && LED_Pri_StdCode != string.Empty)
                {
                    strXML.Append("\t<form61b:PrimaryContactNo>\n");

                    strXML.Append("\t<form61b:PhoneNo>\n");
                    strXML.Append("\t<form61b:STDcode>" + SecurityElement.Escape(LED_Pri_StdCode) + "</form61b:STDcode>\n");
                    strXML.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(LED_Pri_PhoneNo) + "</form61b:PhoneNo>\n");
                    strXML.Append("\t</form61b:PhoneNo>\n");

                    strXML.Append("\t</form61b:PrimaryContactNo>\n");
                }
                else if (Pri_MobileNo != null && Pri_MobileNo != string.Empty)
                {
                    strXML.Append("\t<form61b:PrimaryContactNo>\n");
                    strXML.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(Pri_MobileNo) + "</form61b:MobileNo>\n");
                    strXML.Append("\t</form61b:PrimaryContactNo>\n");
                }
                // Same choice for the other contact: the landline when LED_Oth_StdCode is
                // non-empty, otherwise Oth_MobileNo, otherwise nothing.
                if (LED_Oth_StdCode != null && LED_Oth_StdCode != string.Empty)
                {
                    strXML.Append("\t<form61b:OtherContactNo>\n");

                    strXML.Append("\t<form61b:PhoneNo>\n");
                    strXML.Append("\t<form61b:STDcode>" + SecurityElement.Escape(LED_Oth_StdCode) +"</form61b:STDcode>\n");
                    strXML.Append("\t<form61b:PhoneNo>" + SecurityElement.Escape(LED_Oth_PhoneNo) + "</form61b:PhoneNo>\n");
                    strXML.Append("\t</form61b:PhoneNo>\n");

                    strXML.Append("\t</form61b:OtherContactNo>\n");
                }
                else if (Oth_MobileNo != null && Oth_MobileNo != string.Empty)
                {
                    strXML.Append("\t<form61b:OtherContactNo>\n");
                    strXML.Append("\t<form61b:MobileNo>" + SecurityElement.Escape(Oth_MobileNo) + "</form61b:MobileNo>\n");
                    strXML.Append("\t</form61b:OtherContactNo>\n");
                }
                
                if (Remarks != null && Remarks != string.Empty)
                    strXML.Append("\t<form61b:Remarks>" + SecurityElement.Escape(Remarks) + "</form61b:Remarks>\n");
                // The closing tag is added last. The result ends with a newline and has no XML
                // declaration, so the caller embeds it in a larger document.
                strXML.Append("</form61b:LegalEntityDtls>\n");
            return strXML.ToString();
        }

        /// <summary>
        /// Loads every field from DT by fixed column names and rebuilds the child lists from
        /// PartBLD_MltRows. If DT's table lacks any of the listed columns, the DataRow indexer
        /// throws, so the query feeding this must supply them all. Each call overwrites the scalar
        /// fields, but the child lists are replaced only when related rows exist.
        /// </summary>
        public void Setvalue(DataRow DT, DataRow[] PartBLD_MltRows)
        {
            // Every value is taken with ToString, so date or numeric columns arrive as their
            // default string form. DateOfIncorp, for example, is stored as text and later written
            // as-is.
            Name = DT["LEDNameOfTheEntity"].ToString();
            NameType = DT["LEDNameType"].ToString();
            CustomerID = DT["LEDCustomerID"].ToString();
            HolderTypeUS = DT["LEDAccountHolderTypeForUSReportablePerson"].ToString();
            HolderTypeOthrs = DT["LEDAccountHolderTypeForOtherReportablePerson"].ToString();
            ConstitutionType = DT["LEDEntityConstitutionType"].ToString();
            DateOfIncorp = DT["LEDDateOfIncorporation"].ToString();
            NatureOfBussiness = DT["LEDNatureOfBusiness"].ToString();
            Code = DT["LEDBussinessCode"].ToString();
            PAN = DT["LEDPAN"].ToString();
            IdentificationType = DT["LEDIdentificationType"].ToString();
            IdentificationNum = DT["LEDIdentificationNo"].ToString();
            IdentifyCountry = DT["LEDIdentificationIissuingCountry"].ToString();
            IncorpPlace = DT["LEDPlaceOfIncorporation"].ToString();
            IncorpCountry = DT["LEDCountryOfIncorporation"].ToString();
            PrimaryContactNo = DT["LED_Pri_Mobile"].ToString();
            Pri_MobileNo = DT["LED_Pri_Mobile"].ToString();
            Oth_MobileNo = DT["LED_Oth_Mobile"].ToString();
            OtherContactNo = DT["LEDOtherContactNumber"].ToString();
            Remarks = DT["LEDRemarks"].ToString();

            // These four columns drive the landline-versus-mobile choice in GetXml.
            LED_Pri_StdCode = DT["LED_Pri_StdCode"].ToString();
            LED_Pri_PhoneNo = DT["LED_Pri_PhoneNo"].ToString();
            LED_Oth_StdCode = DT["LED_Oth_StdCode"].ToString();
            LED_Oth_PhoneNo = DT["LED_Oth_PhoneNo"].ToString();

            List<CountryOfResDtls> CounOfResLst = new List<CountryOfResDtls>();
            List<TINDtls> TINLst = new List<TINDtls>();
            List<AddressDtls> AddressLst = new List<AddressDtls>();

            CountryOfResDtls objCounOfRes;
            TINDtls objTINDtls;
            AddressDtls objAddDtls;
            // Each related row yields exactly one residence-country, one TIN and one address
            // object, so the three lists have equal length after the loop. Each child reads its
            // own columns through SetvalueLE. A null array throws here, while an empty one skips
            // the loop.
            foreach (DataRow drMLT in PartBLD_MltRows)
            {
                objCounOfRes = new CountryOfResDtls();
                objCounOfRes.SetvalueLE(drMLT);
                CounOfResLst.Add(objCounOfRes);

                objTINDtls = new TINDtls();
                objTINDtls.SetvalueLE(drMLT);
                TINLst.Add(objTINDtls);

                objAddDtls = new AddressDtls();
                objAddDtls.SetvalueLE(drMLT);
                AddressLst.Add(objAddDtls);
            }

            // With no related rows the lists are not assigned. The properties keep their previous
            // value (null on a fresh object), so GetXml emits none of those children.
            if (CounOfResLst.Count> 0)
                CountryOfRess = CounOfResLst;
            if (TINLst.Count > 0)
                TINs = TINLst;
            if (AddressLst.Count > 0)
                Addresses = AddressLst;
        }
    }
}
