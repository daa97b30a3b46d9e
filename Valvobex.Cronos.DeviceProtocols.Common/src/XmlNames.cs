/*
 * Element and attribute names shared by the command XML's reader and writer, so a command written
 * through XmlData parses back the same way; none has an XML namespace.
 */
using System.Xml.Linq;

namespace Valvobex.Cronos.DeviceProtocols.Common
{
    /// <summary>
    /// Element and attribute names of the command XML.
    /// </summary>
    public static class XmlNames
    {
        public static readonly XName DeviceCommandXName = "command";
        public static readonly XName DeviceCommandIdXName = "id";
        /// <summary>
        /// The command element and each parameter element use this same name attribute.
        /// </summary>
        public static readonly XName DeviceCommandNameXName = "name";
        public static readonly XName DeviceCommandDescriptionXName = "description";
        public static readonly XName DeviceCommandAsynchronousXName = "asynchronous";
        public static readonly XName DeviceCommandCategoryXName = "category";
        public static readonly XName DeviceCommandPriorityXName = "priority";
        public static readonly XName ErrorXName = "error";
        /// <summary>
        /// An attribute of the command element, which is left out altogether once the error is
        /// cleared.
        /// </summary>
        public static readonly XName ErrorMsgXName = "errorMsg";
        /// <summary>
        /// Input and output parameters sit in these two block elements, each a list of parameter
        /// elements.
        /// </summary>
        public static readonly XName DeviceCommandInputBlockXName = "inputs";
        public static readonly XName DeviceCommandOutputBlockXName = "outputs";
        public static readonly XName DeviceCommandParameterXName = "parameter";
    }
}
