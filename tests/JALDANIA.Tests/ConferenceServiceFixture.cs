using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using JALDANIA.Mobile.Core.Context;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JALDANIA.Tests
{
    /// <summary>
    /// Runs the conference service stand-in on a free loopback port, reached through http_proxy and https_proxy,
    /// over a copy of the sample data, and gives each test an empty app folder ($HOME).
    /// </summary>
    public static class ConferenceServiceFixture
    {
        public static readonly string RepoRoot = FindRoot();
        public static readonly int Port = FreePort();
        public static string DataDir;
        static Process service;

        static ConferenceServiceFixture()
        {
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
            Environment.SetEnvironmentVariable("https_proxy", "http://127.0.0.1:" + Port);
            Environment.SetEnvironmentVariable("no_proxy", null);
            // The stand-in's certificate as a trusted root; OpenSSL reads SSL_CERT_FILE from the process
            // environment, which Environment.SetEnvironmentVariable does not change on Unix.
            string cert = Path.Combine(RepoRoot, "stubs", "ConferenceService", "cert.pem");
            Environment.SetEnvironmentVariable("SSL_CERT_FILE", cert);
            setenv("SSL_CERT_FILE", cert, 1);
        }

        [DllImport("libc")]
        static extern int setenv(string name, string value, int overwrite);

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "JALDANIA.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// A new app folder and a fresh copy of the sample data; the context forgets what it held.
        /// </summary>
        public static void NewDevice()
        {
            string home = Path.Combine(Path.GetTempPath(), "jaldania-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            // The app's private folder (SpecialFolder.Personal) is $HOME, as the host makes it.
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home);
            DataDir = Path.Combine(home, "service-data");
            Directory.CreateDirectory(DataDir);
            foreach (string f in Directory.GetFiles(Path.Combine(RepoRoot, "stubs", "ConferenceService", "data")))
                File.Copy(f, Path.Combine(DataDir, Path.GetFileName(f)));
            ClearContext();
        }

        public static void ClearContext()
        {
            var c = ClientDataContext.Instance;
            c.Rooms = null; c.Sessions = null; c.SessionsTypes = null; c.Committees = null; c.Presentations = null;
            c.Abstracts = null; c.People = null; c.LinkedPeople = null; c.Exhibitors = null; c.Roadmap = null;
            c.AffiliatedEvent = null; c.TimeSlots = null; c.FloorPlans = null; c.GeneralInfos = null; c.News = null;
            c.Satellites = null; c.RoadmapSession = null; c.GVExhibitors = null;
        }

        public static void Start()
        {
            if (service != null) return;
            string dll = Path.Combine(AppContext.BaseDirectory, "ConferenceService.dll");
            service = Process.Start(new ProcessStartInfo("dotnet", $"exec \"{dll}\" \"{DataDir}\" {Port}") { RedirectStandardOutput = true, RedirectStandardError = true });
            service.BeginOutputReadLine();
            service.BeginErrorReadLine();
            for (int i = 0; i < 300; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("conference service did not start");
        }

        public static void Stop()
        {
            if (service == null) return;
            service.Kill();
            service.WaitForExit();
            service = null;
        }
    }
}
