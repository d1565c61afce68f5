// Stand-in for the maker's framework (Fensanix.Foundation.Data.Sbo.Providers): the base of providers
// and the metadata providers that add user fields, user tables and user-defined objects to the
// company database, with their metadata rows (CUFD, UFD1, OUTB, OUDO, UDO1).
using System;
using System.Globalization;
using System.Reflection;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using static Fensanix.Foundation.Data.SqlClient.SqlCommandHelper;

namespace Fensanix.Foundation.Data.Sbo.Providers
{
    public class SboProvider
    {
        public TordeniaDbConnection Connection { get; set; }

        public SboConnection SboConnection
        {
            get { return Connection as SboConnection; }
        }
    }

    public class SboUserFieldMDProvider
    {
        private readonly TordeniaDbConnection _conn;

        public SboUserFieldMDProvider(TordeniaDbConnection conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// Adds every user field property of each type to the table that the type's (inherited)
        /// SboTableDefinition names.
        /// </summary>
        public void AddUpdateUserFields(params Type[] types)
        {
            foreach (Type type in types)
            {
                string table = type.GetCustomAttribute<SboTableDefinitionAttribute>(true).Name;
                foreach (PropertyInfo property in type.GetProperties())
                {
                    var column = property.GetCustomAttribute<SboColumnDefinitionAttribute>();
                    if (column != null && column.IsUserField)
                        AddUpdateUserfield(table, column);
                }
            }
        }

        /// <summary>
        /// Adds the column where missing, then writes its metadata row and its valid values.
        /// </summary>
        public void AddUpdateUserfield(string table, SboColumnDefinitionAttribute column)
        {
            if (Convert.ToInt64(_conn.Scalar("SELECT COUNT(*) FROM pragma_table_info(@table) WHERE name = @name", ("@table", table), ("@name", column.Name))) == 0)
            {
                string sql = "ALTER TABLE " + EscapeTableName(table) + " ADD COLUMN " + EscapeColumnName(column.Name) +
                             (column.Type == SboFieldType.Numeric ? " INTEGER" : " TEXT");
                if (column.DefaultValue != null)
                    sql += " DEFAULT " + FormatAndEscapeColumnValue(column.DefaultValue, CultureInfo.InvariantCulture);
                _conn.Execute(sql);
            }

            _conn.Execute("INSERT INTO CUFD (TableID, AliasID, Descr, TypeID, EditSize, Dflt) VALUES (@table, @name, @descr, @type, @size, @default) " +
                          "ON CONFLICT (TableID, AliasID) DO UPDATE SET Descr = excluded.Descr, TypeID = excluded.TypeID, EditSize = excluded.EditSize, Dflt = excluded.Dflt",
                ("@table", table), ("@name", column.Name), ("@descr", column.Descr), ("@type", ((char)column.Type).ToString()),
                ("@size", column.Size), ("@default", column.DefaultValue));

            _conn.Execute("DELETE FROM UFD1 WHERE TableID = @table AND FieldID = @name", ("@table", table), ("@name", column.Name));
            if (column.SboBOColumnConverterType == null)
                return;
            foreach (var value in column.SboBOColumnConverterType.GetCustomAttributes<SboColumnValueAttribute>())
            {
                _conn.Execute("INSERT INTO UFD1 (TableID, FieldID, FldValue, Descr) VALUES (@table, @name, @value, @descr)",
                    ("@table", table), ("@name", column.Name), ("@value", value.Value), ("@descr", value.Descr));
            }
        }
    }

    public class SboUserTableMDProvider
    {
        private readonly TordeniaDbConnection _conn;

        public SboUserTableMDProvider(TordeniaDbConnection conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// Creates the table with Code and Name where missing, writes its metadata row and adds
        /// its user fields.
        /// </summary>
        public void AddUpdateBO(Type type)
        {
            var table = type.GetCustomAttribute<SboTableDefinitionAttribute>(true);
            _conn.Execute("CREATE TABLE IF NOT EXISTS " + EscapeTableName(table.Name) + " (Code TEXT PRIMARY KEY, Name TEXT)");
            _conn.Execute("INSERT INTO OUTB (TableName, Descr, ObjectType) VALUES (@table, @descr, @type) " +
                          "ON CONFLICT (TableName) DO UPDATE SET Descr = excluded.Descr, ObjectType = excluded.ObjectType",
                ("@table", table.Name), ("@descr", table.Descr), ("@type", table.TableType.ToString()));
            new SboUserFieldMDProvider(_conn).AddUpdateUserFields(type);
        }
    }

    public class SboUserObjectMDProvider
    {
        private readonly TordeniaDbConnection _conn;

        public SboUserObjectMDProvider(TordeniaDbConnection conn)
        {
            _conn = conn;
        }

        /// <summary>
        /// Registers or updates the object and its form columns; true only when it was new.
        /// </summary>
        public bool AddUpdateBO(Type type)
        {
            var udo = type.GetCustomAttribute<SboUserDefinedObjectAttribute>(true);
            var table = type.GetCustomAttribute<SboTableDefinitionAttribute>(true);
            bool isNew = Convert.ToInt64(_conn.Scalar("SELECT COUNT(*) FROM OUDO WHERE Code = @code", ("@code", udo.Name))) == 0;

            _conn.Execute("INSERT INTO OUDO (Code, Name, TableName, CanDefForm, EnhancedForm) VALUES (@code, @name, @table, @form, @enhanced) " +
                          "ON CONFLICT (Code) DO UPDATE SET Name = excluded.Name, TableName = excluded.TableName, CanDefForm = excluded.CanDefForm, EnhancedForm = excluded.EnhancedForm",
                ("@code", udo.Name), ("@name", udo.Descr), ("@table", table.Name), ("@form", udo.CanCreateDefaultForm), ("@enhanced", udo.EnableEnhancedForm));

            _conn.Execute("DELETE FROM UDO1 WHERE Code = @code", ("@code", udo.Name));
            foreach (PropertyInfo property in type.GetProperties())
            {
                var field = property.GetCustomAttribute<SboUserDefinedObjectFieldAttribute>();
                if (field != null && field.IsFormColumn)
                {
                    _conn.Execute("INSERT INTO UDO1 (Code, ColAlias) VALUES (@code, @column)",
                        ("@code", udo.Name), ("@column", property.GetCustomAttribute<SboColumnDefinitionAttribute>().Name));
                }
            }
            return isNew;
        }
    }
}
