/*
 * Serializable exception for an emergency application stop, with the protected constructor used
 * during deserialization.
 */
namespace Selriren.Base.Interfaces.Exceptions
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	public class TerminateApplicationException: BaseException
	{
		public TerminateApplicationException(string message) : base(message)
		{
		}
		protected TerminateApplicationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		/// <summary>
		/// Returns only the fixed Russian prefix and the message, with no stack trace.
		/// </summary>
		public override string ToString()
		{
			return "Приложение было экстренно остановлено по причине:\n\r\t" + Message;
		}
	}
}
