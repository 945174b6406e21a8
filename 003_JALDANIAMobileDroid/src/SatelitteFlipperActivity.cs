/*
 * Shows satellite items full-screen in landscape in a view flipper that advances on its own every
 * five seconds until the user swipes. Touches on the flipper pass through SatelliteTouchListener
 * to a GestureDetector, whose listener calls ShowNext or ShowPrevious here. Either call stops the
 * automatic flipping for the rest of the activity.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core.Context;

using Android.Content.PM;

using Android.Graphics.Drawables;

using Android.Graphics;
using Android.Media;
using JALDANIA.Mobile.Core;
using Android.Views.Animations;

namespace JALDANIA.Mobile.Droid
{
    [Activity(Label = "SatelitteFlipperActivity")]
    public class SatelitteFlipperActivity : Activity
    {
        private AdapterViewFlipper flipper;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Requested before SetContentView, since window features cannot be changed after
            // content is added.
            this.RequestWindowFeature(WindowFeatures.NoTitle);

            this.RequestedOrientation = ScreenOrientation.SensorLandscape;

            Google.Analytics.Tracking.EasyTracker
            .GetInstance(this)
            .Set("&cd", "Sattelite Flipper");

            Google.Analytics.Tracking.EasyTracker
            .GetInstance(this)
            .Send(Google.Analytics.Tracking.MapBuilder.CreateAppView().Build());


            SetContentView(Resource.Layout.SatelliteFlipper);
            this.flipper = FindViewById<AdapterViewFlipper>(Resource.Id.flipper);
            this.flipper.Adapter = new SatelliteAdapter(ClientDataContext.Instance.Satellites, this);

            GestureDetector gestureDetector = new GestureDetector(this, new SatelitteGestureDetectorListener(this));
            SatelliteTouchListener gestureListener = new SatelliteTouchListener(gestureDetector);
            this.flipper.SetOnTouchListener(gestureListener);

            // The interval is in milliseconds.
            this.flipper.SetFlipInterval(5000);
            this.flipper.StartFlipping();
        }

        /// <summary>
        /// The timer is stopped first, so a manual step is not followed by an automatic one.
        /// </summary>
        public void ShowNext()
        {
            flipper.StopFlipping();
            flipper.ShowNext();
        }

        public void ShowPrevious()
        {
            flipper.StopFlipping();
            flipper.ShowPrevious();
        }
    }
}
