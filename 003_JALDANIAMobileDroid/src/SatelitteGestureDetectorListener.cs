/*
 * Turns horizontal flings into next and previous steps on SatelitteFlipperActivity and ignores
 * flings with too much vertical travel.
 */
using Android.Views;

namespace JALDANIA.Mobile.Droid
{
    class SatelitteGestureDetectorListener : GestureDetector.SimpleOnGestureListener
    {
        private SatelitteFlipperActivity context;

        public SatelitteGestureDetectorListener(SatelitteFlipperActivity context)
        {
            this.context = context;
        }

        public override bool OnDown(MotionEvent e)
        {
            // Claiming the down event lets the detector go on to report a fling.
            return true;
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            try
            {
                // Flings that drift more than 250 px vertically are ignored. Otherwise, a swipe
                // from x 600 to x 350 at 400 px/s moves 250 px left and calls ShowNext.
                if (System.Math.Abs(e1.GetY() - e2.GetY()) > 250)
                    return false;

                //right to left swipe
                if (e1.GetX() - e2.GetX() > 200 && System.Math.Abs(velocityX) > 200)
                {
                    context.ShowNext();
                }

                //left to right swipe
                if (e2.GetX() - e1.GetX() > 200 && System.Math.Abs(velocityX) > 200)
                {
                    context.ShowPrevious();
                }
            }
            catch (System.Exception)
            {
                // nothing
            }

            return true;
        }
    }
}
