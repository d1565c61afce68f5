/*
 * Each test checks the incoming-payment generator against a new company database that
 * CompanyDatabase fills with sample.sql, plus extra rows where a test needs them. One test reaches
 * the generator through the extension registered under the code ENNA_IPG. It creates the generator
 * by reflection and sets its connection afterwards. The other tests construct
 * IncomingPaymentNorbeLixGenerator directly. Every call passes an invoice DocEntry and the base
 * type "13". The returned key is then used to read the ORCT header, the RCT1 cheque rows and the
 * RCT2 invoice rows it wrote.
 */
using System;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Sbo.Garratec.Data.Generators.IncomingPaymentGenerators;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.NorbeLix.Generators.IncomingPaymentGenerators;
using Xunit;

namespace Fensanix.Sbo.Garratec.NorbeLix.Tests
{
    public class IncomingPaymentTests
    {
        /// <summary>
        /// Invoice 5 is in group 5 with neither a cheque nor a card reference.
        /// </summary>
        private const string NO_METHOD_INVOICE = "INSERT INTO OINV (DocEntry, DocNum, CardCode, DocCur, DocTotal, GroupNum) VALUES (5, 5005, 'C002', 'EUR', 20, 5);";

        [Fact]
        public void RegisteredExtensionBooksTheChequeOfAnInvoice()
        {
            using (var db = new CompanyDatabase())
            {
                // The stored Type string must be one that Type.GetType can resolve from here,
                // because Type.GetType gives null for a name it cannot find; SetupTests checks the
                // same value.
                var extension = new TordeniaExtensionProvider(db.Connection).GetBO("ENNA_IPG");
                var generator = (IIncomingPaymentGenerator)Activator.CreateInstance(Type.GetType(extension.Type));
                ((SboProvider)generator).Connection = db.Connection;

                // A null key means nothing was booked. The key is ORCT.DocEntry and the DocNum of
                // the RCT1 and RCT2 rows.
                int? key = generator.AddIncomingPayment(null, 1, null, "13");

                Assert.Equal("C001 123456", db.Scalar($"SELECT CardCode || ' ' || Comments FROM ORCT WHERE DocEntry = {key}"));
                // SQLite's || concatenation turns the REAL sum into text, so 60.5 appears as
                // written.
                Assert.Equal("BE-KBC 123456 60.5", db.Scalar($"SELECT BankCode || ' ' || CheckNum || ' ' || CheckSum FROM RCT1 WHERE DocNum = {key}"));
                // With a single RCT2 row, group_concat gives just "1 13", which is invoice 1 with
                // the base type passed in.
                Assert.Equal("1 13", db.Scalar($"SELECT group_concat(DocEntry || ' ' || InvType) FROM RCT2 WHERE DocNum = {key}"));
            }
        }

        [Fact]
        public void CardAndPaymentTermsAreBookedAsTransfersOfTheTotal()
        {
            using (var db = new CompanyDatabase())
            {
                var generator = new IncomingPaymentNorbeLixGenerator(db.Connection);

                // Each expectation is "TrsfrAcct TrsfrRef TrsfrSum". Invoice 3 has no transfer
                // reference, so IFNULL leaves two spaces in a row, and its sum is 0.0.
                foreach (var (docEntry, expected) in new[] { (2, "405000 VISA-7781 40.0"), (3, "404200  0.0"), (4, "402000  80.0") })
                {
                    int? key = generator.AddIncomingPayment(null, docEntry, null, "13");
                    Assert.Equal(expected, db.Scalar($"SELECT TrsfrAcct || ' ' || IFNULL(TrsfrRef, '') || ' ' || TrsfrSum FROM ORCT WHERE DocEntry = {key}"));
                    Assert.Equal(docEntry.ToString(), db.Scalar($"SELECT group_concat(DocEntry) FROM RCT2 WHERE DocNum = {key}"));
                }
                // These three payments are counted across the whole database, and none of them may
                // add a cheque line.
                Assert.Equal("0", db.Scalar("SELECT COUNT(*) FROM RCT1"));
            }
        }

        [Fact]
        public void NothingIsBookedForAnotherGroupBaseTypeOrAMissingInvoice()
        {
            using (var db = new CompanyDatabase(extraSql: NO_METHOD_INVOICE))
            {
                var generator = new IncomingPaymentNorbeLixGenerator(db.Connection);

                Assert.Null(generator.AddIncomingPayment(null, 5, null, "13"));
                Assert.Null(generator.AddIncomingPayment(null, 1, null, "17"));
                Assert.Null(generator.AddIncomingPayment(null, 99, null, "13"));
                Assert.Equal("0", db.Scalar("SELECT COUNT(*) FROM ORCT"));
            }
        }

        [Fact]
        public void AChequeReferenceThatIsNoWholeNumberThrowsAndWritesNothing()
        {
            using (var db = new CompanyDatabase(extraSql: "UPDATE OINV SET U_Cheque = 'CHQ-12' WHERE DocEntry = 1;"))
            {
                var generator = new IncomingPaymentNorbeLixGenerator(db.Connection);

                Assert.Throws<FormatException>(() => generator.AddIncomingPayment(null, 1, null, "13"));
                Assert.Equal("0", db.Scalar("SELECT COUNT(*) FROM ORCT"));
            }
        }
    }
}
