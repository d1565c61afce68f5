using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using SAPbobsCOM;
using static Fensanix.Foundation.Validate;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Convertors
{
    #region LabelType
    /// <summary>
    /// The column values allowed in the field are D, B and L, shown as DPD, BPost and La Poste.
    /// </summary>
    [
        SboColumnValue("D", "DPD"),
        SboColumnValue("B", "BPost"),
        SboColumnValue("L", "La Poste"),
    ]
    public class TordeniaShippingTypeLabelTypeConvertor : ISboBOPropertyColumnConvertor
    {
        /// <summary>
        /// Throws when the column value is null or not a string. Any other string falls through to
        /// LaPoste.
        /// </summary>
        public object ConvertColumnToBOProperty(object columnValue)
        {
            IsNotNull(columnValue, nameof(columnValue));
            IsOfType(columnValue.GetType(), nameof(columnValue), typeof(string));

            // The comparison is case-sensitive, so "d" maps to LaPoste.
            switch (columnValue as string)
            {
                case "D":
                    return TordeniaShippingTypeLabelType.DPD;
                case "B":
                    return TordeniaShippingTypeLabelType.BPost;
                default:
                    return TordeniaShippingTypeLabelType.LaPoste;
            }
        }

        /// <summary>
        /// Throws when the value is null or not of the label type. Any value other than DPD or
        /// BPost is written as "L".
        /// </summary>
        public object ConvertBOPropertyToColumn(object propertyValue)
        {
            IsNotNull(propertyValue, nameof(propertyValue));
            IsOfType(propertyValue.GetType(), nameof(propertyValue), typeof(TordeniaShippingTypeLabelType));

            switch ((TordeniaShippingTypeLabelType)propertyValue)
            {
                case TordeniaShippingTypeLabelType.DPD:
                    return "D";
                case TordeniaShippingTypeLabelType.BPost:
                    return "B";
                default:
                    return "L";
            }
        }
    }
    #endregion
}
