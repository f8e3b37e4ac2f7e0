/*
 * Tests config round-trips, log appending and Send against a closed port, using real files and
 * sockets. The tests share the static settings and the files in the base directory, so parallel
 * test runs are turned off for the whole assembly.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CLEAR.admin.Tests
{
    public class ClassesTests
    {
        [Fact]
        public void SaveConfigThenLoadConfigKeepsSettingsAndHashOnlyWithSavePassword()
        {
            settings.ip = "127.0.0.1";
            settings.port = 5000;
            settings.login = "admin";
            settings.shaPassword = sha1.Hash("secret");
            settings.savePassword = true;
            xml.SaveConfig();
            // The values are cleared so that passing requires LoadConfig to restore each one from
            // the file.
            settings.ip = settings.login = settings.shaPassword = null;
            settings.port = 0;
            xml.LoadConfig();
            Assert.Equal(("127.0.0.1", 5000, "admin", sha1.Hash("secret")), (settings.ip, settings.port, settings.login, settings.shaPassword));

            settings.savePassword = false;
            xml.SaveConfig();
            // savePassword was saved as false, so the file has no hash element and loading sets
            // shaPassword to null.
            xml.LoadConfig();
            Assert.Null(settings.shaPassword);
            Assert.False(settings.savePassword);
        }

        [Fact]
        public void LogsWriteAppendsTheTextAndToleratesNull()
        {
            Logs.Write("AU", "log line text", "INFO", "");
            // A null text must not throw, because interpolation writes it as empty.
            Logs.Write("AU", null, "INFO", "");
            Assert.Contains("log line text", File.ReadAllText(Logs.path));
        }

        [Fact]
        public void SendReturnsNullWhenNothingListens()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            settings.ip = "127.0.0.1";
            settings.port = ((IPEndPoint)free.LocalEndpoint).Port;
            // The port was free a moment ago and now has no listener, so connecting fails and Send
            // must return null.
            free.Stop();
            Assert.Null(worker.Send("GetRights", "GetRights from admin console"));
        }
    }
}
