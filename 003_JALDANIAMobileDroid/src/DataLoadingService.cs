using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using JALDANIA.Mobile.Core;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Background refresh started by LoadingScreen when the local data is stale: downloads
    /// everything as the first-start update does, records the update day, then stops.
    /// </summary>
    [Service]
    public class DataLoadingService : Android.App.Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // Offline, the updates would only reload the local copy: nothing is refreshed and the
            // day is not recorded, so the next start tries again.
            ConnectivityManager cm = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            if (cm.ActiveNetworkInfo == null || !cm.ActiveNetworkInfo.IsConnected)
            {
                StopSelf();
                return StartCommandResult.NotSticky;
            }
            new Thread(new ThreadStart(() =>
            {
                try
                {
                    UpdateControler updater = new UpdateControler();
                    // Floor plan data must be fetched before its images are saved.
                    updater.UpdateFloorPlanData();
                    new RessourceLoadingUtil().LoadFloorPlan(this);
                    updater.UpdateGeneralInfo();
                    updater.UpdateNews();
                    updater.UpdatePeoples();
                    updater.UpdateRoom();
                    updater.UpdateSession();
                    updater.UpdateTimeSlot();
                    updater.UpdateExhibitors();
                    updater.UpdateRoadmap();
                    updater.UpdateAbstracts();
                    updater.UpdateAffiliatedEvent();
                    updater.UpdateSatellite();
                    UpdateControler.ValidateDataUpdating();
                }
                catch (Exception e)
                {
                    Console.WriteLine("DataLoadingService " + e);
                }
                StopSelf();
            })).Start();
            return StartCommandResult.NotSticky;
        }
    }
}
