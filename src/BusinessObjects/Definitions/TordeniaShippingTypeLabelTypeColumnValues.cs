/*
 * Pairs each shipping label carrier with the one-letter code that is stored and the text that is
 * shown, as VALUE and DESCR constants in one nested class per carrier.
 */
using System;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects;
namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions
{
    public static class TordeniaShippingTypeLabelTypeColumnValues
    {
        public static class DPD
        {
            public const String VALUE = "D";
            public const String DESCR = "DPD";
        }

        public static class BPost
        {
            public const String VALUE = "B";
            public const String DESCR = "BPost";
        }

        public static class LaPoste
        {
            public const String VALUE = "L";
            public const String DESCR = "La Poste";
        }
    }
}
