using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ITAM.Tests
{
    /// <summary>
    /// Runs the stand-in web API from the tests' folder, where the build copies it with its own data
    /// file, on the port that the window's RestAPI setting names.
    /// </summary>
    public class StandIn : IDisposable
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        readonly Process process;

        public StandIn()
        {
            int port = new Uri(ConfigurationManager.AppSettings["RestAPI"]).Port;
            process = Process.Start(new ProcessStartInfo("mono", "ITAM_WebApi.exe") { WorkingDirectory = Folder, UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("The stand-in web API did not start");
        }

        public static JObject Data()
        {
            return JObject.Parse(File.ReadAllText(Path.Combine(Folder, "clients.json")));
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    [CollectionDefinition("ITAM")]
    public class ItamCollection : ICollectionFixture<StandIn>
    {
    }
}
