// Stand-in for the host add-on's data layer (Fensanix.Sbo.Garratec.Data): its connection, the
// business objects and table definitions this extension builds on, and the generator interface.
using System;
using System.Collections.Generic;
using Fensanix.Foundation.Collections;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using SAPbobsCOM;

namespace Fensanix.Sbo.Garratec.Data
{
    public class TordeniaDbConnectionSql : TordeniaDbConnection
    {
        public TordeniaDbConnectionSql(string connectionString) : base(connectionString)
        {
        }
    }
}

namespace Fensanix.Sbo.Garratec.Data.BusinessObjects
{
    public enum TordeniaPrintReportEventType
    {
        InvoiceCreated
    }

    /// <summary>
    /// Wraps an ERP shipping type (table OSHP) and reads or writes its fields by name.
    /// </summary>
    [SboTableDefinition("OSHP", "Shipping types", SboUserTableType.MasterData)]
    public class TordeniaShippingType
    {
        private readonly IShippingTypes _shippingType;

        protected TordeniaShippingType(IShippingTypes shippingType)
        {
            _shippingType = shippingType;
        }

        public object this[string fieldName]
        {
            get { return _shippingType[fieldName]; }
            set { _shippingType[fieldName] = value; }
        }
    }

    public class TordeniaExtension : IDisposable
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ExtensionTypeCode { get; set; }
        /// <summary>
        /// The type-and-assembly name of the class that the host creates for the extension.
        /// </summary>
        public string Type { get; set; }

        public void Dispose()
        {
        }
    }

    public class TordeniaWorkflow
    {
        public string ObjType { get; set; }
        public int InternalKey { get; set; }
    }

    public class TordeniaWorkflowScript
    {
        public int InternalKey { get; set; }
        public string Name { get; set; }
        public string ExecutionType { get; set; }
    }

    /// <summary>
    /// One OINV row; the indexer reads any of its columns.
    /// </summary>
    public class TordeniaSalesInvoice : IDisposable
    {
        private readonly Dictionary<string, object> _row;

        internal TordeniaSalesInvoice(Dictionary<string, object> row)
        {
            _row = row;
        }

        public object this[string columnName]
        {
            get { return _row[columnName]; }
        }

        public int DocEntry
        {
            get { return Convert.ToInt32(this["DocEntry"]); }
        }

        public string CardCode
        {
            get { return Convert.ToString(this["CardCode"]); }
        }

        public string DocCurrency
        {
            get { return Convert.ToString(this["DocCur"]); }
        }

        public double DocTotal
        {
            get { return Convert.ToDouble(this["DocTotal"]); }
        }

        public int PaymentGroupCode
        {
            get { return Convert.ToInt32(this["GroupNum"]); }
        }

        public void Dispose()
        {
        }
    }

    public class TordeniaIncomingPayment : IDisposable
    {
        public string CardCode { get; set; }
        public DateTime DocDate { get; set; }
        public string DocCurrency { get; set; }
        public string Remarks { get; set; }
        public SboPaymentDocType DocType { get; set; }
        public string TransferAccount { get; set; }
        public DateTime? TransferDate { get; set; }
        public string TransferReference { get; set; }
        public double? TransferSum { get; set; }

        internal List<SboPaymentInvoice> InvoiceLines { get; } = new List<SboPaymentInvoice>();
        internal List<SboPaymentCheck> CheckLines { get; } = new List<SboPaymentCheck>();

        public void Dispose()
        {
        }
    }
}

namespace Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables
{
    public class TordeniaBusinessPartnerTable
    {
        public class Columns
        {
        }
    }

    public class TordeniaItemTable
    {
        public class Columns
        {
        }
    }

    public class TordeniaSalesInvoiceTable
    {
        public class Columns
        {
        }
    }

    public class TordeniaShippingTypeTable
    {
        public class Columns
        {
        }
    }
}

namespace Fensanix.Sbo.Garratec.Data.Generators.IncomingPaymentGenerators
{
    /// <summary>
    /// What the host calls on the extension of type IPAY_G after it sets the provider's
    /// Connection.
    /// </summary>
    public interface IIncomingPaymentGenerator
    {
        int? AddIncomingPayment(TordeniaDictionary<string, TordeniaParameterValue> parameters, int baseEntry, int? baseLine, string baseType);
    }
}
