using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;

using Selriren.Base.Utils;

namespace Selriren.Base.LiveUpdate.Client
{
	public delegate void ProgressEstimationEventHandler(int count);
	public delegate void ProgressNotificationEventHandler(int position);
	public delegate void ProgressFinishEventHandler();

	/// <summary>
	/// Client of the update server that the remoting configuration names.
	/// </summary>
	public class Client
	{
		public const string VersionFileName = "version.txt";

		private readonly ILiveUpdateServer server;

		public event ProgressEstimationEventHandler ProgressEstimationEvent;
		public event ProgressNotificationEventHandler ProgressNotificationEvent;
		public event ProgressFinishEventHandler ProgressFinishEvent;

		public Client()
		{
			WellKnownClientTypeEntry entry = RemotingConfiguration.IsWellKnownClientType(typeof(ILiveUpdateServer));
			server = (ILiveUpdateServer)Activator.GetObject(typeof(ILiveUpdateServer), entry.ObjectUrl);
		}

		protected static string FolderForStart
		{
			get { return Globals.AppSettings["FolderForStart"]; }
		}

		public string GetVersionAtServer()
		{
			return server.GetVersion();
		}

		public string GetVersionAtClient()
		{
			string fileName = Path.Combine(FolderForStart, VersionFileName);
			return File.Exists(fileName) ? File.ReadAllText(fileName) : string.Empty;
		}

		/// <summary>
		/// Writes the server's files into FolderForStart, and its version file last, so that an
		/// update that fails midway leaves the old version and is tried again at the next start.
		/// </summary>
		public void Update()
		{
			try
			{
				string version = server.GetVersion();
				string[] fileNames = server.GetFileNames();
				if (ProgressEstimationEvent != null) ProgressEstimationEvent(fileNames.Length);

				for (int i = 0; i < fileNames.Length; i++)
				{
					FileInfo fileInfo = new FileInfo(Path.Combine(FolderForStart, fileNames[i]));
					fileInfo.Directory.Create();
					File.WriteAllBytes(fileInfo.FullName, server.GetFile(fileNames[i]));
					if (ProgressNotificationEvent != null) ProgressNotificationEvent(i + 1);
				}
				File.WriteAllText(Path.Combine(FolderForStart, VersionFileName), version);
			}
			catch(Exception e)
			{
				Trace.WriteLine("Update failed: " + e.ToString());
			}
			if (ProgressFinishEvent != null) ProgressFinishEvent();
		}
	}
}
