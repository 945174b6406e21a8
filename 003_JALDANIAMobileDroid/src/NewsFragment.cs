/*
 * Displays the news list; tapping an item marks it as read and shows its text in a dialog. Items
 * come from the client data context when the view is created, and RefreshNews swaps in a new
 * adapter for a given list. A tapped item is flagged, saved through UpdateManager and shown. Its
 * row is then redrawn so the unread marker disappears.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using System;
using System.Collections.Generic;
using System.Reflection;
using JALDANIA.Mobile.Data.Domain;

namespace JALDANIA.Mobile.Droid
{
    public class NewsFragment : Fragment
    {
        private ListView _listNews;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.NewsFragment, container, false);

            _listNews = view.FindViewById<ListView>(Resource.Id.newsListView);

            this.SetHasOptionsMenu(true);

            _listNews.Clickable = true;

            // Activity is the hosting activity, which is available here because the fragment is
            // attached before OnCreateView runs.
            _listNews.Adapter = new NewsAdapter(Activity, ClientDataContext.Instance.getNews());

            _listNews.ItemClick += (sender, e) =>
            {
                // The ClientNews is read by reflection from the row item's Instance property.
                PropertyInfo instanceProperty = e.Parent.GetItemAtPosition(e.Position).GetType().GetProperty("Instance");
                Object elem = instanceProperty.GetValue(e.Parent.GetItemAtPosition(e.Position), null);
                ClientNews cn = elem as ClientNews;
                // The item is flagged before the adapter refresh at the end, so the redrawn row
                // loses its unread marker.
                cn.MarkAsRead = true;
                UpdateManager.UpdateNews(cn);
                this.CreateNewsDialog(cn).Show();
                (_listNews.Adapter as NewsAdapter).NotifyDataSetChanged();
                
            };


            return view;
        }

        public void RefreshNews(IList<ClientNews> news)
        {
            try
            {
                // If this runs before OnCreateView, _listNews is null and the exception is
                // swallowed, so the call has no effect.
                _listNews.Adapter = new NewsAdapter(Activity, news);
            }
            catch (Exception)
            {
            }
        }

        private Dialog CreateNewsDialog(ClientNews news)
        {

            Dialog newsInfo = new Dialog(Activity);
            newsInfo.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            // The no-title feature is requested before SetContentView, because Android needs
            // window features set before content is added.
            newsInfo.RequestWindowFeature((int)Android.Views.WindowFeatures.NoTitle);
            newsInfo.SetContentView(Resource.Layout.NewsInfo);
            newsInfo.FindViewById<TextView>(Resource.Id.newsItemDetail).Text = news.Text;

            Button close = newsInfo.FindViewById<Button>(Resource.Id.newsCancel);
            close.Click += (sender, args) => { newsInfo.Dismiss(); };

            return newsInfo;
        }
    }
}
