using System;
using AndroidHost;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Tests
{
    /// <summary>
    /// A new device with the conference service running; Launch starts the app under the host
    /// stand-in the way the AndroidHost program does.
    /// </summary>
    public abstract class AppTestBase : IDisposable
    {
        protected Host host;
        protected ClientDataContext ctx = ClientDataContext.Instance;

        protected AppTestBase()
        {
            ConferenceServiceFixture.NewDevice();
            ConferenceServiceFixture.Start();
        }

        /// <summary>
        /// Starts the app and waits for the given screen, Home after the download or the local load.
        /// </summary>
        protected Host Launch(bool online = true, string screen = "HomeScreen")
        {
            host?.Stop();
            host = new Host { Connected = online };
            host.Start(typeof(JALDANIA.Mobile.Droid.Resource).Assembly, AppContext.BaseDirectory);
            if (!host.WaitFor(screen, TimeSpan.FromSeconds(60)))
                throw new TimeoutException(host.Screen());
            return host;
        }

        public virtual void Dispose()
        {
            host?.Stop();
            ConferenceServiceFixture.Stop();
        }
    }
}
