/*
 * Creates an incoming customer payment that settles one sales invoice in full, inside a
 * transaction scope. It accepts only invoice base documents, loads the invoice, and picks one
 * payment form. A cheque is used if the invoice carries a cheque number, a transfer if it carries
 * a card reference, and a transfer to a term-specific account if its payment terms match one of
 * the two codes in Definitions. Every form pays the invoice's DocTotal against that invoice's
 * DocEntry. The new payment's key is returned, or null when no payment is created.
 */
using System;
using System.Transactions;
using Fensanix.Foundation.Collections;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Sbo.Garratec.Data.Generators.IncomingPaymentGenerators;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.NorbeLix.Generators.IncomingPaymentGenerators
{
    public class IncomingPaymentNorbeLixGenerator : SboProvider, IIncomingPaymentGenerator
    {
        #region Private fields

        /// <summary>
        /// Logger named after the declaring type, found through reflection so the line needs no
        /// type name.
        /// </summary>
        private static readonly Foundation.Diagnostics.ILog s_log =
            Foundation.Diagnostics.LogProvider.GetLogger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Ctors

        public IncomingPaymentNorbeLixGenerator()
        {
        }

        /// <summary>
        /// Stores the connection in the inherited Connection property; the parameterless
        /// constructor leaves it unset.
        /// </summary>
        public IncomingPaymentNorbeLixGenerator(SboConnection connection)
        {
            Connection = connection;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns null in three cases: a non-invoice baseType, an invoice that cannot be found, or
        /// an invoice that matches none of the four payment forms.
        /// </summary>
        public int? AddIncomingPayment(TordeniaDictionary<string, TordeniaParameterValue> parameters, int baseEntry, int? baseLine, string baseType)
        {
            int? result = null;
            // baseType must be the decimal text of it_Invoice's integer value; any other text,
            // including null, is logged and rejected before a transaction is opened.
            if (baseType != ((int)SboInvoiceType.it_Invoice).ToString())
            {
                s_log.InfoFormat("The baseType '{0}' is not supported. No payment will be added.", baseType);
                return null;
            }

            // The read and the add share one scope. Complete is reached even when no branch adds a
            // payment. If an exception escapes first, the scope is disposed without Complete and
            // the work is rolled back.
            using (TransactionScope scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                var incomingPaymentProvider = new TordeniaIncomingPaymentProvider(SboConnection);

                using (var invoice = new TordeniaSalesInvoiceProvider(SboConnection).GetBO(baseEntry))
                {
                    if (invoice != null)
                    {
                        // Convert.ToString returns an empty string for null or DBNull, so a
                        // missing user field counts as empty in the checks below.
                        var U_Cheque = Convert.ToString(invoice[TordeniaDocumentENTable.Cheque.NAME]);
                        var U_Visacard = Convert.ToString(invoice[TordeniaDocumentENTable.Visacard.NAME]);
                        var PaymentGroupCode = invoice.PaymentGroupCode;
                        // The branches are tried in order, so an invoice with both a cheque number
                        // and a card reference only gets a cheque payment.
                        if (!string.IsNullOrEmpty(U_Cheque))
                        {
                            using (var incP = incomingPaymentProvider.GetNewBO())
                            {
                                incP.CardCode = invoice.CardCode;
                                // The payment date is the current local time, not the invoice
                                // date.
                                incP.DocDate = DateTime.Now;
                                incP.DocCurrency = invoice.DocCurrency;
                                incP.Remarks = U_Cheque;

                                incP.DocType = SboPaymentDocType.it_PaymentDocCustomer;

                                SboPaymentInvoice invP = incomingPaymentProvider.GetNewAddedInvoiceLine(incP);
                                invP.DocEntry = invoice.DocEntry;
                                invP.InvoiceType = SboInvoiceType.it_Invoice;

                                SboPaymentCheck chcP = incomingPaymentProvider.GetNewAddedCheckLine(incP);
                                chcP.BankCode = Convert.ToString(invoice[TordeniaDocumentENTable.Bankcode.NAME]);
                                // The cheque number is parsed from the same text written to
                                // Remarks. Non-numeric text throws FormatException here, which
                                // leaves the scope uncompleted.
                                chcP.CheckNumber = Convert.ToInt32(U_Cheque);
                                // One cheque line covers the whole invoice total, so a partly paid
                                // invoice is still charged its full DocTotal.
                                chcP.CheckSum = invoice.DocTotal;

                                s_log.InfoFormat(
                                    "Cheque payment for invoice {0} and bankcode '{1}'; checknumber {2}; checksum {3}; DocCurrency on invoice {4}",
                                    invoice.DocEntry, chcP.BankCode, chcP.CheckNumber, chcP.CheckSum, invoice.DocCurrency);
                                // AddBO's return value is converted to int and becomes the
                                // method's result.
                                result = Convert.ToInt32(incomingPaymentProvider.AddBO(incP));
                            }
                        }
                        else if (!string.IsNullOrEmpty(U_Visacard))
                        {
                            using (var incP = incomingPaymentProvider.GetNewBO())
                            {
                                incP.CardCode = invoice.CardCode;
                                incP.DocDate = DateTime.Now;
                                incP.DocCurrency = invoice.DocCurrency;
                                incP.Remarks = U_Visacard;
                                incP.DocType = SboPaymentDocType.it_PaymentDocCustomer;

                                // Card payments are posted as a bank transfer to a fixed account,
                                // with the card field as the transfer reference. The transfer sum
                                // is the full invoice total.
                                incP.TransferAccount = "405000";
                                incP.TransferDate = DateTime.Now;
                                incP.TransferReference = U_Visacard;
                                incP.TransferSum = invoice.DocTotal;

                                SboPaymentInvoice invP = incomingPaymentProvider.GetNewAddedInvoiceLine(incP);
                                invP.DocEntry = invoice.DocEntry;
                                invP.InvoiceType = SboInvoiceType.it_Invoice;

                                result = Convert.ToInt32(incomingPaymentProvider.AddBO(incP));
                            }
                        }
                        else if (PaymentGroupCode == Definitions.PAYMENTTERM_FREE)
                        {
                            using (var incP = incomingPaymentProvider.GetNewBO())
                            {
                                incP.CardCode = invoice.CardCode;
                                incP.DocDate = DateTime.Now;
                                incP.DocCurrency = invoice.DocCurrency;
                                incP.DocType = SboPaymentDocType.it_PaymentDocCustomer;

                                // Same transfer shape as the card branch, but with a different
                                // fixed account and no reference.
                                incP.TransferAccount = "404200";
                                incP.TransferDate = DateTime.Now;
                                incP.TransferSum = invoice.DocTotal;

                                SboPaymentInvoice invP = incomingPaymentProvider.GetNewAddedInvoiceLine(incP);
                                invP.DocEntry = invoice.DocEntry;
                                invP.InvoiceType = SboInvoiceType.it_Invoice;

                                result = Convert.ToInt32(incomingPaymentProvider.AddBO(incP));
                            }
                        }
                        else if (PaymentGroupCode == Definitions.PAYMENTTERM_PRODCOM)
                        {
                            using (var incP = incomingPaymentProvider.GetNewBO())
                            {
                                incP.CardCode = invoice.CardCode;
                                incP.DocDate = DateTime.Now;
                                incP.DocCurrency = invoice.DocCurrency;
                                incP.DocType = SboPaymentDocType.it_PaymentDocCustomer;

                                // Differs from the branch above only in the transfer account.
                                incP.TransferAccount = "402000";
                                incP.TransferDate = DateTime.Now;
                                incP.TransferSum = invoice.DocTotal;

                                SboPaymentInvoice invP = incomingPaymentProvider.GetNewAddedInvoiceLine(incP);
                                invP.DocEntry = invoice.DocEntry;
                                invP.InvoiceType = SboInvoiceType.it_Invoice;

                                result = Convert.ToInt32(incomingPaymentProvider.AddBO(incP));
                            }
                        }
                    }
                }
                scope.Complete();
            }
            return result;
        }
        #endregion Public Methods

        #region Private

        /// <summary>
        /// Payment-terms codes that trigger a transfer payment even when the invoice has no cheque
        /// or card field.
        /// </summary>
        private class Definitions
        {
            public const int PAYMENTTERM_FREE = 15;
            public const int PAYMENTTERM_PRODCOM = 10;
        }

        #endregion Private
    }
}
