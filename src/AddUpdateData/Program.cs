/*
 * Configures one company database in a fixed sequence of steps. The steps add or update user
 * fields, set client extension parameters, add a shipping barcode field on OINV, add two
 * user-defined tables with their objects, and register an incoming payment generator as an
 * extension. Each step opens its own connection from the same constant string and uses it only
 * inside its own block. The parameter, OINV field and extension steps run inside transaction
 * scopes. The first user field step and the table and object step run without one.
 */
using System;
using System.Transactions;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Foundation.Reflection;
using Fensanix.Sbo.Garratec.Data;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions.Tables;
using Fensanix.Sbo.Garratec.NorbeLix.Generators.IncomingPaymentGenerators;
namespace AddUpdateData
{
    class Program
    {
        /// <summary>
        /// Every step below builds its connection from this one string, so the target server and
        /// company database are chosen here alone.
        /// </summary>
        private const string CONNECTION_STRING = "Server=sqlserver.example\\MSSQL11;CompanyDB=Test_20170215;ExtraDb=TORDENIA_Test_20170215;UseTrusted=False;DbUserName=sa;DbPassword=<db-password>;UserName=manager;Password=<password>;Pooling=True;MinPoolSize=2;MaxPoolSize=10;ServerType=MSSQL2012;DBCultureInfo=en-US;LicenseServer=sqlserver.example:30000";

        static void Main(string[] args)
        {
            Console.WriteLine(@"AddUpdateData application started...");

            // add update UDF
            using (var conn = new SboConnection(CONNECTION_STRING))
            {
                conn.Open();
                Console.WriteLine(@"Connection is open to database");

                Console.WriteLine(@"Add update UDF: TordeniaShippingType");
                // Runs with no transaction scope around it, before any of the scoped steps that
                // follow.
                AddUpdateUserFieldsNotInTransaction(conn, typeof(TordeniaShippingTypeEN));
            }

            // add update extension parameters
            using (var scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (var conn = new SboConnection(CONNECTION_STRING))
                {
                    conn.Open();

                    Console.WriteLine(@"Client Parameters");
                    // One provider serves all eight calls below. Each call passes a code, a
                    // description, the same two fixed string arguments, a default value and a
                    // derived short code.
                    TordeniaDbVersionUpdaterProvider clientParameterProvider = new TordeniaDbVersionUpdaterProvider(conn);

                    // The last argument is the parameter code with its first three characters
                    // removed; a code shorter than three characters would make Substring throw.
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.BPOST_FILE_PATH, "EN - BPost file location", "PACKTCPS", "CONVSTR",
                            "C:\\Fensanix\\Labels\\Labelfile.txt", TordeniaExtensionParameterCodesEN.BPOST_FILE_PATH.Substring(3));
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.BPOST_PRINTER, "EN - BPost printer", "PACKTCPS", "CONVSTR",
                            "PDFCreator", TordeniaExtensionParameterCodesEN.BPOST_PRINTER.Substring(3));
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.DPD_OUT_DIR, "EN - DPD output directory", "PACKTCPS", "CONVSTR",
                            "C:\\Fensanix\\Interface\\Out\\DPD", TordeniaExtensionParameterCodesEN.DPD_OUT_DIR.Substring(3));
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.LAPOSTE_OUT_DIR, "EN - La Poste output directory", "PACKTCPS", "CONVSTR",
                            "C:\\Fensanix\\Interface\\Out\\LaPoste", TordeniaExtensionParameterCodesEN.LAPOSTE_OUT_DIR.Substring(3));
                    // The web service user name and password are given an empty default value,
                    // unlike the path and printer parameters.
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.LAPOSTE_WEBSERVICE_USER, "EN - La Poste webservice username", "PACKTCPS", "CONVSTR",
                            "", TordeniaExtensionParameterCodesEN.LAPOSTE_WEBSERVICE_USER.Substring(3));
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.LAPOSTE_WEBSERVICE_PASSWORD, "EN - La Poste webservice userpassword", "PACKTCPS", "CONVSTR",
                            "", TordeniaExtensionParameterCodesEN.LAPOSTE_WEBSERVICE_PASSWORD.Substring(3));
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.LAPOSTE_LABEL_PRINTER, "EN - La Poste printer name for label", "PACKTCPS", "CONVSTR",
                            "PDFCreator", TordeniaExtensionParameterCodesEN.LAPOSTE_LABEL_PRINTER.Substring(3));
                    clientParameterProvider.AddUpdateExtensionParameter(TordeniaExtensionParameterCodesEN.LAPOSTE_DOCUMENT_PRINTER, "EN - La Poste printer name for CN23 document", "PACKTCPS", "CONVSTR",
                            "PDFCreator", TordeniaExtensionParameterCodesEN.LAPOSTE_DOCUMENT_PRINTER.Substring(3));
                }

                // Reached only when all eight parameter calls returned without throwing an
                // exception.
                scope.Complete();
            }

            using (var scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (var conn = new SboConnection(CONNECTION_STRING))
                {
                    conn.Open();
                    Console.WriteLine(@"Add update UDF: ShippingBarcodeType");
                    SboUserFieldMDProvider provider = new SboUserFieldMDProvider(conn);
                    // Adds or updates one user field on the OINV table. Its name, description,
                    // type, size and subtype all come from the ShippingBarcode column constants.
                    provider.AddUpdateUserfield("OINV", new SboColumnDefinitionAttribute(TordeniaSalesInvoiceENTable.Columns.ShippingBarcode.NAME,
                        TordeniaSalesInvoiceENTable.Columns.ShippingBarcode.DESCR, TordeniaSalesInvoiceENTable.Columns.ShippingBarcode.TYPE,
                        TordeniaSalesInvoiceENTable.Columns.ShippingBarcode.SIZE, TordeniaSalesInvoiceENTable.Columns.ShippingBarcode.SUB_TYPE));
                    // Called inside the connection's block, so Complete runs before the connection
                    // is disposed.
                    scope.Complete();
                }
            }

            // The two tables and their objects are written with no transaction scope around them.
            using (var conn = new SboConnection(CONNECTION_STRING))
            {
                conn.Open();

                Console.WriteLine(@"Add update UDT: ShippingBarcodeTable");
                // For each type the table is added or updated first, and the object for the same
                // type second.
                AddUpdateUserDefinedTable(typeof(TordeniaShippingBarcodeEN), conn);
                AddUpdateUserDefinedObject(typeof(TordeniaShippingBarcodeEN), conn);

                Console.WriteLine(@"Add update UDT: CountryCodesForCN23docENTable");
                AddUpdateUserDefinedTable(typeof(TordeniaCountryCodesForCN23docEN), conn);
                AddUpdateUserDefinedObject(typeof(TordeniaCountryCodesForCN23docEN), conn);
            }

            // add update workflows
            using (var scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                // This step uses a TordeniaDbConnectionSql, which AddUpdateExtension accepts
                // through its TordeniaDbConnection parameter.
                using (var sqlConn = new TordeniaDbConnectionSql(CONNECTION_STRING))
                {
                    sqlConn.Open();

                    Console.WriteLine(@"Workflows");
                    // Registers the generator's type under extension code ENNA_IPG with extension
                    // type code IPAY_G.
                    AddUpdateExtension("ENNA_IPG", "NorbeLix Incoming payment generator",
                        typeof(IncomingPaymentNorbeLixGenerator), "IPAY_G", sqlConn);

                }
                scope.Complete();
            }

            Console.WriteLine(@"Done ...");
        }

        /// <summary>
        /// Builds a new provider on each call, bound to the caller's open connection.
        /// </summary>
        private static void AddUpdateUserDefinedTable(Type type, SboConnection conn)
        {
            SboUserTableMDProvider provider = new SboUserTableMDProvider(conn);
            provider.AddUpdateBO(type);
        }
        private static void AddUpdateUserDefinedObject(Type type, SboConnection conn)
        {
            SboUserObjectMDProvider provider = new SboUserObjectMDProvider(conn);

            if (provider.AddUpdateBO(type))
            {
                provider.AddUpdateBO(type);
            }
        }
        private static void TestIncomingPayment(int docEntryInvoice)
        {
            using (var scope = TordeniaDbConnection.GetNewTransactionScope())
            {
                using (var conn = new SboConnection(CONNECTION_STRING))
                {
                    conn.Open();
                    IncomingPaymentNorbeLixGenerator invoiceGen = new IncomingPaymentNorbeLixGenerator(conn);
                    invoiceGen.AddIncomingPayment(null, docEntryInvoice, null, ((int)SboInvoiceType.it_Invoice).ToString());
                }

                scope.Complete();
            }
        }
        /// <summary>
        /// Works as an upsert keyed by code. It looks the extension up, creates one when none is
        /// found, and sets the same fields in both cases before adding or updating. The code is
        /// written only on new records. A second call with the same code therefore takes the update
        /// path.
        /// </summary>
        private static void AddUpdateExtension(string code, string name, Type type, string extensionTypeCode, TordeniaDbConnection conn)
        {
            TordeniaExtensionProvider provider = new TordeniaExtensionProvider(conn);
            TordeniaExtension extension = null;
            try
            {
                bool isNew = false;
                extension = provider.GetBO(code);
                if (extension == null)
                {
                    isNew = true;
                    extension = provider.GetNewBO();
                    extension.Code = code;
                }
                extension.Name = name;
                extension.ExtensionTypeCode = extensionTypeCode;
                // Stores the type as the type-and-assembly name string that ReflectionHelper
                // produces, not as the Type object.
                extension.Type = ReflectionHelper.GetTypeAndAssemblyName(type);

                // Chooses AddBO or UpdateBO by whether GetBO returned null; UpdateBO gets false
                // for both of its flags.
                if (isNew)
                    provider.AddBO(extension);
                else
                    provider.UpdateBO(extension, false, false);
            }
            finally
            {
                // Runs even when the lookup, add or update throws, so any extension object
                // obtained is disposed. It stays null only if neither GetBO nor GetNewBO returned
                // one.
                if (extension != null)
                    extension.Dispose();
            }
        }
        /// <summary>
        /// Accepts any number of types through params, and all of them go to one
        /// AddUpdateUserFields call on a single provider.
        /// </summary>
        private static void AddUpdateUserFieldsNotInTransaction(SboConnection conn, params Type[] types)
        {
            SboUserFieldMDProvider userFieldMDProvider = new SboUserFieldMDProvider(conn);
            try
            {
                userFieldMDProvider.AddUpdateUserFields(types);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// When no workflow has this name, a new script is added. When one exists, it is used only
        /// if its ObjType is "TORDENIA_WFSC"; otherwise nothing is updated or compiled.
        /// </summary>
        private static void AddUpdateWorkflowScript(string executionType, string name, string sourceFilePath, TordeniaDbConnectionSql sqlConn)
        {
            TordeniaWorkflowProvider provider = new TordeniaWorkflowProvider(sqlConn);
            TordeniaWorkflow workflow = provider.GetWorkflowByName(name);

            TordeniaWorkflowScriptProvider scriptProvider = new TordeniaWorkflowScriptProvider(sqlConn);
            TordeniaWorkflowScript script = null;

            if (workflow == null)
            {
                script = scriptProvider.GetNewBO();
                script.Name = name;
                scriptProvider.AddBO(script);
            }
            else
            {
                if (workflow.ObjType == "TORDENIA_WFSC")
                    script = scriptProvider.GetBO(workflow.InternalKey);
            }

            if (script != null)
            {
                script.ExecutionType = executionType;
                scriptProvider.UpdateSourceFromFileAndCompile(script, sourceFilePath, sqlConn);
            }
        }
    }
}
