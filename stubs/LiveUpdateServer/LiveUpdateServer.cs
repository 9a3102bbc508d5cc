// Stand-in for the update server, another program that is not part of this project: it serves
// one folder, its version file and all its other files, read from disk at each call.
using System;
using System.IO;
using System.Linq;

using Selriren.Base.LiveUpdate.Client;

namespace LiveUpdateServer
{
	public class LiveUpdateServer : MarshalByRefObject, ILiveUpdateServer
	{
		private readonly string folder;

		public LiveUpdateServer(string folder)
		{
			this.folder = Path.GetFullPath(folder);
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public string GetVersion()
		{
			return File.ReadAllText(Path.Combine(folder, Client.VersionFileName));
		}

		public string[] GetFileNames()
		{
			return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
				.Select(path => path.Substring(folder.Length + 1).Replace(Path.DirectorySeparatorChar, '/'))
				.Where(name => name != Client.VersionFileName)
				.OrderBy(name => name, StringComparer.Ordinal)
				.ToArray();
		}

		public byte[] GetFile(string fileName)
		{
			return File.ReadAllBytes(Path.Combine(folder, fileName));
		}
	}
}
