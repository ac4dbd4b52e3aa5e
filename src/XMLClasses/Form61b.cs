/*
 * Top-level container for a form61b return, holding its creation info, form details and Part A
 * statement details as plain get/set properties with no logic; callers assign each part and read
 * it back when assembling the return.
 */
namespace FATCA_Return.XMLClasses
{
    public class Form61b
    {

        private CreationInfo _ObjCreationInfo;
        public CreationInfo PropCreationInfo
        {
            get { return _ObjCreationInfo; }
            set { _ObjCreationInfo = value; }
        }

        private Form_Details _ObjForm_Details;
        public Form_Details PropForm_Details
        {
            get { return _ObjForm_Details; }
            set { _ObjForm_Details = value; }
        }

        private PartAStatementDetails _ObjPartAStatementDetails;
        public PartAStatementDetails PropPartAStatementDetails
        {
            get { return _ObjPartAStatementDetails; }
            set { _ObjPartAStatementDetails = value; }
        }


        PartAStatementDetails objPartA = new PartAStatementDetails();
    }
}
