/*
 * Pairs a child XML tag name with the column it maps to, as a plain settable holder.
 */
using CommonClass;
using System.Windows.Forms;

namespace FATCA_Return
{
    public class ClsChildMapping
    {
        public string PropPubStrChildTag { set; get; }
        public string PropPubStrMapClmn { set; get; }
    }
}
