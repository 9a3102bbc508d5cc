namespace Selriren.Base.LiveUpdate.Client
{
	/// <summary>
	/// The update server's contract, as <see cref="Client"/> calls it over remoting.
	/// </summary>
	public interface ILiveUpdateServer
	{
		/// <summary>
		/// The text of the server's version file.
		/// </summary>
		string GetVersion();

		/// <summary>
		/// Paths of the files of the update, relative to its folder, with '/' between folders;
		/// the version file is not among them.
		/// </summary>
		string[] GetFileNames();

		byte[] GetFile(string fileName);
	}
}
