// Stand-in for the maker's framework (Fensanix.Foundation): argument checks, the parameter
// collection type, logging, type names and SQL text helpers, with only the members this
// extension calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Fensanix.Foundation
{
    public static class Validate
    {
        public static void IsNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        public static void IsOfType(Type actualType, string name, Type expectedType)
        {
            if (!expectedType.IsAssignableFrom(actualType))
                throw new ArgumentException(string.Format("Type '{0}' is not of type '{1}'.", actualType, expectedType), name);
        }
    }
}

namespace Fensanix.Foundation.Collections
{
    public class TordeniaDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
    }

    public class TordeniaParameterValue
    {
    }
}

namespace Fensanix.Foundation.Diagnostics
{
    public interface ILog
    {
        void InfoFormat(string format, params object[] args);
        void WarnFormat(string format, params object[] args);
    }

    public static class LogProvider
    {
        public static ILog GetLogger(Type type)
        {
            return new ErrorLog(type);
        }

        /// <summary>
        /// Writes each line with its level and the logging type's name to standard error.
        /// </summary>
        private class ErrorLog : ILog
        {
            private readonly Type _type;

            public ErrorLog(Type type)
            {
                _type = type;
            }

            public void InfoFormat(string format, params object[] args)
            {
                Write("INFO", format, args);
            }

            public void WarnFormat(string format, params object[] args)
            {
                Write("WARN", format, args);
            }

            private void Write(string level, string format, object[] args)
            {
                Console.Error.WriteLine("{0} {1}: {2}", level, _type.Name, string.Format(format, args));
            }
        }
    }
}

namespace Fensanix.Foundation.Reflection
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// "Full.Type.Name, AssemblyName", which Type.GetType loads.
        /// </summary>
        public static string GetTypeAndAssemblyName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }
    }
}

namespace Fensanix.Foundation.Data.SqlClient
{
    public static class SqlCommandHelper
    {
        public static string EscapeTableName(string table)
        {
            return EscapeColumnName(table);
        }

        public static string EscapeColumnName(string column)
        {
            return "[" + column.Replace("]", "]]") + "]";
        }

        public static void AddTableColumnName(StringBuilder sb, string table, string column)
        {
            sb.Append(EscapeTableName(table)).Append('.').Append(EscapeColumnName(column));
        }

        /// <summary>
        /// A SQL literal: NULL, a quoted string with its quotes doubled, or the value formatted in
        /// the given culture.
        /// </summary>
        public static string FormatAndEscapeColumnValue(object value, CultureInfo culture)
        {
            if (value == null)
                return "NULL";
            if (value is string text)
                return "'" + text.Replace("'", "''") + "'";
            return Convert.ToString(value, culture);
        }
    }
}
