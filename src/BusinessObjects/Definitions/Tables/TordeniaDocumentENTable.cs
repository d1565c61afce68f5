/*
 * Adds name and description constants for the U_Bankcode, U_Cheque and U_Visacard user fields to
 * the document column set inherited from SboDocumentColumns.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables
{
    #region SBO - Document
    public class TordeniaDocumentENTable : SboDocumentColumns
    {
        #region U_Bankcode
        /// <summary>
        /// Unlike ShippingBarcode in the sales invoice table, these nested classes carry only NAME
        /// and DESCR, with no TYPE, SIZE or SUB_TYPE.
        /// </summary>
        public static class Bankcode
        {
            public const string NAME = "U_Bankcode";
            public const string DESCR = "Bankcode";
        }
        #endregion //U_Bankcode

        #region U_Cheque
        public static class Cheque
        {
            public const string NAME = "U_Cheque";
            public const string DESCR = "Cheque";
        }
        #endregion //U_Cheque

        #region U_Visacard
        public static class Visacard
        {
            public const string NAME = "U_Visacard";
            public const string DESCR = "Visacard";
        }
        #endregion //U_Visacard
    }
    #endregion
}
