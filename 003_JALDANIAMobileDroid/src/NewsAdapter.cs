/*
 * Binds news items to list rows showing the publish day and month with the title, plus a narrow
 * frame that is visible only for unread items. It also defines a touch listener that plays a press
 * animation and then a release animation on a view.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Views.Animations;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using System;
namespace JALDANIA.Mobile.Droid
{
    public class NewsAdapter : ArrayAdapter<ClientNews>
    {
        Activity context;
        IList<ClientNews> items { get; set; }

        public NewsAdapter(Activity context, IList<ClientNews> news)
            : base(context, Resource.Id.ListLabImportantPassWord, news)
        {
            this.items = news;
            this.context = context;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            if (convertView == null)
                convertView = context.LayoutInflater.Inflate(Resource.Layout.ListNewsItem, null);
            // The {0:dd/M} format gives a padded day and an unpadded month: 7 March becomes
            // "07/3".
            convertView.FindViewById<TextView>(Resource.Id.itemListNews).Text = String.Format("{0:dd/M}", item.PublishDate) + "   " + item.Title;

            // Both branches set the width because a recycled row may come from an item with the
            // other read state.
            if (item.MarkAsRead)
            {
                LinearLayout layout = convertView.FindViewById<LinearLayout>(Resource.Id.flFrame);
                layout.LayoutParameters.Width = 0;
            }
            else
            {
                float density = context.Resources.DisplayMetrics.Density;
                // Converts 5 dp to pixels, rounding to nearest: density 1.5 gives 7.5 + 0.5 = 8
                // px, and density 2 gives 10 px.
                int padding_in_px = (int)(5 * density + 0.5f);
                LinearLayout layout = convertView.FindViewById<LinearLayout>(Resource.Id.flFrame);
                layout.LayoutParameters.Width = padding_in_px;
            }

            return convertView;
        }

        private class ListViewMotionEvent : Java.Lang.Object, View.IOnTouchListener
        {
            private View _imageButton;
            private Context _context;
            public ListViewMotionEvent(View bt, Context ctxt)
            {
                _imageButton = bt;
                _context = ctxt;
            }
            public bool OnTouch(View v, MotionEvent e)
            {
                if (e.Action == MotionEventActions.Down)
                {
                    Animation animationsmall = AnimationUtils.LoadAnimation(_context, Resource.Animation.listview_item);
                    animationsmall.FillAfter = true;
                    animationsmall.FillEnabled = true;
                    _imageButton.StartAnimation(animationsmall);

                    // This second StartAnimation replaces the first one on the same view right
                    // away.
                    animationsmall = AnimationUtils.LoadAnimation(_context, Resource.Animation.listview_item_back);
                    animationsmall.FillAfter = true;
                    animationsmall.FillEnabled = true;
                    _imageButton.StartAnimation(animationsmall);

                    // Returning false leaves the touch unconsumed, so the row's normal click
                    // handling still takes place.
                    return false;
                }
                return false;
            }
        }
    }
}
