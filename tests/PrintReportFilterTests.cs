/*
 * These tests check three print-report filters. Each one answers, for an event type and an invoice
 * DocEntry, whether its report should print. The Answers helper joins the three booleans in a
 * fixed order: Belgium, France rembours, then general. Each expectation therefore shows which
 * single filter, if any, accepts that invoice.
 */
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using Fensanix.Sbo.Garratec.NorbeLix.Extensions;
using Xunit;

namespace Fensanix.Sbo.Garratec.NorbeLix.Tests
{
    public class PrintReportFilterTests
    {
        /// <summary>
        /// Invoice 5: the Belgian customer in group 5; invoice 6: a French customer in group 1.
        /// </summary>
        private const string CROSSED_INVOICES = @"
INSERT INTO OINV (DocEntry, DocNum, CardCode, DocCur, DocTotal, GroupNum) VALUES (5, 5005, 'C001', 'EUR', 10, 5), (6, 5006, 'C003', 'EUR', 10, 1);";

        private static string Answers(CompanyDatabase db, TordeniaPrintReportEventType eventType, int docEntry)
        {
            return string.Join(" ",
                PrintReportFilterBelgiumInvoice.PrintReport(eventType, docEntry, db.Connection),
                PrintReportFilterFranceRembours.PrintReport(eventType, docEntry, db.Connection),
                PrintReportFilterGeneralInvoice.PrintReport(eventType, docEntry, db.Connection));
        }

        [Fact]
        public void BelgianInvoiceInGroupOnePrintsOnlyTheBelgiumReport()
        {
            using (var db = new CompanyDatabase())
                Assert.Equal("True False False", Answers(db, TordeniaPrintReportEventType.InvoiceCreated, 1));
        }

        [Fact]
        public void EachFilterPrintsOnlyItsCountryAndGroupPair()
        {
            using (var db = new CompanyDatabase(extraSql: CROSSED_INVOICES))
            {
                Assert.Equal("False True False", Answers(db, TordeniaPrintReportEventType.InvoiceCreated, 2));
                // Invoices 5 and 6 swap the country and group pairs (see CROSSED_INVOICES), so
                // neither country filter accepts them and only the general one does.
                Assert.Equal("False False True", Answers(db, TordeniaPrintReportEventType.InvoiceCreated, 5));
                Assert.Equal("False False True", Answers(db, TordeniaPrintReportEventType.InvoiceCreated, 6));
                // A DocEntry with no invoice gets refused by every filter.
                Assert.Equal("False False False", Answers(db, TordeniaPrintReportEventType.InvoiceCreated, 99));
                // An event value with no name in the enum makes all three filters refuse, even for
                // invoice 1.
                Assert.Equal("False False False", Answers(db, (TordeniaPrintReportEventType)99, 1));
            }
        }
    }
}
