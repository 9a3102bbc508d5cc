// Stand-in for the update server, another program that is not part of this project: publishes
// LiveUpdateServer over .NET Remoting TCP on 127.0.0.1, where the start program's config looks.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace LiveUpdateServer
{
	public static class Program
	{
		public const int Port = 8085;

		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("usage: mono LiveUpdateServer.exe <folder>");
				return 2;
			}
			IDictionary properties = new Hashtable();
			properties["port"] = Port;
			properties["bindTo"] = "127.0.0.1";
			ChannelServices.RegisterChannel(new TcpChannel(properties, null, null), false);
			RemotingServices.Marshal(new LiveUpdateServer(args[0]), "LiveUpdateServer");
			Console.WriteLine("serving " + args[0] + " at tcp://127.0.0.1:" + Port + "/LiveUpdateServer");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
