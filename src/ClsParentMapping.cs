/*
 * Describes one parent XML tag: its tag name, the id of the query that feeds it, and the child
 * tags mapped to columns.
 */
using System.Collections.Generic;

namespace FATCA_Return
{
    public class ClsParentMapping
    {
        public string PropPubStrParentTag { get; set; }
        /// <summary>
        /// Set to 0 when the mapping file leaves QueryId blank.
        /// </summary>
        public int PropPubIntQueryId { get; set; }
        public IEnumerable<ClsChildMapping> PropPubLstChildMap { get; set; }
    }
}
