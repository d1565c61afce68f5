// Stand-in for the ERP's API (SAPbobsCOM): a shipping type whose fields are read and written by
// name, kept in memory.
using System.Collections.Generic;

namespace SAPbobsCOM
{
    public interface IShippingTypes
    {
        object this[string fieldName] { get; set; }
    }

    public class ShippingTypes : IShippingTypes
    {
        private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();

        /// <summary>
        /// A field never set reads as null.
        /// </summary>
        public object this[string fieldName]
        {
            get { return _fields.TryGetValue(fieldName, out object value) ? value : null; }
            set { _fields[fieldName] = value; }
        }
    }
}
