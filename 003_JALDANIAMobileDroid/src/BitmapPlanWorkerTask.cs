using System;
using System.Threading;
using Android.App;
using Android.Graphics;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Loads the saved image of the plan of the given type ("&lt;plan name&gt;.png" in the app's
    /// folder) off the UI thread, then sets it on the view and zooms on the marker.
    /// </summary>
    public class BitmapPlanWorkerTask
    {
        private ZoomImageViewReload view;
        private Activity activity;
        private float x;
        private float y;
        private FloorPlanType type;

        public BitmapPlanWorkerTask(ZoomImageViewReload view, Activity activity, float y, float x, FloorPlanType type)
        {
            this.view = view;
            this.activity = activity;
            this.y = y;
            this.x = x;
            this.type = type;
        }

        public void Execute()
        {
            new Thread(new ThreadStart(() =>
            {
                try
                {
                    ClientFloorPlan plan = ClientDataContext.Instance.getFloorPlanByType(type);
                    string file = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), plan.Name + ".png");
                    // A missing image gives no bitmap: the view is emptied rather than left on another plan.
                    Bitmap bitmap = BitmapFactory.DecodeFile(file);
                    activity.RunOnUiThread(() =>
                    {
                        view.SetPlan(plan.Name, bitmap);
                        if (x != 0 || y != 0)
                            view.ZoomOnTheMarker(x, y);
                    });
                }
                catch (Exception)
                {
                    // No plan of this type: the view stays as it is.
                }
            })).Start();
        }
    }
}
