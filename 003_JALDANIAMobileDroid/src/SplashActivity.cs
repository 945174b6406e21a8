/*
 * Launcher activity that shows the splash layout, initialises the Azure mobile services platform,
 * registers the device for GCM push messages and then starts LoadingScreen. NoHistory removes it
 * from the back stack once it is left.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Gcm.Client;
using Microsoft.WindowsAzure.MobileServices;

using JALDANIA.Mobile.Core;
using Android.Content.PM;

namespace JALDANIA.Mobile.Droid
{
    [Activity(MainLauncher = true, Label = "Harbor Summit", Theme = "@style/Theme.Splash", NoHistory = true)]
    public class SplashActivity : Activity
    {

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Splash);
            // Blocks the UI thread for 20 ms before the setup calls.
            System.Threading.Thread.Sleep(20);
            CurrentPlatform.Init();
            RegisterWithGCM();
            this.StartActivity(typeof(LoadingScreen));
        }

        private void RegisterWithGCM()
        {
            GcmClient.CheckDevice(this);
            GcmClient.CheckManifest(this);
            GcmClient.Register(this, new string[] { "<GCM_SENDER_ID>" });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            GC.Collect();

        }


    }
}
