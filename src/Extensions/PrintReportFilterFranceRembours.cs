/*
 * Decides whether a report is printed for a sales invoice event. It looks up the country of the
 * invoice's business partner and the invoice's GroupNum, and prints only for country "FR" with
 * group 5. PrintReport picks a query by event type, runs it on the given connection and reads the
 * first row. GetCountryForSalesInvoice builds that query from the invoice's DocEntry. Any event
 * other than InvoiceCreated, and any invoice with no matching row, gives false.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.SqlClient;
using Fensanix.Foundation.Data.Sbo.Utilities;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using static Fensanix.Sbo.Garratec.Data.BusinessObjects.TordeniaPrintReportEventType;

namespace Fensanix.Sbo.Garratec.NorbeLix.Extensions
{
    public class PrintReportFilterFranceRembours
    {
        private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// These column names are used both to build the SELECT list and to read the result, which
        /// keeps the two in step.
        /// </summary>
        private static string bp_cntry = "Country";
        private static string in_grpNum = "GroupNum";
        private static string frCtryCod = "FR";
        private static int frGrCod = 5;

        public static bool PrintReport(TordeniaPrintReportEventType eventType, int key, TordeniaDbConnection dbConn)
        {
            string query = null;
            switch (eventType)
            {
                case InvoiceCreated:
                    query = GetCountryForSalesInvoice(key);
                    break;
                default:
                    // Unsupported events are logged and rejected before any query runs.
                    s_log.WarnFormat("The event type {0} is not supported by this report filter for key '{1}' and value '{2}'. Therefore the report will not be printed.", eventType, key, dbConn);
                    return false;
            }

            if (!string.IsNullOrEmpty(query))
            {
                using (ISboRecordset rs = SboRecordsetHelper.RunQuery(s_log, query, dbConn))
                {
                    // Only the first row is read; EoF means no invoice with that DocEntry joined
                    // to a partner, which yields false.
                    if (!rs.EoF)
                    {
                        string country = rs.GetTypedValue<string>(bp_cntry);
                        int grNum = rs.GetTypedValue<int>(in_grpNum);
                        // For example, Country "FR" with GroupNum 5 prints, while "FR" with 1 or
                        // "BE" with 5 does not.
                        if (country == frCtryCod && grNum == frGrCod)
                            return true;
                    }

                    return false;
                }
            }
            else
                return false;
        }

        public static string GetCountryForSalesInvoice(int docKey)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT  ");
            SqlCommandHelper.AddTableColumnName(sb, "OCRD", bp_cntry);
            sb.Append(" , ");
            SqlCommandHelper.AddTableColumnName(sb, "OINV", in_grpNum);
            sb.Append(" FROM ");
            sb.Append(SqlCommandHelper.EscapeTableName("OCRD"));
            sb.Append(" INNER JOIN ");
            sb.Append(SqlCommandHelper.EscapeTableName("OINV"));
            sb.Append(" ON ");
            SqlCommandHelper.AddTableColumnName(sb, "OINV", "CardCode");
            sb.Append(" = ");
            SqlCommandHelper.AddTableColumnName(sb, "OCRD", "CardCode");
            sb.Append(" WHERE ");
            SqlCommandHelper.AddTableColumnName(sb, "OINV", "DocEntry");
            sb.Append(" = ");
            // The key is formatted with the invariant culture, so the numeric literal does not
            // depend on the machine's culture settings.
            sb.Append(SqlCommandHelper.FormatAndEscapeColumnValue(docKey, CultureInfo.InvariantCulture));
            return sb.ToString();
        }
    }
}
