/*
 * Starts a configured application, first updating it when the client and server version strings
 * differ. Main holds a named global mutex so that only the first running instance does this work.
 * An update runs Client.Update on a worker thread while a modal progress dialog receives the
 * client's events. After the update, a batch file runs and is awaited, and then the application
 * starts. Any exception still starts the application but makes the exit code 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;

using Selriren.Base.Utils;
using Selriren.Base.LiveUpdate.Client;

namespace Selriren.LiveUpdate.Start
{
	public class main
	{
		protected static Client client;
		protected static Thread updateThread = null;

		public static int Main()
		{
			bool createdNew;
			// createdNew is false when the named mutex already exists, so a second instance
			// returns 0 without updating.
			System.Threading.Mutex onceMutex =
				new Mutex(false, "Global\\Selriren.LiveUpdate.Start", out createdNew);
			if (!createdNew)
				return 0;
			else
			{
				try
				{
					return UpdateApplication() ? 0 : 1;
				}
				finally
				{
					onceMutex.Close();
				}
			}
		}

		protected static bool UpdateApplication()
		{
			try
			{
				RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

				Client c = new Client();

				string versionAtServer = c.GetVersionAtServer();
				string versionAtClient = c.GetVersionAtClient();
				Trace.WriteLine("version at server = " + versionAtServer);
				Trace.WriteLine("version at client = " + versionAtClient);

				// Any difference triggers an update, even when the server's version is the older
				// one.
				if (versionAtClient.CompareTo(versionAtServer) != 0)
				{
					Trace.WriteLine("Vershion files differ!");
					StartAndWaitUpdateThread(c);
					StartBatchFile();
					StartApplication();
				}
				else
				{
					StartApplication();
				}
			}
			catch(Exception e)
			{
				Trace.Write(e.ToString());
				StartApplication();
				return false;
			}
			return true;
		}

		private static void StartBatchFile()
		{
			// A missing batch file is logged and skipped, so the application still starts.
			string fileName = Globals.AppSettings["FolderForStart"]+"//updater.bat";
			FileInfo fileInfo = new FileInfo(fileName);
			if (!fileInfo.Exists)
			{
				Trace.WriteLine("Btach file "+fileInfo.FullName+" not found");
				return;
			}
			
			ProcessStartInfo processStartInfo = new ProcessStartInfo(fileInfo.FullName);
			processStartInfo.WorkingDirectory = fileInfo.Directory.FullName;
			processStartInfo.UseShellExecute = false;
			Process processChild = Process.Start(processStartInfo);
			
			// Waiting here keeps StartApplication from running before the batch file finishes.
			if (processChild!=null) processChild.WaitForExit();
		}

		protected static void StartAndWaitUpdateThread(Client c)
		{
			try
			{
				UpdateProgressForm dlgProgress = new UpdateProgressForm(c);
				c.ProgressEstimationEvent   += new ProgressEstimationEventHandler(dlgProgress.OnProgressEstimation);
				c.ProgressNotificationEvent += new ProgressNotificationEventHandler(dlgProgress.OnProgressNotification);
				c.ProgressFinishEvent       += new ProgressFinishEventHandler(dlgProgress.OnProgressFinish);

				updateThread=new Thread(new System.Threading.ThreadStart(OnUpdateThreadStart));
				// This must be set before Start, because OnUpdateThreadStart reads the static
				// field.
				client=c;
				updateThread.Start();

				// ShowDialog blocks until the dialog closes; on Cancel the worker is aborted and
				// joined.
				if (dlgProgress.ShowDialog()==System.Windows.Forms.DialogResult.Cancel)
				{
					updateThread.Abort();
					updateThread.Join();
				}
			}
			catch(Exception)
			{
				if (updateThread != null)
				{
					updateThread.Abort();
					updateThread.Join();
				}
				// The rethrow sends control to UpdateApplication's catch, which starts the
				// application and returns false.
				throw;
			}
		}

		public static void OnUpdateThreadStart()
		{
			client.Update();
		}

		protected static void StartApplication()
		{
			FileInfo fi = new FileInfo(Globals.AppSettings["StartApplication"]);
			if (!fi.Exists)
			{
				Trace.WriteLine("No file "+fi.FullName);
				return;
			}
			ProcessStartInfo processStartInfo = new ProcessStartInfo(fi.FullName);
			processStartInfo.WorkingDirectory = fi.Directory.FullName;
			processStartInfo.UseShellExecute = true;
			// The process is not awaited, so Main returns and closes the mutex while the
			// application runs.
			Process.Start(processStartInfo);
		}
	}
}
