/*
 * Holds the name, description and column constants for the @TORDENIA_ENNA_SBSR master data table,
 * which TordeniaShippingBarcodeEN maps to a user-defined object. Besides the built-in Code and
 * Name columns, it defines three numeric user fields: U_StartRange, U_EndRange and U_CurrentValue.
 * TordeniaShippingBarcodeEN exposes these three fields as int properties.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables
{
    #region SBO - @TORDENIA_ENNA_SBSR
    [SboCertificationDocGenColumnDescrAttribute(typeof(SboUserTableMasterDataColumns))]
    public class TordeniaShippingBarcodeENTable
    {
        public const string NAME = "@TORDENIA_ENNA_SBSR";
        public const string DESCR = "Shipping barcode serial range";

        public class Columns
        {
            /// <summary>
            /// Code and Name are built-in user table columns, so they carry no SUB_TYPE and are
            /// mapped with IsUserField set to false; Code alone is the primary key.
            /// </summary>
            public class Code
            {
                public const string NAME = "Code";
                public const string DESCR = "Code";
                public const SboFieldType TYPE = SboFieldType.Alpha;
                public const int SIZE = 30;
            }
            public class Name
            {
                public const string NAME = "Name";
                public const string DESCR = "Name";
                public const SboFieldType TYPE = SboFieldType.Alpha;
            }
            /// <summary>
            /// StartRange, EndRange and CurrentValue share the Numeric type, a size of 8 and no
            /// subtype.
            /// </summary>
            public class StartRange
            {
                public const string NAME = "U_StartRange";
                public const string DESCR = "The first number of the serial";
                public const SboFieldType TYPE = SboFieldType.Numeric;
                /// <summary>
                /// A numeric size of 8 allows values up to 99,999,999, which fits within the range
                /// of the int properties that map these columns.
                /// </summary>
                public const int SIZE = 8;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }
            public class EndRange
            {
                public const string NAME = "U_EndRange";
                public const string DESCR = "The last number of the serial";
                public const SboFieldType TYPE = SboFieldType.Numeric;
                public const int SIZE = 8;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }
            public class CurrentValue
            {
                public const string NAME = "U_CurrentValue";
                public const string DESCR = "The current value of the serial";
                public const SboFieldType TYPE = SboFieldType.Numeric;
                public const int SIZE = 8;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }
        }
    }
    #endregion
}
