/*
 * Extends the shipping type table definition with U_TORDENIA_EN_LABL, a one-character alphanumeric
 * user field. TordeniaShippingTypeEN reads and writes this field through
 * TordeniaShippingTypeLabelTypeConvertor.
 */
using Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables
{
    #region SAP - ShippingTypes
    public class TordeniaShippingTypeENTable : TordeniaShippingTypeTable
    {
        public class Columns : TordeniaShippingTypeTable.Columns
        {
            #region U_TORDENIA_EN_LABL
            public static class  LabelType
            {
                public const string NAME = "U_TORDENIA_EN_LABL";
                public const string DESCR = "Label type";
                public const SboFieldType TYPE = SboFieldType.Alpha;
                public const int SIZE = 1;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
                /// <summary>
                /// Passed as DefaultValue in the column definition on
                /// TordeniaShippingTypeEN.LabelType, alongside the convertor type.
                /// </summary>
                public const string DEFAULT_VALUE = "D";
            }
            #endregion //U_TORDENIA_EN_LABL
        }
    }
    #endregion
}
