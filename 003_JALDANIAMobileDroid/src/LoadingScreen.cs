/*
 * Decides at startup how the app's data gets loaded, shows progress text while it loads, and then
 * opens the home screen. OnCreate shows the loading layout and runs ApplyLoadingStrategy. If the
 * database is empty and the device is online, a sync starts and a full download runs on a worker
 * thread. An empty database while offline, or any exception thrown, shows a dialog whose button
 * finishes the activity. A non-empty database is loaded locally on a worker thread alongside a
 * sync. Each worker posts label updates through RunOnUiThread, then starts HomeScreen and
 * finishes.
 */
using System;

using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading;
using JALDANIA.Mobile.Core;

namespace JALDANIA.Mobile.Droid
{
    [Activity(Label = "LoadingScreen")]
    public class LoadingScreen : Activity
    {
        /// <summary>
        /// Progress label shared by the UI thread and the worker threads. It is assigned in
        /// OnCreate before ApplyLoadingStrategy runs, because every worker's posted update reads
        /// it.
        /// </summary>
        private TextView text;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestedOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait;

            this.RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.LoadingScreen);
            FindViewById<LinearLayout>(Resource.Id.linear);
            text = FindViewById<TextView>(Resource.Id.textView1);
            text.Text = "Checking Data";
            ApplyLoadingStrategy();

            // This runs after the loading strategy, whichever branch it took. The XMPP service
            // starts only when the stored username is neither null nor empty.
            var username = UpdateControler.GetXmppUsername();
            if (!string.IsNullOrEmpty(username))
            { 
                var xmppServiceIntent = new Intent(this, typeof(XmppService));
                StartService(xmppServiceIntent);
            }
        }


        public void ApplyLoadingStrategy()
        {
            try
            {

                // ManageDatabase runs before the emptiness check. Anything either call throws
                // lands in the catch dialog.
                UpdateControler.ManageDatabase();
                bool emptyDatabase = UpdateControler.EmptyDatabase();
                ConnectivityManager cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
                // A null ActiveNetworkInfo, meaning no default network, counts as disconnected. A
                // network that is available but not connected also counts as disconnected.
                bool isConnected = cm.ActiveNetworkInfo != null && cm.ActiveNetworkInfo.IsAvailable && cm.ActiveNetworkInfo.IsConnected;
                if (emptyDatabase)
                {
                    if (isConnected) {
                        // SyncAsync is not awaited, so the full download thread starts at once and
                        // runs alongside the sync.
                        AzureMobileServiceUtil.Instance.SyncAsync(this);
                        LaunchFullFrontUpdate();
                    }
                    else {
                        Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                        alert.SetTitle("Internet Connection Required !");
                        alert.SetMessage("You need to be connected to internet to use this application");

                        // This is the only way out of the offline first run. OK finishes the
                        // activity, and HomeScreen is never started.
                        alert.SetPositiveButton("Ok", OkClickedFinished);
                        alert.Show();
                    }
                }
                else
               {
                    // The local load runs on its own thread. The sync and the update check below
                    // therefore proceed on the UI thread at the same time.
                    LoadLocalDatabase();
                    AzureMobileServiceUtil.Instance.SyncAsync(this);
                    if (UpdateControler.NeedToBeUpdated())
                    {
                        // DataLoadingService starts only when NeedToBeUpdated returns true. The
                        // local load already under way continues either way.
                        this.StartService(new Intent(this, typeof(DataLoadingService)));
                    }
                }
            }
            catch (Exception e) {
                // This catch only sees exceptions thrown synchronously on the UI thread. Errors
                // raised inside the worker threads started above never reach it.
                System.Console.WriteLine("error " + e);
                // The data can't be checked, so the way out is a dialog whose button closes the app.
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Data could not be loaded");
                alert.SetMessage(e.Message);
                alert.SetPositiveButton("Ok", OkClickedFinished);
                alert.Show();
            }
        }



        private void LoadLocalDatabase()
        {
            // The loads run in a fixed order off the UI thread. Label changes are posted with
            // RunOnUiThread because views may only be touched from the UI thread.
            new Thread(new ThreadStart(() =>
            {
                LoaderControler controller = new LoaderControler();
                RunOnUiThread(() => { text.Text = "Charging 0%"; });
                controller.LoadPeople();             
          
                RunOnUiThread(() => { text.Text = "Charging 10%"; });
                controller.LoadRoom();                
               
                RunOnUiThread(() => { text.Text = "Charging 20%"; });
                controller.LoadSession();
                
                RunOnUiThread(() => { text.Text = "Charging 30%"; });
                controller.LoadAbstract();

                RunOnUiThread(() => { text.Text = "Charging 50%"; });
                controller.LoadExhibitor();
                controller.LoadFloorPlan();

                RunOnUiThread(() => { text.Text = "Charging 60%"; });
       
                controller.LoadRoadmap();
                controller.LoadAffiliatedEvent();
             
                RunOnUiThread(() => { text.Text = "Charging 70%"; });
            
                controller.LoadTimeSlots();
                controller.LoadNews();
                controller.LoadGeneralInformation();
       
                RunOnUiThread(() => { text.Text = "Charging 90%"; });
               controller.LoadGVExhibitor();
               controller.LoadSatellite();
               

                RunOnUiThread(() => { text.Text = "Charging 100%"; });
                // HomeScreen is opened from the worker thread, and only after every load above has
                // returned.
                StartActivity(typeof(HomeScreen));
                Finish();

            })).Start();
        }

        /// <summary>
        /// This is the first-run path, which downloads every data set and reports progress between
        /// steps.
        /// </summary>
        private void LaunchFullFrontUpdate() {
            new Thread(new ThreadStart(() =>
            {
                RunOnUiThread(() => { text.Text = "Thank you for downloading this App"; });
                UpdateControler updater = new UpdateControler();
                RessourceLoadingUtil util = new RessourceLoadingUtil();
                updater.UpdateFloorPlanData();
                
              

                RunOnUiThread(() => { text.Text = "We are downloading data for you - 10 % done"; });
                // Floor plan resources are loaded after UpdateFloorPlanData has run.
                util.LoadFloorPlan(this.ApplicationContext);

                updater.UpdateGeneralInfo();
                RunOnUiThread(() => { text.Text = "First time this may take up to 5 min - 30% done"; });
                updater.UpdateNews();
              
                updater.UpdatePeoples();
             
                updater.UpdateRoom();

                RunOnUiThread(() => { text.Text = "Thank you for your patience - 40% done"; });
               updater.UpdateSession();
          
                updater.UpdateTimeSlot();

                RunOnUiThread(() => { text.Text = "Downloading data 60% done"; });
               updater.UpdateExhibitors();
           
                updater.UpdateRoadmap();

                RunOnUiThread(() => { text.Text = "Downloading data 65% done"; });
                updater.UpdateAbstracts();

                RunOnUiThread(() => { text.Text = "Downloading Data 70% done"; });
                 updater.UpdateAffiliatedEvent();
                 updater.UpdateSatellite();

                RunOnUiThread(() => { text.Text = "Downloading Data 90% done"; });
                // ValidateDataUpdating is reached only after every preceding update has returned,
                // just before HomeScreen opens.
                UpdateControler.ValidateDataUpdating();
                 

           
                StartActivity(typeof(HomeScreen));
               Finish();
            })).Start();
        }

        /// <summary>
        /// This follows the same sequence but reads bundled asset files instead of a download. Each
        /// stream from Assets.Open is handed to the matching Update overload.
        /// </summary>
        private void LaunchFileUpdate() {
         
            new Thread(new ThreadStart(() =>
            {
                UpdateControler updater = new UpdateControler();
                updater.UpdateNews(Assets.Open("news.json"));
                updater.UpdateGeneralInfo(Assets.Open("generalinfo.json"));
                RessourceLoadingUtil util = new RessourceLoadingUtil();

                RunOnUiThread(() => { text.Text = "Charging 10%"; });
             
               
                util.LoadFloorPlan(this.ApplicationContext);
                updater.UpdatePeoples(Assets.Open("peoples.json"));
                updater.UpdateLinkedPeoples(Assets.Open("linkedpeoples.json"));
               
                updater.UpdateRoom(Assets.Open("rooms.json"));

                updater.UpdateSession(Assets.Open("sessions.xml"));

                RunOnUiThread(() => { text.Text = "Charging 30%"; });
                updater.UpdateSessionsTypes(Assets.Open("sessiontypes.xml"));
                updater.UpdatePresentation(Assets.Open("presentations.xml"));

                RunOnUiThread(() => { text.Text = "Charging 50%"; });
                updater.UpdateAbstracts(Assets.Open("abstract.json"));
       
                RunOnUiThread(() => { text.Text = "Updating Roadmap"; });
                updater.UpdateRoadmap(Assets.Open("roadmaps.xml"));
                updater.UpdateRoadmapSession(Assets.Open("roadmapsession.xml"));
                

                RunOnUiThread(() => { text.Text = "Charging 80%"; });
                // This update is posted right after the 80% one and replaces it almost
                // immediately.
                RunOnUiThread(() => { text.Text = "Updating Time Slot"; });
                updater.UpdateTimeSlot(Assets.Open("timeslot.xml"));

                RunOnUiThread(() => { text.Text = "Charging 100%"; });
                UpdateControler.ValidateDataUpdating();
                StartActivity(typeof(HomeScreen));
                Finish();
            })).Start();

        }
        /// <summary>
        /// Both dialogs use this click handler. Finishing closes this activity without starting
        /// HomeScreen.
        /// </summary>
        private void OkClickedFinished(object sender, Android.Content.DialogClickEventArgs args)
        {
            Finish();
        }


    }

}
