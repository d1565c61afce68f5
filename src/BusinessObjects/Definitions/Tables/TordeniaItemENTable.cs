/*
 * Extends the item table definition with StatNR, whose column name is U_BNComCod. Columns derives
 * from the base Columns, so the inherited column constants remain available through it.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables
{
    #region SAP - OITM
    public class TordeniaItemENTable : TordeniaItemTable
    {
        public class Columns : TordeniaItemTable.Columns
        {
            #region StatNR
            public static class StatNR
            {
                public const string NAME = "U_BNComCod";
            }
            #endregion //StatNR
        }
    }
    #endregion
}
