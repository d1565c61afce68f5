/*
 * Extends the business partner table definition with the U_MZDear column. Columns derives from the
 * base Columns, so the inherited column constants stay reachable through it next to Aanhef, which
 * carries only a NAME.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables
{
    #region SAP - OCRD
    public class TordeniaBusinessPartnerENTable : TordeniaBusinessPartnerTable
    {
        public class Columns : TordeniaBusinessPartnerTable.Columns
        {
            #region U_MZDear
            public static class Aanhef
            {
                public const string NAME = "U_MZDear";
            }
            #endregion //U_MZDear
        }
    }
    #endregion
}
