/*
 * Carries two string identifiers for a Part B report and nothing else.
 */
namespace FATCA_Return.XMLClasses
{
    public class PartBReportDetails
    {
        private string strPartBRptDtls;
        public string PartBReportDetails_Id
        {
            get { return strPartBRptDtls; }
            set { strPartBRptDtls = value; }
        }

        private string strPartBReport_MstrId;
        public string FORM61B_Id
        {
            get { return strPartBReport_MstrId; }
            set { strPartBReport_MstrId = value; }
        }
        /// <summary>
        /// The constructor assigns fixed defaults to both identifiers. Callers can overwrite them
        /// through the setters.
        /// </summary>
        public PartBReportDetails()
        {
            this.PartBReportDetails_Id = "1";
            this.FORM61B_Id = "45";
        }
    }
}
