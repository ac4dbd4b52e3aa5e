/*
 * Holds the parts of a person's name and renders them as a form61b:Name element. One of two
 * loaders, SetvalueID or SetvalueCP, fills all fields from a DataRow using columns prefixed ID or
 * CPD. GetXml then writes the element, or nothing at all when the core parts are absent. Each part
 * is an optional child element, emitted in a fixed order only when non-empty.
 */
using System.Linq;
using System.Text;
using System.Data;
using System.Security;

namespace FATCA_Return.XMLClasses
{
    /// <summary>
    /// All fields start null. Either loader replaces every one of them, so calling both leaves only
    /// the second row's values.
    /// </summary>
    class NameDtls
    {
        private string strName = null;
        private string strPrecedingTitle = null;
        private string strTitle = null;
        private string strFirstName = null;
        private string strMiddleName = null;
        private string strNamePrefix = null;
        private string strLastName = null;
        private string strGenerationIdentifier = null;
        private string strSuffix = null;
        private string strNameType = null;
        private string strGeneralSuffix = null;
        
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }
        
        public string PrecedingTitle
        {
            get { return strPrecedingTitle; }
            set { strPrecedingTitle = value; }
        }
        
        public string Title
        {
            get { return strTitle; }
            set { strTitle = value; }
        }
        
        public string FirstName
        {
            get { return strFirstName; }
            set { strFirstName = value; }
        }
        
        public string MiddleName
        {
            get { return strMiddleName; }
            set { strMiddleName = value; }
        }
        
        public string NamePrefix
        {
            get { return strNamePrefix; }
            set { strNamePrefix = value; }
        }
        
        public string LastName
        {
            get { return strLastName; }
            set { strLastName = value; }
        }
        
        public string GenerationIdentifier
        {
            get { return strGenerationIdentifier; }
            set { strGenerationIdentifier = value; }
        }
        
        public string Suffix
        {
            get { return strSuffix; }
            set { strSuffix = value; }
        }
        
        public string NameType
        {
            get { return strNameType; }
            set { strNameType = value; }
        }
        
        public string GeneralSuffix
        {
            get { return strGeneralSuffix; }
            set { strGeneralSuffix = value; }
        }
        
        /// <summary>
        /// Returns an empty string unless Name, FirstName and LastName are all non-empty, so a
        /// partly filled name produces no element at all. Example: FirstName and LastName set but
        /// Name empty gives string.Empty.
        /// </summary>
        public string GetXml()
        {
            StringBuilder strXML = new StringBuilder();
            if (Name != null && Name != string.Empty
                &&  FirstName != null && FirstName != string.Empty
                &&  LastName != null && LastName != string.Empty
                )
            {
                // NameType becomes an attribute in single quotes. SecurityElement.Escape turns an
                // apostrophe into &apos;, so the value cannot close the quote early.
                if (NameType != null && NameType != string.Empty)
                    strXML.Append("\t<form61b:Name nameType='" + SecurityElement.Escape(NameType) + "'>\n");
                else
                    strXML.Append("\t<form61b:Name>\n");
                // The outer element and this first child share the tag name Name. The inner one
                // carries the Name property's text, and the later children carry the separate
                // parts.
                if (Name != null && Name != string.Empty)
                    strXML.Append("\t<form61b:Name>" + SecurityElement.Escape(Name) + "</form61b:Name>\n");
                if (PrecedingTitle != null && PrecedingTitle != string.Empty)
                    strXML.Append("\t<form61b:PrecedingTitle>" + SecurityElement.Escape(PrecedingTitle) + "</form61b:PrecedingTitle>\n");
                if (Title != null && Title != string.Empty)
                    strXML.Append("\t<form61b:Title>" + SecurityElement.Escape(Title) + "</form61b:Title>\n");
                if (FirstName != null && FirstName != string.Empty)
                    strXML.Append("\t<form61b:FirstName>" + SecurityElement.Escape(FirstName) + "</form61b:FirstName>\n");
                if (MiddleName != null && MiddleName != string.Empty)
                    strXML.Append("\t<form61b:MiddleName>" + SecurityElement.Escape(MiddleName) + "</form61b:MiddleName>\n");
                if (NamePrefix != null && NamePrefix != string.Empty)
                    strXML.Append("\t<form61b:NamePrefix>" + SecurityElement.Escape(NamePrefix) + "</form61b:NamePrefix>\n");
                if (LastName != null && LastName != string.Empty)
                    strXML.Append("\t<form61b:LastName>" + SecurityElement.Escape(LastName) + "</form61b:LastName>\n");
                if (GenerationIdentifier != null && GenerationIdentifier != string.Empty)
                    strXML.Append("\t<form61b:GenerationIdentifier>" + SecurityElement.Escape(GenerationIdentifier) + "</form61b:GenerationIdentifier>\n");
                if (Suffix != null && Suffix != string.Empty)
                    strXML.Append("\t<form61b:Suffix>" + SecurityElement.Escape(Suffix) + "</form61b:Suffix>\n");
                if (GeneralSuffix != null && GeneralSuffix != string.Empty)
                    strXML.Append("\t<form61b:GeneralSuffix>" + SecurityElement.Escape(GeneralSuffix) + "</form61b:GeneralSuffix>\n");
                // Appends the closing tag and returns the builder's text in one step, ending the
                // fragment with a newline.
                return strXML.Append("\t</form61b:Name>\n").ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Copies eleven name columns prefixed ID from DT. Each value passes through ToString, so a
        /// database null becomes an empty string, which GetXml then skips. A missing column makes
        /// the indexer throw.
        /// </summary>
        public void SetvalueID(DataRow DT)
        {
            Name = DT["IDName"].ToString();
            PrecedingTitle = DT["IDPrecedingTitle"].ToString();
            Title = DT["IDTitle"].ToString();
            FirstName = DT["IDFirstName"].ToString();
            MiddleName = DT["IDMiddleName"].ToString();
            NamePrefix = DT["IDNamePrefix"].ToString();
            LastName = DT["IDLastName"].ToString();
            GenerationIdentifier = DT["IDGenerationIdentifier"].ToString();
            Suffix = DT["IDSuffix"].ToString();
            GeneralSuffix = DT["IDGeneralSuffix"].ToString();
            NameType = DT["IDNameType"].ToString();
        }

        /// <summary>
        /// Same mapping as SetvalueID but from columns prefixed CPD. Only the order of the
        /// assignments differs, not which fields are set.
        /// </summary>
        public void SetvalueCP(DataRow DT)
        {
            Name = DT["CPDName"].ToString();
            NameType = DT["CPDNameType"].ToString();
            PrecedingTitle = DT["CPDPrecedingTitle"].ToString();
            Title = DT["CPDTitle"].ToString();
            FirstName = DT["CPDFirstName"].ToString();
            MiddleName = DT["CPDMiddleName"].ToString();
            LastName = DT["CPDLastName"].ToString();
            NamePrefix = DT["CPDNamePrefix"].ToString();
            GenerationIdentifier = DT["CPDGenerationIdentifier"].ToString();
            Suffix = DT["CPDSuffix"].ToString();
            GeneralSuffix = DT["CPDGeneralSuffix"].ToString();
        }
    }
}
