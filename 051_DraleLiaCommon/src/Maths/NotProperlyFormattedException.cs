#region UsingDirectives
using System;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
#endregion

namespace DraleLia.Common.Maths
{
    /// <summary>
    /// Required, along with the protected constructor, for this exception to serialize.
    /// </summary>
    [Serializable]
    public class NotProperlyFormattedException : Exception
    {
        public NotProperlyFormattedException() : base() { }
        public NotProperlyFormattedException(string message) : base(message) { }
        public NotProperlyFormattedException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// The formatter calls this constructor on deserialization; without it, rebuilding a
        /// serialized instance throws.
        /// </summary>
        protected NotProperlyFormattedException(System.Runtime.Serialization.SerializationInfo info,
                                                System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
