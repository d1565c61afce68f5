/*
 * Maps the @TORDENIA_ENNA_SBSR master data table to a user-defined object for a shipping barcode
 * serial range. All names, descriptions, types and sizes come from TordeniaShippingBarcodeENTable.
 * Code and Name are built-in columns, passed with name, description and type only. StartRange,
 * EndRange and CurrentValue are user fields, passed with size and subtype as well and exposed as
 * int. Every property carries SboUserDefinedObjectField(true), so all five columns belong to the
 * object.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects
{
    #region SBO - @TORDENIA_ENNA_SBSR
    /// <summary>
    /// The table is created as master data, and the object gets a default form with the enhanced
    /// form turned off.
    /// </summary>
    [
        SboTableDefinition(TordeniaShippingBarcodeENTable.NAME,
                           TordeniaShippingBarcodeENTable.DESCR,
                           SboUserTableType.MasterData),
        SboUserDefinedObject(TordeniaShippingBarcodeENTable.NAME,
                             TordeniaShippingBarcodeENTable.DESCR,
                             CanCreateDefaultForm = true, EnableEnhancedForm = false)
    ]
    public class TordeniaShippingBarcodeEN
    {
        /// <summary>
        /// Code is the only primary key column; IsUserField is false because Code belongs to the
        /// user table itself rather than being a U_ field.
        /// </summary>
        [
            SboColumnDefinition(TordeniaShippingBarcodeENTable.Columns.Code.NAME,
                                TordeniaShippingBarcodeENTable.Columns.Code.DESCR,
                                TordeniaShippingBarcodeENTable.Columns.Code.TYPE,
                                IsUserField = false, IsPrimaryKey = true),
            SboUserDefinedObjectField(true)
        ]
        public string Code { get; set; }
        /// <summary>
        /// Name is a built-in column that is outside the key.
        /// </summary>
        [
            SboColumnDefinition(TordeniaShippingBarcodeENTable.Columns.Name.NAME,
                                TordeniaShippingBarcodeENTable.Columns.Name.DESCR,
                                TordeniaShippingBarcodeENTable.Columns.Name.TYPE,
                                IsUserField = false, IsPrimaryKey = false),
            SboUserDefinedObjectField(true)
        ]
        public string Name { get; set; }
        /// <summary>
        /// Maps U_StartRange; as a Numeric column of size 8 it holds values up to 99,999,999, which
        /// is within int range.
        /// </summary>
        [
            SboColumnDefinition(TordeniaShippingBarcodeENTable.Columns.StartRange.NAME,
                                TordeniaShippingBarcodeENTable.Columns.StartRange.DESCR,
                                TordeniaShippingBarcodeENTable.Columns.StartRange.TYPE,
                                TordeniaShippingBarcodeENTable.Columns.StartRange.SIZE,
                                TordeniaShippingBarcodeENTable.Columns.StartRange.SUB_TYPE,
                                IsUserField = true),
            SboUserDefinedObjectField(true)
        ]
        public int StartRange { get; set; }
        /// <summary>
        /// Maps U_EndRange with the same type, size and subtype as U_StartRange.
        /// </summary>
        [
            SboColumnDefinition(TordeniaShippingBarcodeENTable.Columns.EndRange.NAME,
                                TordeniaShippingBarcodeENTable.Columns.EndRange.DESCR,
                                TordeniaShippingBarcodeENTable.Columns.EndRange.TYPE,
                                TordeniaShippingBarcodeENTable.Columns.EndRange.SIZE,
                                TordeniaShippingBarcodeENTable.Columns.EndRange.SUB_TYPE,
                                IsUserField = true),
            SboUserDefinedObjectField(true)
        ]
        public int EndRange { get; set; }
        /// <summary>
        /// Maps to the U_CurrentValue user field, an 8-digit numeric column.
        /// </summary>
        [
            SboColumnDefinition(TordeniaShippingBarcodeENTable.Columns.CurrentValue.NAME,
                                TordeniaShippingBarcodeENTable.Columns.CurrentValue.DESCR,
                                TordeniaShippingBarcodeENTable.Columns.CurrentValue.TYPE,
                                TordeniaShippingBarcodeENTable.Columns.CurrentValue.SIZE,
                                TordeniaShippingBarcodeENTable.Columns.CurrentValue.SUB_TYPE,
                                IsUserField = true),
            SboUserDefinedObjectField(true)
        ]
        public int CurrentValue { get; set; }
    }
    #endregion
}
