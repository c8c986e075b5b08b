using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using NetworkAssistor;
using SignController;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// The network test tool (NetworkAssistor.FormNetworkTest) as GalraNo starts it with a sign's
    /// address: the Test button's connect and controller wake-up, against the controller stand-in on a
    /// free port of 127.0.0.1.
    /// </summary>
    public class NetworkAssistorTests
    {
        /// <summary>
        /// Keeps what the background test hands back to the form (progress, completion) for the
        /// test's own thread, which owns the form: under Mono the WinForms context would hand it to
        /// whichever thread made its first control.
        /// </summary>
        class FormThreadContext : SynchronizationContext
        {
            public readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> Posted = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                Posted.Enqueue(Tuple.Create(d, state));
            }
        }

        /// <summary>
        /// Clicks Test and runs the form's part until the background test is done; returns the log.
        /// </summary>
        static string RunTest(string ip, int port)
        {
            using (FormNetworkTest form = new FormNetworkTest(ip, port))
            {
                Button test = (Button)form.Controls.Find("buttonTest", true)[0];
                ListBox log = (ListBox)form.Controls.Find("listBoxLog", true)[0];
                form.Show();
                // Set after the form is made: making it can put Mono's WinForms context in place.
                SynchronizationContext old = SynchronizationContext.Current;
                FormThreadContext context = new FormThreadContext();
                SynchronizationContext.SetSynchronizationContext(context);
                try
                {
                    test.PerformClick();
                    DateTime end = DateTime.Now.AddSeconds(30);
                    while (!test.Enabled && DateTime.Now < end)
                    {
                        Tuple<SendOrPostCallback, object> posted;
                        while (context.Posted.TryDequeue(out posted))
                            posted.Item1(posted.Item2);
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(old);
                }
                Assert.True(test.Enabled, "the test did not finish: " + string.Join("\n", log.Items.Cast<string>()));
                return string.Join("\n", log.Items.Cast<string>());
            }
        }

        [Fact]
        public void TestAgainstTheControllerLogsTheConnectionAndTheWakeUp()
        {
            string folder = Path.Combine(Path.GetTempPath(), "netassist-" + Guid.NewGuid().ToString("N"));
            int wakeUps = 0;
            using (SignControllerServer sign = new SignControllerServer(IPAddress.Loopback, 0, folder))
            {
                sign.Log = s => { if (s == "wake-up") Interlocked.Increment(ref wakeUps); };
                sign.Start();
                string log = RunTest("127.0.0.1", sign.Port);
                Assert.Contains("Connected to 127.0.0.1:" + sign.Port, log);
                Assert.Contains("Wake-up answered", log);
                Assert.Equal(1, wakeUps);
            }
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void NoControllerStopsAfterTheFailedConnect()
        {
            // A free port that nothing listens on.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            string log = RunTest("127.0.0.1", port);
            Assert.Contains("Connection failed", log);
            Assert.DoesNotContain("Wake-up", log);
            Assert.EndsWith("Test finished.", log);
        }
    }
}
