/*
 * Forwards each touch event on a view to a GestureDetector and reports the event as consumed
 * whenever the detector does.
 */
using Android.Views;
using Java.Lang;

namespace JALDANIA.Mobile.Droid
{
    class SatelliteTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private GestureDetector gestureListener;

        public SatelliteTouchListener(GestureDetector gestureListener)
            : base()
        {
            this.gestureListener = gestureListener;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            return this.gestureListener.OnTouchEvent(e);
        }
    }
}
