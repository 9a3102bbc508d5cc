namespace Selriren.Base.Interfaces.Exceptions
{
	/// <summary>
	/// Message shown to the user is prefixed with a Russian notice that the application was stopped
	/// urgently.
	/// </summary>
	public class TerminateApplicationException: BaseException
	{
		public TerminateApplicationException(string message) : base(message)
		{
		}
		public override string ToString()
		{
			return "Приложение было экстренно остановлено по причине:\n\r\t" + Message;
		}
	}
}
