/*
 * Numbers the three label types with distinct powers of two, so a bitwise OR such as DPD plus
 * BPost giving 3 stays unambiguous.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects
{
    public enum TordeniaShippingTypeLabelType
    {
        DPD = 1,
        BPost = 2,
        LaPoste = 4
    }
}
