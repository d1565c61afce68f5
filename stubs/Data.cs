// Stand-in for the maker's data access (Fensanix.Foundation.Data.Sbo): the company database is kept
// in the SQLite file <CompanyDB>.db instead of the ERP's SQL Server database. Server, users and the
// licence server in the connection string are not contacted.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Fensanix.Foundation.Diagnostics;
using Microsoft.Data.Sqlite;

namespace Fensanix.Foundation.Data.Sbo
{
    public class TordeniaDbConnection : IDisposable
    {
        /// <summary>
        /// The ERP tables with the columns this extension reads or writes, and the add-on's own
        /// tables: extension parameters, extensions and workflow scripts.
        /// </summary>
        private const string SCHEMA = @"
CREATE TABLE IF NOT EXISTS OCRD (CardCode TEXT PRIMARY KEY, CardName TEXT, Country TEXT, Phone1 TEXT, Cellular TEXT, E_Mail TEXT);
CREATE TABLE IF NOT EXISTS OITM (ItemCode TEXT PRIMARY KEY, ItemName TEXT, SWeight1 REAL, U_BNComCod TEXT);
CREATE TABLE IF NOT EXISTS OINV (DocEntry INTEGER PRIMARY KEY, DocNum INTEGER, CardCode TEXT, DocCur TEXT, DocTotal REAL, GroupNum INTEGER, ShipToCode TEXT, U_Bankcode TEXT, U_Cheque TEXT, U_Visacard TEXT);
CREATE TABLE IF NOT EXISTS INV1 (DocEntry INTEGER, ItemCode TEXT, Quantity REAL, LineTotal REAL);
CREATE TABLE IF NOT EXISTS INV12 (DocEntry INTEGER PRIMARY KEY, StreetS TEXT, BlockS TEXT, ZipCodeS TEXT, CityS TEXT, CountryS TEXT, StreetB TEXT, BlockB TEXT, ZipCodeB TEXT, CityB TEXT, CountryB TEXT);
CREATE TABLE IF NOT EXISTS OSHP (TrnspCode INTEGER PRIMARY KEY, TrnspName TEXT);
CREATE TABLE IF NOT EXISTS ORCT (DocEntry INTEGER PRIMARY KEY AUTOINCREMENT, CardCode TEXT, DocDate TEXT, DocCurr TEXT, DocType TEXT, Comments TEXT, TrsfrAcct TEXT, TrsfrDate TEXT, TrsfrRef TEXT, TrsfrSum REAL);
CREATE TABLE IF NOT EXISTS RCT2 (DocNum INTEGER, DocEntry INTEGER, InvType INTEGER);
CREATE TABLE IF NOT EXISTS RCT1 (DocNum INTEGER, BankCode TEXT, CheckNum INTEGER, CheckSum REAL);
CREATE TABLE IF NOT EXISTS CUFD (TableID TEXT, AliasID TEXT, Descr TEXT, TypeID TEXT, EditSize INTEGER, Dflt TEXT, PRIMARY KEY (TableID, AliasID));
CREATE TABLE IF NOT EXISTS UFD1 (TableID TEXT, FieldID TEXT, FldValue TEXT, Descr TEXT);
CREATE TABLE IF NOT EXISTS OUTB (TableName TEXT PRIMARY KEY, Descr TEXT, ObjectType TEXT);
CREATE TABLE IF NOT EXISTS OUDO (Code TEXT PRIMARY KEY, Name TEXT, TableName TEXT, CanDefForm INTEGER, EnhancedForm INTEGER);
CREATE TABLE IF NOT EXISTS UDO1 (Code TEXT, ColAlias TEXT);
CREATE TABLE IF NOT EXISTS TORDENIA_EXPA (Code TEXT PRIMARY KEY, Name TEXT, GroupCode TEXT, Convertor TEXT, Value TEXT, ShortCode TEXT);
CREATE TABLE IF NOT EXISTS TORDENIA_EXTN (Code TEXT PRIMARY KEY, Name TEXT, ExtTypeCode TEXT, Type TEXT);
CREATE TABLE IF NOT EXISTS TORDENIA_WFSC (InternalKey INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, ExecutionType TEXT, Source TEXT);
CREATE VIEW IF NOT EXISTS TORDENIA_WORK AS SELECT Name, 'TORDENIA_WFSC' AS ObjType, InternalKey FROM TORDENIA_WFSC;";

        private readonly SqliteConnection _connection;

        /// <summary>
        /// Reads only CompanyDB from the connection string.
        /// </summary>
        public TordeniaDbConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            _connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = builder["CompanyDB"] + ".db" }.ToString());
        }

        public void Open()
        {
            _connection.Open();
            // SQL Server's LEFT, which the given queries use.
            _connection.CreateFunction("LEFT", (string text, int length) => text?.Substring(0, Math.Min(length, text.Length)));
            Execute(SCHEMA);
        }

        /// <summary>
        /// SQLite connections do not enlist in the scope: a stand-in provider that writes several
        /// rows runs its own transaction.
        /// </summary>
        public static TransactionScope GetNewTransactionScope()
        {
            return new TransactionScope();
        }

        internal SqliteCommand CreateCommand(string sql, params (string Name, object Value)[] parameters)
        {
            SqliteCommand command = _connection.CreateCommand();
            command.CommandText = sql;
            foreach (var parameter in parameters)
                command.Parameters.AddWithValue(parameter.Name, parameter.Value ?? DBNull.Value);
            return command;
        }

        internal int Execute(string sql, params (string Name, object Value)[] parameters)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
                return command.ExecuteNonQuery();
        }

        internal object Scalar(string sql, params (string Name, object Value)[] parameters)
        {
            using (SqliteCommand command = CreateCommand(sql, parameters))
                return command.ExecuteScalar();
        }

        internal SqliteTransaction BeginTransaction()
        {
            return _connection.BeginTransaction();
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }

    public class SboConnection : TordeniaDbConnection
    {
        public SboConnection(string connectionString) : base(connectionString)
        {
        }
    }

    public interface ISboRecordset : IDisposable
    {
        bool EoF { get; }
        void MoveNext();
        T GetTypedValue<T>(int index);
        T GetTypedValue<T>(string name);
        object this[int index] { get; }
    }

    public interface ISboBOPropertyColumnConvertor
    {
        object ConvertColumnToBOProperty(object columnValue);
        object ConvertBOPropertyToColumn(object propertyValue);
    }

    /// <summary>
    /// Walks the rows of one query. A NULL reads as null through the indexer and as default(T)
    /// through GetTypedValue.
    /// </summary>
    internal class SqliteRecordset : ISboRecordset
    {
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _reader;

        public SqliteRecordset(SqliteCommand command)
        {
            _command = command;
            _reader = command.ExecuteReader();
            MoveNext();
        }

        public bool EoF { get; private set; }

        public void MoveNext()
        {
            EoF = !_reader.Read();
        }

        public object this[int index]
        {
            get { return _reader.IsDBNull(index) ? null : _reader.GetValue(index); }
        }

        public T GetTypedValue<T>(int index)
        {
            object value = this[index];
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public T GetTypedValue<T>(string name)
        {
            return GetTypedValue<T>(_reader.GetOrdinal(name));
        }

        public void Dispose()
        {
            _reader.Dispose();
            _command.Dispose();
        }
    }
}

namespace Fensanix.Foundation.Data.Sbo.Utilities
{
    public static class SboRecordsetHelper
    {
        public static ISboRecordset RunQuery(ILog log, string sql, TordeniaDbConnection conn)
        {
            return RunQuery(log, sql, conn, new List<KeyValuePair<string, object>>());
        }

        /// <summary>
        /// Runs SQL Server text on SQLite: ISNULL( is read as IFNULL( and the dbo. prefix is
        /// dropped. Parameters are bound by name.
        /// </summary>
        public static ISboRecordset RunQuery(ILog log, string sql, TordeniaDbConnection conn, List<KeyValuePair<string, object>> parameters)
        {
            return new SqliteRecordset(conn.CreateCommand(sql.Replace("ISNULL(", "IFNULL(").Replace("dbo.", string.Empty),
                parameters.Select(parameter => (parameter.Key, parameter.Value)).ToArray()));
        }
    }
}
