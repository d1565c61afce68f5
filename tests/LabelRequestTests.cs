/*
 * These tests build Colissimo label requests with QueryHelper.GenerateRequest from an invoice
 * DocNum, a contract number, a password, a log and a connection. They then check the letter
 * inside: the addressee's country and zip, the product code, the amounts in cents, the parcel
 * weight and the customs declaration. The expected values come from sample.sql, with MORE_INVOICES
 * adding a zip of 98000 under country FR and an item that has no weight. Whether a declaration is
 * sent depends on the country list in [@TORDENIA_EN_CN23], and the last test shows that this list
 * is read again on every call.
 */
using ColissimoSimpleLabelSolution.SimpleLabelSolution;
using Fensanix.Foundation.Diagnostics;
using Xunit;

namespace Fensanix.Sbo.Garratec.NorbeLix.Tests
{
    public class LabelRequestTests
    {
        /// <summary>
        /// DocNum 5007 goes to the French zip 98000; DocNum 5008 holds only an item without weight.
        /// </summary>
        private const string MORE_INVOICES = @"
INSERT INTO OITM (ItemCode, ItemName, SWeight1, U_BNComCod) VALUES ('A300', 'Gift card', 0, NULL);
INSERT INTO OINV (DocEntry, DocNum, CardCode, DocCur, DocTotal, GroupNum) VALUES (7, 5007, 'C003', 'EUR', 20, 5), (8, 5008, 'C003', 'EUR', 15, 5);
INSERT INTO INV1 (DocEntry, ItemCode, Quantity, LineTotal) VALUES (7, 'A100', 1, 20), (8, 'A300', 1, 15);
INSERT INTO INV12 (DocEntry, StreetB, ZipCodeB, CityB, CountryB) VALUES (7, '2 Quai Antoine', '98000', 'Monaco', 'FR'), (8, '8 Rue de Rivoli', '75001', 'Paris', 'FR');";

        private static readonly ILog s_log = LogProvider.GetLogger(typeof(LabelRequestTests));

        /// <summary>
        /// Each call makes a new QueryHelper, so nothing carries over between calls; the last test
        /// reuses one helper on purpose.
        /// </summary>
        private static generateLabelGenerateLabelRequestLetter Letter(CompanyDatabase db, string docNum)
        {
            return new QueryHelper().GenerateRequest(docNum, "user", "secret", s_log, db.Connection).letter;
        }

        [Fact]
        public void OverseasInvoiceIsSentWithItsRegionCodeAndACustomsDeclaration()
        {
            using (var db = new CompanyDatabase())
            {
                var request = new QueryHelper().GenerateRequest("5002", "user", "secret", s_log, db.Connection);
                var letter = request.letter;

                // The contract number and password are the user and secret arguments, passed
                // through unchanged.
                Assert.Equal("user secret PDF_10x15_300dpi", request.contractNumber + " " + request.password + " " + request.outputFormat.outputPrintingType);
                Assert.Equal("RE CDS 97400", letter.addressee.address.countryCode + " " + letter.service.productCode + " " + letter.addressee.address.zipCode);
                Assert.Equal("4000 4000 5002", letter.service.transportationAmount + " " + letter.service.totalAmount + " " + letter.service.orderNumber);
                // Assert.Equal on floats compares exactly, so the weight must come out as
                // precisely 0.35f.
                Assert.Equal(0.35f, letter.parcel.weight);
                Assert.Equal("5002", letter.sender.senderParcelRef);
                Assert.Equal(5, letter.customsDeclarations.contents.category.value);
                // Assert.Single fails unless there is exactly one article, and it returns that
                // article.
                var article = Assert.Single(letter.customsDeclarations.contents.article);
                Assert.Equal("Massage oil 250 ml 1 40 33049900", article.description + " " + article.quantity + " " + article.value + " " + article.hsCode);
            }
        }

        [Fact]
        public void ProductCodeAndDeclarationFollowTheAddresseeCountryAndZip()
        {
            using (var db = new CompanyDatabase(extraSql: MORE_INVOICES))
            {
                // France gives DOS and the other two countries give COLI. The zip 98000 still gets
                // a declaration under FR, which shows the zip counts and not just the country
                // code.
                foreach (var (docNum, expected) in new[] { ("5003", "FR 75001 DOS False"), ("5007", "FR 98000 DOS True"), ("5004", "CH 8001 COLI True"), ("5001", "BE 1000 COLI False") })
                {
                    var letter = Letter(db, docNum);
                    Assert.Equal(expected, string.Join(" ", letter.addressee.address.countryCode, letter.addressee.address.zipCode,
                        letter.service.productCode, letter.customsDeclarations != null));
                }
            }
        }

        [Fact]
        public void FreeInvoiceIsSentInCentsOfItsLineTotalsWithCategoryOne()
        {
            // Setting DocTotal to 0 on DocEntry 4 (DocNum 5004) makes the invoice free.
            using (var db = new CompanyDatabase(extraSql: "UPDATE OINV SET DocTotal = 0 WHERE DocEntry = 4;"))
            {
                var letter = Letter(db, "5004");

                // With a total of zero, both amounts come from the line totals: 80 becomes 8000
                // cents.
                Assert.Equal("8000 8000", letter.service.transportationAmount + " " + letter.service.totalAmount);
                Assert.Equal(1, letter.customsDeclarations.contents.category.value);
            }
        }

        [Fact]
        public void WeightIsSentOnlyWhenPositive()
        {
            using (var db = new CompanyDatabase(extraSql: MORE_INVOICES))
            {
                // The weightSpecified flag follows the XmlSerializer pattern that decides whether
                // weight is sent. It stays false when the only item weighs 0.
                Assert.False(Letter(db, "5008").parcel.weightSpecified);
                Assert.True(Letter(db, "5001").parcel.weightSpecified);
            }
        }

        [Fact]
        public void UnknownDocNumGivesAnEmptyServiceAndTheSenderOnly()
        {
            using (var db = new CompanyDatabase())
            {
                var letter = Letter(db, "9999");

                // An unknown DocNum still yields a letter whose service exists but is empty. The
                // addressee and parcel are null, and only the sender is filled, using the DocNum
                // asked for as its reference.
                Assert.Null(letter.service.productCode);
                Assert.False(letter.service.totalAmountSpecified);
                Assert.Null(letter.addressee);
                Assert.Null(letter.parcel);
                Assert.Equal("FR 9999", letter.sender.address.countryCode + " " + letter.sender.senderParcelRef);
            }
        }

        [Fact]
        public void OneHelperUsedTwiceReadsTheCountryListAsItIsAtEachCall()
        {
            using (var db = new CompanyDatabase())
            {
                var helper = new QueryHelper();

                Assert.NotNull(helper.GenerateRequest("5004", "user", "secret", s_log, db.Connection).letter.customsDeclarations);
                db.Execute("DELETE FROM [@TORDENIA_EN_CN23] WHERE Code = 'CH'");
                Assert.Null(helper.GenerateRequest("5004", "user", "secret", s_log, db.Connection).letter.customsDeclarations);
            }
        }
    }
}
