/*
 * Extends the sales invoice table definition with two user fields. ShippingBarcode holds the full
 * set of constants a column definition needs, while Verzekering gives only the column name
 * U_Insurance.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables
{
    #region SAP - OINV
    public class TordeniaSalesInvoiceENTable : TordeniaSalesInvoiceTable
    {
        public class Columns : TordeniaSalesInvoiceTable.Columns
        {
            #region U_TORDENIA_ENNA_SBCD
            /// <summary>
            /// NAME, DESCR, TYPE, SIZE and SUB_TYPE follow the same argument list that
            /// SboColumnDefinition takes for user fields in TordeniaShippingBarcodeEN.
            /// </summary>
            public static class ShippingBarcode
            {
                public const string NAME = "U_TORDENIA_ENNA_SBCD";
                public const string DESCR = "Tordenia shipping barcode";
                public const SboFieldType TYPE = SboFieldType.Alpha;
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }
            #endregion //U_TORDENIA_ENNA_SBCD

            #region U_Insurance
            public static class Verzekering
            {
                public const string NAME = "U_Insurance";
            }
            #endregion //U_Insurance
        }
    }
    #endregion
}
