/*
 * Builds a shipping-label request for one invoice document number by reading the invoice, its
 * lines and a table of country codes through SQL queries. GenerateRequest stores the credentials
 * and document number in fields, then builds the request header and the letter; the letter builder
 * and the sender builder both read those fields. The letter builder fills the amounts, weight and
 * addressee from one aggregated invoice row. It maps French zip codes to overseas territory codes
 * and chooses a product code. If the destination needs a customs declaration, it adds one article
 * per priced invoice line. The CN23 country list is kept in a field that each call clears and
 * refills.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


using ColissimoSimpleLabelSolution.SimpleLabelSolution;

using Fensanix.Foundation.Data;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.Utilities;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables;
using Fensanix.Foundation.Data.SqlClient;

namespace Fensanix.Sbo.Garratec.NorbeLix
{
    /// <summary>
    /// Builds a Colissimo label request for one invoice. Each call reloads the CN23 country list
    /// from the table as it is at that call.
    /// </summary>
    public class QueryHelper
    {
        private string user;
        private string password;

        /// <summary>
        /// Default value only; GenerateRequest overwrites it before either builder reads it.
        /// </summary>
        private string docnum = "1712801";

        /// <summary>
        /// Maps the first three digits of a French zip code to a territory country code. Each
        /// access builds a new dictionary, so changes made to it are lost.
        /// </summary>
        private Dictionary<string, string> DiDepartementsOutreMer {
            get
            {
                return new Dictionary<string, string>(){{"971", "GP"},{"972", "MQ"},{"973", "GF"},{"974", "RE"},{"975", "PM"},{"976", "YT"}};
            }
        }

        private List<string> LiCN23Countries
        {
            get { return this.listOfCN23Countries; }
        }

        /// <summary>
        /// Backing list for LiCN23Countries; InitializeLetter clears and refills it on every call,
        /// so an instance keeps only the list from its latest call.
        /// </summary>
        List<string> listOfCN23Countries = new List<string>();

        /// <summary>
        /// Two-digit zip prefixes that make a French address need a customs declaration. A new list
        /// is created on each access.
        /// </summary>
        private List<string> LiCN23FrZipCodes
        {
            get
            {
                return new List<string>() { "97", "98" };
            }
        }

        #region update

        /// <summary>
        /// Builds the label request for the given invoice
        /// </summary>
        /// <param name="docnum"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="log"></param>
        /// <param name="dbConn"></param>
        public generateLabelGenerateLabelRequest GenerateRequest(string docnum, string user, string password, ILog log, TordeniaDbConnection dbConn)
        {
            // These fields must be set before the two builders run, because InitializeRequest
            // reads user and password, and InitializeLetter and InitializeSender read docnum.
            this.user = user;
            this.password = password;
            this.docnum = docnum;

            var request = InitializeRequest();
            request.letter = InitializeLetter(log, dbConn);

            return request;
        }

        #endregion

        #region CreationPickingCustomer
        private generateLabelGenerateLabelRequest InitializeRequest()
        {
            var request = new generateLabelGenerateLabelRequest();
            request.contractNumber = user;
            request.password = password;
            request.outputFormat = new generateLabelGenerateLabelRequestOutputFormat();
            // Asks for the label as a PDF in the named print format.
            request.outputFormat.outputPrintingType = "PDF_10x15_300dpi";

            return request;
        }

        private generateLabelGenerateLabelRequestLetterSender InitializeSender()
        {
            var sender = new generateLabelGenerateLabelRequestLetterSender();
            // The invoice document number is used as the sender's parcel reference.
            sender.senderParcelRef = docnum;
            sender.address = new generateLabelGenerateLabelRequestLetterSenderAddress();
            sender.address.companyName = "SAMPLE WELLNESS";
            sender.address.line2 = "RETOUR DES COLIS";
            sender.address.line3 = "VIA PFC EXAMPLEVILLE";
            sender.address.countryCode = "FR";
            sender.address.city = "EXAMPLEVILLE CEDEX";
            sender.address.zipCode = "99999";
            sender.address.language = "FR";

            return sender;
        }

        private generateLabelGenerateLabelRequestLetter InitializeLetter(ILog log, TordeniaDbConnection dbConn)
        {
            var letter = new generateLabelGenerateLabelRequestLetter();
            letter.service = new generateLabelGenerateLabelRequestLetterService();

            //CN23COUNTRIES
            string query23 =
                "SELECT " + SqlCommandHelper.EscapeColumnName(TordeniaCountryCodesForCN23docENTable.Columns.Code.NAME) + " " +
                "FROM " + SqlCommandHelper.EscapeTableName(TordeniaCountryCodesForCN23docENTable.NAME);

            //FACTURE
            string query = @"SELECT
                                 CAST(I.DocTotal * 100 as integer) AS 'DocTotal',
                                 I.DocNum, 
                                 CAST(SUM(IT.SWeight1 * I1.Quantity) / 1000 AS decimal(20,6)) AS 'Weight',
                                 CASE WHEN ISNULL(I12.StreetS, '') != '' THEN I.ShipToCode ELSE C.CardName END AS 'CompanyName',
                                 CASE WHEN ISNULL(I12.StreetS, '') != '' THEN I12.StreetS ELSE I12.StreetB END AS 'Street',
                                 CASE WHEN ISNULL(I12.StreetS, '') != '' THEN I12.BlockS ELSE I12.BlockB END AS 'Block',
                                 CASE WHEN ISNULL(I12.StreetS, '') != '' THEN I12.ZipCodeS ELSE I12.ZipCodeB END AS 'ZipCode',
                                 CASE WHEN ISNULL(I12.StreetS, '') != '' THEN I12.CityS ELSE I12.CityB END AS 'City',
                                 CASE WHEN ISNULL(I12.StreetS, '') != '' THEN I12.CountryS ELSE I12.CountryB END AS 'Country',
                                 'FR' AS 'Language',
                                 C.Phone1,
                                 C.Cellular,
                                 C.E_Mail,
                                 CAST(SUM(I1.LineTotal) AS decimal(20,6)) AS 'TransportationAmount'
                             FROM dbo.OINV I
                             LEFT JOIN dbo.INV1 I1 ON I.DocEntry = I1.DocEntry
                             LEFT JOIN dbo.INV12 I12 ON I.DocEntry = I12.DocEntry
                             LEFT JOIN dbo.OITM IT ON I1.ItemCode = IT.ItemCode
                             LEFT JOIN dbo.OCRD C ON I.CardCode = C.CardCode
                             WHERE I.DocNum = @docNum
                             GROUP BY I.DocTotal, I.DocNum, I.ShipToCode, C.CardName, I12.StreetS, I12.StreetB, I12.BlockS, I12.BlockB, I12.ZipCodeS, I12.ZipCodeB, I12.CityS, I12.CityB, I12.CountryS, I12.CountryB, C.Phone1, C.Cellular, C.E_Mail";

            // One row per invoice line with a unit price above zero, so free lines never appear as
            // customs articles. Weight is converted from grams to kilograms and the unit price is
            // LineTotal divided by Quantity.
            string itemsquery = @"SELECT
                                 IT.ItemName,
                                 I1.Quantity,
                                 CAST(IT.SWeight1 / 1000 AS decimal(20,6)),
                                 CAST(I1.LineTotal / I1.Quantity AS decimal(18, 2)),
                                 LEFT(REPLACE(IT.U_BNComCod, ' ', ''), 8),
                                 'NL'
                             FROM dbo.OINV I
                             LEFT JOIN dbo.INV1 I1 ON I.DocEntry = I1.DocEntry
                             LEFT JOIN dbo.OITM IT ON I1.ItemCode = IT.ItemCode
                             WHERE I.DocNum = @docNum AND CAST(I1.LineTotal / I1.Quantity AS decimal(18, 2)) > 0";

            // The same parameter list is passed to both invoice queries.
            var queryParameters = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("@docNum", docnum)
            };

            // Cleared first so countries read by an earlier call on this instance do not carry
            // over.
            listOfCN23Countries.Clear();
            using (var rs23 = SboRecordsetHelper.RunQuery(log, query23, dbConn))
            {
                while (!rs23.EoF)
                {
                    // Codes are trimmed so that padded column values still match the trimmed
                    // country codes used later.
                    listOfCN23Countries.Add(rs23.GetTypedValue<string>(0).Trim());
                    rs23.MoveNext();
                }
            }

            using (var rs = SboRecordsetHelper.RunQuery(log, query, dbConn, queryParameters))
            {
                // If no invoice row comes back, the letter is returned with an empty service, no
                // parcel or addressee, and only the sender filled in.
                if (!rs.EoF)
                {
                    letter.service.depositDate = DateTime.Now;
                    letter.service.mailBoxPicking = false;
                    // Column 0 is DocTotal in cents, cast to integer by the query; for example,
                    // 12.34 becomes 1234.
                    letter.service.transportationAmount = rs.GetTypedValue<int>(0);
                    letter.service.transportationAmountSpecified = true;

                    // Set only from the transportation amount check; the customs category below
                    // reads it.
                    bool freeOfCharge = false;
                    if (letter.service.transportationAmount == 0)
                    {
                        freeOfCharge = true;
                        // Column 13 holds the summed line total as a decimal, so it is turned
                        // into cents like column 0.
                        letter.service.transportationAmount = Convert.ToInt32(Convert.ToDecimal(rs[13]) * 100);
                    }

                    // The total is read from column 0 again and gets the same zero fallback as the
                    // transportation amount.
                    letter.service.totalAmount = rs.GetTypedValue<int>(0);
                    letter.service.totalAmountSpecified = true;

                    if (letter.service.totalAmount == 0)
                    {
                        letter.service.totalAmount = Convert.ToInt32(Convert.ToDecimal(rs[13]) * 100);
                    }
                    letter.service.orderNumber = rs.GetTypedValue<int>(1).ToString();
                    letter.service.commercialName = "SAMPLE WELLNESS";

                    letter.parcel = new generateLabelGenerateLabelRequestLetterParcel();
                    // Column 2 is the sum of item weight times quantity divided by 1000. The
                    // weight is flagged as specified only when it is positive, so a zero weight is
                    // left out of the request.
                    letter.parcel.weight = (float)Convert.ToDecimal(rs[2]);
                    letter.parcel.weightSpecified = letter.parcel.weight > 0;

                    letter.addressee = new generateLabelGenerateLabelRequestLetterAddressee();
                    letter.addressee.address = new generateLabelGenerateLabelRequestLetterAddresseeAddress();
                    letter.addressee.address.companyName = rs.GetTypedValue<string>(3);

                    // line1 is filled only when the block text is non-blank; the street always
                    // goes to line2.
                    if (!string.IsNullOrWhiteSpace(rs.GetTypedValue<string>(5)))
                    {
                        letter.addressee.address.line1 = rs.GetTypedValue<string>(5);
                    }
                    letter.addressee.address.line2 = rs.GetTypedValue<string>(4);
                    letter.addressee.address.city = rs.GetTypedValue<string>(7);
                    letter.addressee.address.countryCode = rs.GetTypedValue<string>(8);
                    // Removes a country prefix from the zip code; for example, country "BE" with
                    // zip "BE-1000" gives "1000".
                    letter.addressee.address.zipCode = rs.GetTypedValue<string>(6).Replace(letter.addressee.address.countryCode + "-", string.Empty).Trim();
                    letter.addressee.address.phoneNumber = rs.GetTypedValue<string>(10);
                    letter.addressee.address.mobileNumber = rs.GetTypedValue<string>(11);
                    letter.addressee.address.email = rs.GetTypedValue<string>(12);
                    letter.addressee.address.language = "FR";

                    // Zip "97200" in FR matches prefix "97" and key "972", so the country becomes
                    // "MQ" with product "CDS". Zip "98800" matches "98" but has no "988" key, so
                    // it stays FR with "DOS". Any non-FR country gets "COLI".
                    if (letter.addressee.address.countryCode.Equals("FR", StringComparison.OrdinalIgnoreCase))
                    {
                        if (LiCN23FrZipCodes.Contains(letter.addressee.address.zipCode.Substring(0, 2)) && DiDepartementsOutreMer.ContainsKey(letter.addressee.address.zipCode.Substring(0, 3)))
                        {
                            letter.addressee.address.countryCode = DiDepartementsOutreMer[letter.addressee.address.zipCode.Substring(0, 3)];
                            letter.service.productCode = "CDS";
                        }
                        else
                        {
                            letter.service.productCode = "DOS";
                        }
                    }
                    else
                    {
                        letter.service.productCode = "COLI";
                    }

                    // A remapped territory code such as "MQ" needs a declaration only if it is in
                    // the CN23 table. An address still marked FR with zip prefix 97 or 98, like
                    // "98800", always gets one through the second clause.
                    if (LiCN23Countries.Contains(letter.addressee.address.countryCode) || (letter.addressee.address.countryCode.Equals("FR", StringComparison.OrdinalIgnoreCase) && LiCN23FrZipCodes.Contains(letter.addressee.address.zipCode.Substring(0, 2))))
                    {
                        letter.customsDeclarations = new generateLabelGenerateLabelRequestLetterCustomsDeclarations();
                        letter.customsDeclarations.includeCustomsDeclarations = true;
                        letter.customsDeclarations.contents = new generateLabelGenerateLabelRequestLetterCustomsDeclarationsContents();

                        List<generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsArticle> tempContentsList = new List<generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsArticle>();

                        using (var rsItems = SboRecordsetHelper.RunQuery(log, itemsquery, dbConn, queryParameters))
                        {
                            while (!rsItems.EoF)
                            {
                                generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsArticle article = new generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsArticle();
                                article.description = rsItems.GetTypedValue<string>(0);
                                // Quantity, unit weight and unit price come from columns 1 to 3 of
                                // the items query; the HS code is the item's code with spaces
                                // removed, cut to 8 characters.
                                article.quantity = Convert.ToInt32(rsItems[1]);
                                article.weight = (float)Convert.ToDecimal(rsItems[2]);
                                article.value = (float)Convert.ToDecimal(rsItems[3]);
                                article.hsCode = rsItems.GetTypedValue<string>(4);
                                article.originCountry = "FR";
                                tempContentsList.Add(article);
                                rsItems.MoveNext();
                            }
                        }

                        letter.customsDeclarations.contents.category = new generateLabelGenerateLabelRequestLetterCustomsDeclarationsContentsCategory();
                        // Category 5 is the default; it changes to 1 only when column 0 was zero,
                        // that is, when the invoice total was zero.
                        letter.customsDeclarations.contents.category.value = 5;

                        if (freeOfCharge)
                        {
                            letter.customsDeclarations.contents.category.value = 1;
                        }

                        letter.customsDeclarations.contents.article = tempContentsList.ToArray();
                    }
                }
            }

            // The sender is added last, whether or not the invoice row was found.
            letter.sender = InitializeSender();
            return letter;
        }


        #endregion CreationPickingCustomer
    }
}
