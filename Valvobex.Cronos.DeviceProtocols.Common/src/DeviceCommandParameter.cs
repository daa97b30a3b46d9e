using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Valvobex.Cronos.DeviceProtocols.Common
{
    /// <summary>
    /// A named input or output of a DeviceCommand: the name is the parameter element's name
    /// attribute and the value its text; an empty element means no value (null).
    /// </summary>
    public class DeviceCommandParameter
    {
        public DeviceCommandParameter(XElement data)
        {
            strName = (string) data.Attribute(XmlNames.DeviceCommandNameXName);
            oValue = data.IsEmpty ? null : data.Value;
        }

        /// <summary>
        /// Throws NotSupportedException for a list value, which has no XML form.
        /// </summary>
        public XElement XmlData
        {
            get
            {
                if (oValue is List<object>)
                {
                    throw new NotSupportedException("Parameter '" + strName + "' holds a list.");
                }

                return new XElement(XmlNames.DeviceCommandParameterXName,
                    new XAttribute(XmlNames.DeviceCommandNameXName, strName),
                    oValue == null ? null : Convert.ToString(oValue, CultureInfo.InvariantCulture));
            }
        }

        public String ParameterName
        {
            get { return strName; }
        }

        public object Value
        {
            get { return oValue; }
        }

        public bool SetValue(object value)
        {
            oValue = value;
            return true;
        }

        /// <summary>
        /// The typed getters return false, leaving the target as it was, when the value is null,
        /// a list, or does not convert to the type asked for.
        /// </summary>
        public bool GetValue(ref int nValue)
        {
            return GetConverted(ref nValue, v => Convert.ToInt32(v, CultureInfo.InvariantCulture));
        }

        public bool GetValue(ref uint nValue)
        {
            return GetConverted(ref nValue, v => Convert.ToUInt32(v, CultureInfo.InvariantCulture));
        }

        public bool GetValue(ref decimal dValue)
        {
            return GetConverted(ref dValue, v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
        }

        public bool GetValue(ref double dValue)
        {
            return GetConverted(ref dValue, v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
        }

        public bool GetValue(ref bool bValue)
        {
            return GetConverted(ref bValue, v => Convert.ToBoolean(v, CultureInfo.InvariantCulture));
        }

        public bool GetValue(ref string strValue)
        {
            return GetConverted(ref strValue, v => Convert.ToString(v, CultureInfo.InvariantCulture));
        }

        public bool GetValue(ref List<object> arValues)
        {
            List<object> list = oValue as List<object>;
            if (list == null)
            {
                return false;
            }

            arValues = list;
            return true;
        }

        private bool GetConverted<T>(ref T target, Func<object, T> convert)
        {
            if (oValue == null || oValue is List<object>)
            {
                return false;
            }

            try
            {
                target = convert(oValue);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }

        private String strName;
        private object oValue;
    }
}
