/*
 * One SQL query record as read from the query XML: its numeric id, name and query text.
 */
namespace FATCA_Return
{
    public class ClsQuery
    {
        public int PropPubIntQueryId { get; set; }
        public string PropPubStrQueryName { get; set; }
        public string PropPubStrQuery { get; set; }
    }
}
