/*
 * These tests check, without a database, how a shipping type's label type maps to the
 * single-letter code stored in U_TORDENIA_EN_LABL. They also check that the convertor rejects null
 * and values of the wrong type in both directions.
 */
using System;
using System.Reflection;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Convertors;
using SAPbobsCOM;
using Xunit;

namespace Fensanix.Sbo.Garratec.NorbeLix.Tests
{
    public class ShippingLabelTypeTests
    {
        [Fact]
        public void LabelTypeReadsTheStoredCodeAndStoresTheCarrierCode()
        {
            var erpShippingType = new ShippingTypes();
            erpShippingType["U_TORDENIA_EN_LABL"] = "B";
            // The constructor is not public, so Activator needs the NonPublic flag to wrap the
            // in-memory ShippingTypes.
            var shippingType = (TordeniaShippingTypeEN)Activator.CreateInstance(typeof(TordeniaShippingTypeEN),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { erpShippingType }, null);

            // The stored code "B" reads back as BPost, and setting LaPoste writes "L". These match
            // the codes D, B and L that SetupTests expects in UFD1.
            Assert.Equal(TordeniaShippingTypeLabelType.BPost, shippingType.LabelType);
            shippingType.LabelType = TordeniaShippingTypeLabelType.LaPoste;
            Assert.Equal("L", erpShippingType["U_TORDENIA_EN_LABL"]);
        }

        [Fact]
        public void ConvertorRejectsNullAndValuesOfAnotherType()
        {
            var convertor = new TordeniaShippingTypeLabelTypeConvertor();

            Assert.Throws<ArgumentNullException>(() => convertor.ConvertColumnToBOProperty(null));
            // An int column value and a string property value each give ArgumentException instead
            // of being converted.
            Assert.Throws<ArgumentException>(() => convertor.ConvertColumnToBOProperty(4));
            Assert.Throws<ArgumentNullException>(() => convertor.ConvertBOPropertyToColumn(null));
            Assert.Throws<ArgumentException>(() => convertor.ConvertBOPropertyToColumn("D"));
        }
    }
}
