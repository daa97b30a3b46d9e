/*
 * Exception type that device command code throws for missing parameters and XML building failures;
 * it provides the standard constructors, including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Valvobex.Cronos.DeviceProtocols.Common
{
    public class DeviceCommandException : Exception
    {
        public DeviceCommandException()
        {
        }

        public DeviceCommandException(String message)
            : base(message)
        {
        }

        public DeviceCommandException(String message, Exception inner)
            : base(message, inner)
        {
        }

        protected DeviceCommandException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
