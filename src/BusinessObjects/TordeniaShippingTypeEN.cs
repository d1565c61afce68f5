/*
 * Wraps a SAPbobsCOM shipping type and adds a LabelType property that stores the enum as a code in
 * the U_TORDENIA_EN_LABL column. Reads go from the indexer through the convertor to the enum, and
 * writes go the other way. A new TordeniaShippingTypeLabelTypeConvertor is built for each access,
 * so no convertor state is kept on the object.
 */
using System;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Convertors;
using SAPbobsCOM;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects
{
    #region SAP - ShippingTypes
    /// <summary>
    /// Shipping type that adds the U_TORDENIA_EN_LABL label type user field.
    /// </summary>
    public class TordeniaShippingTypeEN : TordeniaShippingType
    {
        /// <summary>
        /// Only code in this assembly or in derived types can construct it; the IShippingTypes
        /// object is passed straight to the base constructor.
        /// </summary>
        [CLSCompliant(false)]
        protected internal TordeniaShippingTypeEN(IShippingTypes st) : base(st) { }
        #region U_TORDENIA_EN_LABL
        [
            SboColumnDefinition(TordeniaShippingTypeENTable.Columns.LabelType.NAME,
                                TordeniaShippingTypeENTable.Columns.LabelType.DESCR,
                                TordeniaShippingTypeENTable.Columns.LabelType.TYPE,
                                TordeniaShippingTypeENTable.Columns.LabelType.SIZE,
                                TordeniaShippingTypeENTable.Columns.LabelType.SUB_TYPE,
                                DefaultValue = TordeniaShippingTypeENTable.Columns.LabelType.DEFAULT_VALUE,
                                SboBOColumnConverterType = typeof(TordeniaShippingTypeLabelTypeConvertor))
        ]
        public TordeniaShippingTypeLabelType LabelType
        {
            get
            {
                TordeniaShippingTypeLabelTypeConvertor c = new TordeniaShippingTypeLabelTypeConvertor();

                // The stored value goes through the convertor's non-null and string checks, and
                // any stored code other than the DPD or BPost value comes back as LaPoste.
                return (TordeniaShippingTypeLabelType)c.ConvertColumnToBOProperty(this[TordeniaShippingTypeENTable.Columns.LabelType.NAME]);
            }
            set
            {
                TordeniaShippingTypeLabelTypeConvertor c = new TordeniaShippingTypeLabelTypeConvertor();

                // Convert.ToString turns the convertor's object result into the string that is
                // stored in the column.
                this[TordeniaShippingTypeENTable.Columns.LabelType.NAME] = Convert.ToString(c.ConvertBOPropertyToColumn(value));
            }
        }
        #endregion //U_TORDENIA_EN_LABL
    }
    #endregion
}
