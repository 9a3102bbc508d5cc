/*
 * xUnit checks of the update client, its progress dialog and the start program, run against a
 * LiveUpdateServer published in-process over TCP remoting. The static constructor registers the
 * channel and the client entry once. Each test's constructor fills a fresh served folder at
 * version 2 and a local LiveUpdateApp folder at version 1, then marshals the server. Dispose
 * disconnects the server so the next test can marshal it again. CreateClient records every
 * progress event in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using Selriren.Base.LiveUpdate.Client;
using Selriren.LiveUpdate.Start;
using Xunit;

namespace Selriren.Tests
{
    public class LiveUpdateTests : IDisposable
    {
        static LiveUpdateTests()
        {
            // What the program's config does: a tcp channel and the server's url for its contract.
            IDictionary properties = new Hashtable();
            // Port 0 lets the system pick a free port. The client URL is then taken from this same
            // channel, so Client finds the server wherever it was bound.
            properties["port"] = 0;
            properties["bindTo"] = "127.0.0.1";
            TcpChannel channel = new TcpChannel(properties, null, null);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownClientType(typeof(ILiveUpdateServer), channel.GetUrlsForUri("LiveUpdateServer")[0]);
        }

        /// <summary>
        /// The Guid in the name keeps each run's served folder apart.
        /// </summary>
        private readonly string served = Path.Combine(Path.GetTempPath(), "LiveUpdateServed" + Guid.NewGuid().ToString("N"));
        private readonly LiveUpdateServer.LiveUpdateServer server;
        private readonly List<string> events = new List<string>();

        public LiveUpdateTests()
        {
            Directory.CreateDirectory(Path.Combine(served, "sub"));
            File.WriteAllText(Path.Combine(served, Client.VersionFileName), "2");
            File.WriteAllText(Path.Combine(served, "a.txt"), "new a");
            File.WriteAllBytes(Path.Combine(served, "sub", "b.bin"), new byte[] { 1, 2, 3 });

            // FolderForStart of the test config holds the old version.
            if (Directory.Exists("LiveUpdateApp")) Directory.Delete("LiveUpdateApp", true);
            // The folder is recreated empty each time, so no file from an earlier test stays
            // behind.
            Directory.CreateDirectory("LiveUpdateApp");
            File.WriteAllText(Path.Combine("LiveUpdateApp", Client.VersionFileName), "1");
            File.WriteAllText(Path.Combine("LiveUpdateApp", "a.txt"), "old a");

            server = new LiveUpdateServer.LiveUpdateServer(served);
            RemotingServices.Marshal(server, "LiveUpdateServer");
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(server);
            Directory.Delete(served, true);
        }

        private Client CreateClient()
        {
            Client client = new Client();
            client.ProgressEstimationEvent += count => events.Add("estimation " + count);
            client.ProgressNotificationEvent += position => events.Add("notification " + position);
            client.ProgressFinishEvent += () => events.Add("finish");
            return client;
        }

        [Fact]
        public void UpdateCopiesServerFilesThenVersion()
        {
            Client client = CreateClient();
            Assert.Equal("2", client.GetVersionAtServer());
            Assert.Equal("1", client.GetVersionAtClient());

            client.Update();

            // Two files are served besides the version file, so the estimate is 2, with one
            // notification per file before finish.
            Assert.Equal(new[] { "estimation 2", "notification 1", "notification 2", "finish" }, events);
            Assert.Equal("new a", File.ReadAllText(Path.Combine("LiveUpdateApp", "a.txt")));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine("LiveUpdateApp", "sub", "b.bin")));
            Assert.Equal(client.GetVersionAtServer(), client.GetVersionAtClient());
        }

        [Fact]
        public void ServerFailingMidwayStillFinishesAndKeepsOldVersion()
        {
            Client client = CreateClient();
            // Disconnecting after the first file makes the next GetFile call fail. Update catches
            // that, still raises finish and never writes the version file, so the client stays at
            // 1.
            client.ProgressNotificationEvent += position => RemotingServices.Disconnect(server);

            client.Update();

            Assert.Equal(new[] { "estimation 2", "notification 1", "finish" }, events);
            Assert.Equal("1", client.GetVersionAtClient());
        }

        [Fact]
        public void MainStartsTheApplicationAndFailsWhenTheServerIsGone()
        {
            string started = Path.GetFullPath(Path.Combine("LiveUpdateApp", "started"));
            // A shell script that touches a marker file, so the test can see that the application
            // was started.
            File.WriteAllText(Path.Combine("LiveUpdateApp", "start"), "#!/bin/sh\ntouch " + started + "\n");
            System.Diagnostics.Process.Start("chmod", "+x LiveUpdateApp/start").WaitForExit();
            RemotingServices.Disconnect(server);

            // With the server gone, Main must return 1 and still start the application.
            Assert.Equal(1, main.Main());

            // The script runs in its own process, so the marker is polled for up to 50 × 100 ms,
            // five seconds.
            for (int i = 0; i < 50 && !File.Exists(started); i++) Thread.Sleep(100);
            Assert.True(File.Exists(started));
        }

        [Fact]
        public void DialogClosesWithOkWhenUpdateFinishesAtOnce()
        {
            // The constructor does not use the client, so null is enough. The thread may call the
            // handlers before ShowDialog runs, and the timer must still close the dialog with OK.
            using (UpdateProgressForm form = new UpdateProgressForm(null))
            {
                new Thread(() => { form.OnProgressEstimation(1); form.OnProgressNotification(1); form.OnProgressFinish(); }).Start();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
        }
    }
}
