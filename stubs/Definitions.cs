// Stand-in for the maker's framework (Fensanix.Foundation.Data.Sbo): the attributes that describe
// user fields, tables and objects, the ERP's field and document enums, and the payment line types.
using System;

namespace Fensanix.Foundation.Data.Sbo.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SboColumnValueAttribute : Attribute
    {
        public SboColumnValueAttribute(string value, string descr)
        {
            Value = value;
            Descr = descr;
        }

        public string Value { get; }
        public string Descr { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SboColumnDefinitionAttribute : Attribute
    {
        public SboColumnDefinitionAttribute(string name, string descr, BusinessObjects.Definitions.SboFieldType type)
            : this(name, descr, type, 0, BusinessObjects.Definitions.SboFieldSubType.None)
        {
        }

        public SboColumnDefinitionAttribute(string name, string descr, BusinessObjects.Definitions.SboFieldType type, int size, BusinessObjects.Definitions.SboFieldSubType subType)
        {
            Name = name;
            Descr = descr;
            Type = type;
            Size = size;
        }

        public string Name { get; }
        public string Descr { get; }
        public BusinessObjects.Definitions.SboFieldType Type { get; }
        public int Size { get; }
        public bool IsUserField { get; set; } = true;
        public bool IsPrimaryKey { get; set; }
        public string DefaultValue { get; set; }
        /// <summary>
        /// The convertor whose SboColumnValue attributes are the field's valid values.
        /// </summary>
        public Type SboBOColumnConverterType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SboTableDefinitionAttribute : Attribute
    {
        public SboTableDefinitionAttribute(string name, string descr, BusinessObjects.Definitions.SboUserTableType tableType)
        {
            Name = name;
            Descr = descr;
            TableType = tableType;
        }

        public string Name { get; }
        public string Descr { get; }
        public BusinessObjects.Definitions.SboUserTableType TableType { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SboUserDefinedObjectAttribute : Attribute
    {
        public SboUserDefinedObjectAttribute(string name, string descr)
        {
            Name = name;
            Descr = descr;
        }

        public string Name { get; }
        public string Descr { get; }
        public bool CanCreateDefaultForm { get; set; }
        public bool EnableEnhancedForm { get; set; }
    }

    /// <summary>
    /// Marks a column that the object's default form shows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SboUserDefinedObjectFieldAttribute : Attribute
    {
        public SboUserDefinedObjectFieldAttribute(bool isFormColumn)
        {
            IsFormColumn = isFormColumn;
        }

        public bool IsFormColumn { get; }
    }

    /// <summary>
    /// A marker for the maker's documentation generator; nothing here reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SboCertificationDocGenColumnDescrAttribute : Attribute
    {
        public SboCertificationDocGenColumnDescrAttribute(Type columnsType)
        {
        }
    }
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions
{
    /// <summary>
    /// Each value is the type code kept in the user field metadata.
    /// </summary>
    public enum SboFieldType
    {
        Alpha = 'A',
        Numeric = 'N'
    }

    public enum SboFieldSubType
    {
        None
    }

    public enum SboUserTableType
    {
        MasterData
    }
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables
{
    public class SboUserTableMasterDataColumns
    {
    }

    public class SboDocumentColumns
    {
    }
}

namespace Fensanix.Foundation.Data.Sbo.BusinessObjects
{
    public enum SboInvoiceType
    {
        it_Invoice = 13
    }

    public enum SboPaymentDocType
    {
        it_PaymentDocCustomer,
        it_PaymentDocAccount
    }

    public class SboPaymentInvoice
    {
        public int DocEntry { get; set; }
        public SboInvoiceType InvoiceType { get; set; }
    }

    public class SboPaymentCheck
    {
        public string BankCode { get; set; }
        public int CheckNumber { get; set; }
        public double CheckSum { get; set; }
    }
}
