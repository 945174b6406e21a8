using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Image view holding a floor plan bitmap and the marker it is zoomed on. Its content
    /// description names the plan, its size and the marker, e.g. "ROOM.png 800x600 marker 120,45".
    /// </summary>
    public class ZoomImageViewReload : ImageView
    {
        private string planName;
        private Bitmap plan;
        private float markerX;
        private float markerY;

        public ZoomImageViewReload(Context context) : base(context)
        {
        }

        public void SetPlan(string name, Bitmap bitmap)
        {
            planName = name;
            plan = bitmap;
            SetImageBitmap(bitmap);
            Describe();
        }

        public void ZoomOnTheMarker(float x, float y)
        {
            markerX = x;
            markerY = y;
            Describe();
        }

        private void Describe()
        {
            string marker = markerX == 0 && markerY == 0 ? "" : " marker " + markerX + "," + markerY;
            ContentDescription = plan == null ? "no plan" + marker : planName + ".png " + plan.Width + "x" + plan.Height + marker;
        }
    }
}
