/*
 * Groups the three parts of a Part A statement as settable references: the reporting entity, the
 * statement details and the principal officer details.
 */
using System.ComponentModel.DataAnnotations;

namespace FATCA_Return.XMLClasses
{
    public class PartAStatementDetails
    {
        private ReportingEntity objReportingEntity;
        /// <summary>
        /// [Required] only marks the property for DataAnnotations validation. Nothing here checks
        /// it, so the reference stays null until assigned.
        /// </summary>
        [Required]
        public ReportingEntity PropReportingEntity
        {
            get { return objReportingEntity; }
            set { objReportingEntity = value; }
        }

        private StatementDetails prStDtls;
        [Required]
        public StatementDetails PropStatementDetails
        {
            get { return prStDtls; }
            set { prStDtls = value; }
        }

        private PricipalOffcrDtls objPricipalOffcr;
        [Required]
        public PricipalOffcrDtls PropPricipalOffcrDtls
        {
            get { return objPricipalOffcr; }
            set { objPricipalOffcr = value; }
        }

        private PricipalOffcrDtls objPrinOff = new PricipalOffcrDtls();
    }
}
