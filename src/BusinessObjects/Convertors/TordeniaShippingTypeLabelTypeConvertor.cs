/*
 * Maps the shipping type label type between its stored string code and the
 * TordeniaShippingTypeLabelType enum, in both directions, through the
 * ISboBOPropertyColumnConvertor interface. TordeniaShippingTypeEN creates a new instance on each
 * get and set of its LabelType property. Each direction checks its input before switching on it,
 * and any value that is neither DPD nor BPost falls through to LaPoste.
 */
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using SAPbobsCOM;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions;
using static Fensanix.Foundation.Validate;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Convertors
{
    #region LabelType
    /// <summary>
    /// Declares the three allowed column values, each code paired with its description, taken from
    /// TordeniaShippingTypeLabelTypeColumnValues.
    /// </summary>
    [
        SboColumnValue(TordeniaShippingTypeLabelTypeColumnValues.DPD.VALUE, TordeniaShippingTypeLabelTypeColumnValues.DPD.DESCR),
        SboColumnValue(TordeniaShippingTypeLabelTypeColumnValues.BPost.VALUE, TordeniaShippingTypeLabelTypeColumnValues.BPost.DESCR),
        SboColumnValue(TordeniaShippingTypeLabelTypeColumnValues.LaPoste.VALUE, TordeniaShippingTypeLabelTypeColumnValues.LaPoste.DESCR),
    ]
    public class TordeniaShippingTypeLabelTypeConvertor : ISboBOPropertyColumnConvertor
    {
        public object ConvertColumnToBOProperty(object columnValue)
        {
            IsNotNull(columnValue, nameof(columnValue));
            IsOfType(columnValue.GetType(), nameof(columnValue), typeof(string));

            switch (columnValue as string)
            {
                case TordeniaShippingTypeLabelTypeColumnValues.DPD.VALUE:
                    return TordeniaShippingTypeLabelType.DPD;
                case TordeniaShippingTypeLabelTypeColumnValues.BPost.VALUE:
                    return TordeniaShippingTypeLabelType.BPost;
                // Any unrecognised code, including an empty string, is read as LaPoste rather than
                // rejected.
                default:
                    return TordeniaShippingTypeLabelType.LaPoste;
            }
        }

        public object ConvertBOPropertyToColumn(object propertyValue)
        {
            IsNotNull(propertyValue, nameof(propertyValue));
            IsOfType(propertyValue.GetType(), nameof(propertyValue), typeof(TordeniaShippingTypeLabelType));

            switch ((TordeniaShippingTypeLabelType)propertyValue)
            {
                case TordeniaShippingTypeLabelType.DPD:
                    return TordeniaShippingTypeLabelTypeColumnValues.DPD.VALUE;
                case TordeniaShippingTypeLabelType.BPost:
                    return TordeniaShippingTypeLabelTypeColumnValues.BPost.VALUE;
                // Any enum member other than DPD and BPost is written as the LaPoste code.
                default:
                    return TordeniaShippingTypeLabelTypeColumnValues.LaPoste.VALUE;
            }
        }
    }
    #endregion
}
