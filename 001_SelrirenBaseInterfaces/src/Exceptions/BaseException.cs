/*
 * Serializable base exception that adds nothing to Exception; its protected constructor lets
 * derived types be rebuilt when deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Selriren.Base.Interfaces.Exceptions
{
	using Gettext = Selriren.Base.Utils.Localization.LocalizationProvider;

	[Serializable]
	public class BaseException : Exception
	{		
		public BaseException()
		{
		}

		public BaseException( string message )
			: base( message )
		{
		}

		protected BaseException( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}
	}
}
