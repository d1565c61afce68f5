// Stand-in for the host add-on's providers (Fensanix.Sbo.Garratec.Data.Providers): extension
// parameters, extensions, workflow scripts, sales invoices and incoming payments, kept in the
// company database.
using System;
using System.Collections.Generic;
using System.IO;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using Microsoft.Data.Sqlite;

namespace Fensanix.Sbo.Garratec.Data.Providers
{
    public class TordeniaDbVersionUpdaterProvider
    {
        private readonly TordeniaDbConnection _conn;

        public TordeniaDbVersionUpdaterProvider(TordeniaDbConnection conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// Adds the parameter with the default as its value; an existing one gets the other
        /// columns updated and keeps its value.
        /// </summary>
        public void AddUpdateExtensionParameter(string code, string name, string group, string convertor, string defaultValue, string shortCode)
        {
            _conn.Execute("INSERT INTO TORDENIA_EXPA (Code, Name, GroupCode, Convertor, Value, ShortCode) VALUES (@code, @name, @group, @convertor, @value, @shortCode) " +
                          "ON CONFLICT (Code) DO UPDATE SET Name = excluded.Name, GroupCode = excluded.GroupCode, Convertor = excluded.Convertor, ShortCode = excluded.ShortCode",
                ("@code", code), ("@name", name), ("@group", group), ("@convertor", convertor), ("@value", defaultValue), ("@shortCode", shortCode));
        }
    }

    public class TordeniaExtensionProvider
    {
        private readonly TordeniaDbConnection _conn;

        public TordeniaExtensionProvider(TordeniaDbConnection conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// The extension with this code, or null.
        /// </summary>
        public TordeniaExtension GetBO(string code)
        {
            using (SqliteCommand command = _conn.CreateCommand("SELECT Code, Name, ExtTypeCode, Type FROM TORDENIA_EXTN WHERE Code = @code", ("@code", code)))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                return new TordeniaExtension
                {
                    Code = reader.GetString(0),
                    Name = reader.GetValue(1) as string,
                    ExtensionTypeCode = reader.GetValue(2) as string,
                    Type = reader.GetValue(3) as string
                };
            }
        }

        public TordeniaExtension GetNewBO()
        {
            return new TordeniaExtension();
        }

        public void AddBO(TordeniaExtension extension)
        {
            _conn.Execute("INSERT INTO TORDENIA_EXTN (Code, Name, ExtTypeCode, Type) VALUES (@code, @name, @typeCode, @type)",
                ("@code", extension.Code), ("@name", extension.Name), ("@typeCode", extension.ExtensionTypeCode), ("@type", extension.Type));
        }

        /// <summary>
        /// Writes the extension's columns. The two flags of the add-on's signature change nothing
        /// here.
        /// </summary>
        public void UpdateBO(TordeniaExtension extension, bool flag1, bool flag2)
        {
            _conn.Execute("UPDATE TORDENIA_EXTN SET Name = @name, ExtTypeCode = @typeCode, Type = @type WHERE Code = @code",
                ("@code", extension.Code), ("@name", extension.Name), ("@typeCode", extension.ExtensionTypeCode), ("@type", extension.Type));
        }
    }

    public class TordeniaWorkflowProvider
    {
        private readonly TordeniaDbConnection _conn;

        public TordeniaWorkflowProvider(TordeniaDbConnectionSql conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// The workflow with this name, or null. Every stored workflow script is a workflow of
        /// type TORDENIA_WFSC.
        /// </summary>
        public TordeniaWorkflow GetWorkflowByName(string name)
        {
            using (SqliteCommand command = _conn.CreateCommand("SELECT ObjType, InternalKey FROM TORDENIA_WORK WHERE Name = @name", ("@name", name)))
            using (SqliteDataReader reader = command.ExecuteReader())
                return reader.Read() ? new TordeniaWorkflow { ObjType = reader.GetString(0), InternalKey = reader.GetInt32(1) } : null;
        }
    }

    public class TordeniaWorkflowScriptProvider
    {
        private readonly TordeniaDbConnection _conn;

        public TordeniaWorkflowScriptProvider(TordeniaDbConnectionSql conn)
        {
            _conn = conn;
        }

        public TordeniaWorkflowScript GetNewBO()
        {
            return new TordeniaWorkflowScript();
        }

        public void AddBO(TordeniaWorkflowScript script)
        {
            script.InternalKey = Convert.ToInt32(_conn.Scalar("INSERT INTO TORDENIA_WFSC (Name, ExecutionType) VALUES (@name, @executionType) RETURNING InternalKey",
                ("@name", script.Name), ("@executionType", script.ExecutionType)));
        }

        public TordeniaWorkflowScript GetBO(int internalKey)
        {
            using (SqliteCommand command = _conn.CreateCommand("SELECT Name, ExecutionType FROM TORDENIA_WFSC WHERE InternalKey = @key", ("@key", internalKey)))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                return new TordeniaWorkflowScript { InternalKey = internalKey, Name = reader.GetValue(0) as string, ExecutionType = reader.GetValue(1) as string };
            }
        }

        /// <summary>
        /// Stores the script with the file's text as its source. The add-on's script compiler is
        /// not rebuilt here: nothing is compiled.
        /// </summary>
        public void UpdateSourceFromFileAndCompile(TordeniaWorkflowScript script, string sourceFilePath, TordeniaDbConnectionSql conn)
        {
            conn.Execute("UPDATE TORDENIA_WFSC SET Name = @name, ExecutionType = @executionType, Source = @source WHERE InternalKey = @key",
                ("@key", script.InternalKey), ("@name", script.Name), ("@executionType", script.ExecutionType), ("@source", File.ReadAllText(sourceFilePath)));
        }
    }

    public class TordeniaSalesInvoiceProvider
    {
        private readonly TordeniaDbConnection _conn;

        public TordeniaSalesInvoiceProvider(TordeniaDbConnection conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// The OINV row with this DocEntry, or null.
        /// </summary>
        public TordeniaSalesInvoice GetBO(int docEntry)
        {
            using (SqliteCommand command = _conn.CreateCommand("SELECT * FROM OINV WHERE DocEntry = @docEntry", ("@docEntry", docEntry)))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return null;
                var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < reader.FieldCount; i++)
                    row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                return new TordeniaSalesInvoice(row);
            }
        }
    }

    public class TordeniaIncomingPaymentProvider
    {
        private readonly TordeniaDbConnection _conn;

        public TordeniaIncomingPaymentProvider(SboConnection conn)
        {
            _conn = conn;
        }

        public TordeniaIncomingPayment GetNewBO()
        {
            return new TordeniaIncomingPayment();
        }

        public SboPaymentInvoice GetNewAddedInvoiceLine(TordeniaIncomingPayment payment)
        {
            var line = new SboPaymentInvoice();
            payment.InvoiceLines.Add(line);
            return line;
        }

        public SboPaymentCheck GetNewAddedCheckLine(TordeniaIncomingPayment payment)
        {
            var line = new SboPaymentCheck();
            payment.CheckLines.Add(line);
            return line;
        }

        /// <summary>
        /// Writes the payment (ORCT) with its invoice lines (RCT2) and cheque lines (RCT1) in one
        /// transaction and returns its new key. As in the ERP, only a customer payment settles
        /// invoices: an account payment keeps no invoice lines.
        /// </summary>
        public int AddBO(TordeniaIncomingPayment payment)
        {
            using (SqliteTransaction transaction = _conn.BeginTransaction())
            {
                int key = Convert.ToInt32(_conn.Scalar(
                    "INSERT INTO ORCT (CardCode, DocDate, DocCurr, DocType, Comments, TrsfrAcct, TrsfrDate, TrsfrRef, TrsfrSum) " +
                    "VALUES (@card, @date, @currency, @type, @remarks, @account, @transferDate, @reference, @sum) RETURNING DocEntry",
                    ("@card", payment.CardCode), ("@date", payment.DocDate), ("@currency", payment.DocCurrency), ("@type", payment.DocType.ToString()),
                    ("@remarks", payment.Remarks), ("@account", payment.TransferAccount), ("@transferDate", payment.TransferDate),
                    ("@reference", payment.TransferReference), ("@sum", payment.TransferSum)));
                foreach (var line in payment.DocType == SboPaymentDocType.it_PaymentDocCustomer ? payment.InvoiceLines : new List<SboPaymentInvoice>())
                {
                    _conn.Execute("INSERT INTO RCT2 (DocNum, DocEntry, InvType) VALUES (@key, @docEntry, @type)",
                        ("@key", key), ("@docEntry", line.DocEntry), ("@type", (int)line.InvoiceType));
                }
                foreach (var line in payment.CheckLines)
                {
                    _conn.Execute("INSERT INTO RCT1 (DocNum, BankCode, CheckNum, CheckSum) VALUES (@key, @bank, @number, @sum)",
                        ("@key", key), ("@bank", line.BankCode), ("@number", line.CheckNumber), ("@sum", line.CheckSum));
                }
                transaction.Commit();
                return key;
            }
        }
    }
}
