/*
 * A plain code, key and value triple with no behaviour of its own.
 */
namespace FATCA_Return
{
    class ClsParameters
    {
        public string PropPubStrCode { get; set; }
        public string PropPubStrKey { get; set; }
        public string PropPubStrValue { get; set; }
    }
}
