/*
 * Holds the name, description and column constants for the @TORDENIA_EN_CN23 user table.
 * TordeniaCountryCodesForCN23docEN reads these constants in its table, object and column
 * attributes.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables
{
    #region SBO - @TORDENIA_EN_CN23
    [SboCertificationDocGenColumnDescrAttribute(typeof(SboUserTableMasterDataColumns))]
    public class TordeniaCountryCodesForCN23docENTable
    {
        public const string NAME = "@TORDENIA_EN_CN23";
        public const string DESCR = "Country codes for CN23 documents";

        public class Columns
        {
            /// <summary>
            /// Code is declared the primary key in TordeniaCountryCodesForCN23docEN, so each
            /// country code can appear only once.
            /// </summary>
            public class Code
            {
                public const string NAME = "Code";
                public const string DESCR = "Code";
                public const SboFieldType TYPE = SboFieldType.Alpha;
                /// <summary>
                /// Limits Code to 30 characters; Name declares no SIZE constant.
                /// </summary>
                public const int SIZE = 30;
            }
            public class Name
            {
                public const string NAME = "Name";
                public const string DESCR = "Name";
                public const SboFieldType TYPE = SboFieldType.Alpha;
            }
        }
    }
    #endregion
}
