/*
 * Maps the @TORDENIA_EN_CN23 master data user table to a user-defined object with a Code and a
 * Name property. Every table, column and description constant comes from
 * TordeniaCountryCodesForCN23docENTable.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects
{
    #region SBO - @TORDENIA_EN_CN23
    /// <summary>
    /// Registers the table as master data, and the object with its default form enabled and the
    /// enhanced form disabled.
    /// </summary>
    [
        SboTableDefinition(TordeniaCountryCodesForCN23docENTable.NAME,
                           TordeniaCountryCodesForCN23docENTable.DESCR,
                           SboUserTableType.MasterData),
        SboUserDefinedObject(TordeniaCountryCodesForCN23docENTable.NAME,
                             TordeniaCountryCodesForCN23docENTable.DESCR,
                             CanCreateDefaultForm = true, EnableEnhancedForm = false)
    ]
    public class TordeniaCountryCodesForCN23docEN
    {
        /// <summary>
        /// Code is the table's built-in primary key column, so IsUserField is false.
        /// </summary>
        [
            SboColumnDefinition(TordeniaCountryCodesForCN23docENTable.Columns.Code.NAME,
                                TordeniaCountryCodesForCN23docENTable.Columns.Code.DESCR,
                                TordeniaCountryCodesForCN23docENTable.Columns.Code.TYPE,
                                IsUserField = false, IsPrimaryKey = true),
            SboUserDefinedObjectField(true)
        ]
        public string Code { get; set; }
        /// <summary>
        /// Name is also a built-in column but is not part of the key; both properties are flagged
        /// with SboUserDefinedObjectField(true).
        /// </summary>
        [
            SboColumnDefinition(TordeniaCountryCodesForCN23docENTable.Columns.Name.NAME,
                                TordeniaCountryCodesForCN23docENTable.Columns.Name.DESCR,
                                TordeniaCountryCodesForCN23docENTable.Columns.Name.TYPE,
                                IsUserField = false, IsPrimaryKey = false),
            SboUserDefinedObjectField(true)
        ]
        public string Name { get; set; }
    }
    #endregion
}
