using System;
using System.Runtime.Serialization;

namespace Selriren.Base.Utils
{
    [Serializable()]
    public class IncorrectTimeFormatException : Exception
    {
        /// <summary>
        /// Always uses the same fixed message.
        /// </summary>
        public IncorrectTimeFormatException() : base("Задан неверный формат времени!") { }
        /// <summary>
        /// Lets the exception be rebuilt during deserialization.
        /// </summary>
        protected IncorrectTimeFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
