/*
 * Shows one exhibitor's location on a zoomable floor-plan view, with the exhibitor name and booth
 * number in the action bar. OnCreate reads the exhibitor id from the intent and loads the
 * exhibitor from the shared client data context. It then logs a screen view and an open event to
 * Google Analytics and builds the map view through LoadFloorPlan. When the view is first laid out,
 * a one-shot layout listener zooms onto the exhibitor's coordinates. The Home button closes the
 * activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;


namespace JALDANIA.Mobile.Droid
{
    [Activity(Label = "ExhibitorProfileActivity")]
    public class ExhibitorProfileActivity : Activity
    {
        private int exhibitorId;
        private ClientExhibitor exhibitor;
        private ZoomImageViewReload view;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Only normal-size screens are locked to landscape; small, large and xlarge layouts
            // keep the default orientation.
            if ((Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal)
            {
                this.RequestedOrientation = ScreenOrientation.SensorLandscape;
            }

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);

            // Defaults to 0 when the intent carries no ExhibitorId extra.
            this.exhibitorId = Intent.GetIntExtra("ExhibitorId", 0);
            this.exhibitor = ClientDataContext.Instance.getClientExhibitorId(this.exhibitorId);

            Google.Analytics.Tracking.EasyTracker.GetInstance(this).Set("&cd", "Exhibitor Detail");
            Google.Analytics.Tracking.EasyTracker.GetInstance(this).Send(Google.Analytics.Tracking.MapBuilder.CreateAppView().Build());
            // The event label is the exhibitor name and its value is the exhibitor id, so
            // exhibitor must already be loaded by this point.
            Google.Analytics.Tracking.EasyTracker.GetInstance(this).Send(Google.Analytics.Tracking.MapBuilder.CreateEvent("activity_open", "exhibitor", exhibitor.Name, new Java.Lang.Long(exhibitorId)).Build());

            this.ActionBar.Title = exhibitor.Name;
            this.ActionBar.Subtitle = "Booth #" + this.exhibitor.BoothNumber;

            SetContentView(Resource.Layout.exhibitorDetail);
            // Must run before the layout hook below, because LoadFloorPlan is where this.view is
            // created.
            LoadFloorPlan();

            // Zooming waits for the first layout, when the view has a size; the handler then
            // detaches, so later layout passes keep the user's zoom and pan.
            EventHandler zoomOnce = null;
            zoomOnce = (sender, e) =>
            {
                this.view.ViewTreeObserver.GlobalLayout -= zoomOnce;
                // The zoom is skipped only when both coordinates are zero; a marker at X 0, Y 120
                // is still zoomed to.
                if (exhibitor.CoordX.Equals(0))
                {
                    if (exhibitor.CoordY.Equals(0))
                        return;
                }

                view.ZoomOnTheMarker(exhibitor.CoordX, exhibitor.CoordY);
            };
            this.view.ViewTreeObserver.GlobalLayout += zoomOnce;
        }

        private void LoadFloorPlan()
        {
            try
            {
                this.view = new ZoomImageViewReload(this);


                // A worker task started here decodes the bitmap, and it receives Y before X.
                BitmapPlanWorkerTask task = new BitmapPlanWorkerTask(view, this, exhibitor.CoordY, exhibitor.CoordX, FloorPlanType.EXHIBITION);
                task.Execute();


                // Fills the parent in both directions with weight 1, so the map takes the
                // remaining space in the linear layout.
                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams
          (ViewGroup.LayoutParams.FillParent,
          ViewGroup.LayoutParams.FillParent, 1.0f);

                LinearLayout linearMain = FindViewById<LinearLayout>(Resource.Id.linearExhibitorMapLayout);
                linearMain.AddView(view, layoutParams);
            }
            catch
            {
                //Nothing, error !
            }
        }


        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The Home (up) arrow closes this activity rather than starting a parent, and the base
            // handler still runs.
            if (id == Android.Resource.Id.Home)
            {
                this.Finish();
            }

            return base.OnOptionsItemSelected(item);

        }

        protected override void OnStop()
        {
            // Requests a garbage collection each time the activity leaves the screen, before the
            // base stop.
            GC.Collect();
            base.OnStop();
        }
    }
}
