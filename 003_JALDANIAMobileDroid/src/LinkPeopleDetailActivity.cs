/*
 * Shows one person's name in the action bar and lists, in two separate lists, the sessions they
 * chair and the sessions they present. Both lists come from the shared client data context.
 * Tapping a row in either list opens SessionDetailActivity for that session. A list with no
 * sessions is hidden together with its heading. The Home button closes the activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using Android.Content.PM;
using JALDANIA.Mobile.Core.Context;
using System.Reflection;
using Android.Text.Method;
using Android.Graphics;
using Android.Views.Animations;
using Android.Graphics.Drawables;

namespace JALDANIA.Mobile.Droid
{
    [Activity(Label = "LinkPeopleDetailActivity")]
    public class LinkPeopleDetailActivity : Activity
    {
        private int peopleId;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Defaults to 0 when the intent has no PeopleId extra.
            peopleId = Intent.GetIntExtra("PeopleId", 0);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);

            ClientPeople p = ClientDataContext.Instance.getPeopleById(peopleId);

            // The name goes through Html.FromHtml, so HTML entities or tags in stored names are
            // rendered rather than shown literally.
            this.ActionBar.TitleFormatted = Android.Text.Html.FromHtml(p.FirstName + " " + p.LastName);

            // The content must be set before the FindViewById calls below, or they would find
            // nothing.
            this.SetContentView(Resource.Layout.LinkPeopleDetails);

            // An empty chaired list hides its heading and list, but setup continues: the adapter
            // and click handler are still attached to the hidden list.
            if (ClientDataContext.Instance.getSessionChairedBy(peopleId).Count == 0)
            {
                this.FindViewById<TextView>(Resource.Id.PeopleChaired).Visibility = ViewStates.Gone;
                this.FindViewById<ListView>(Resource.Id.itemChairedListView).Visibility = ViewStates.Gone;
            }

            ListView chairedList = this.FindViewById<ListView>(Resource.Id.itemChairedListView);

            chairedList.Adapter = new ListSessionAdapter(this, ClientDataContext.Instance.getSessionChairedBy(peopleId));

            chairedList.ItemClick += (sender, e) =>
            {
                // Each row item is read back through reflection: its Instance property holds the
                // ClientSession, whose SessionId is passed to the detail screen.
                PropertyInfo instanceProperty = e.Parent.GetItemAtPosition(e.Position).GetType().GetProperty("Instance");
                Object elem = instanceProperty.GetValue(e.Parent.GetItemAtPosition(e.Position), null);
                ClientSession clientObject = elem as ClientSession;

                var intent = new Intent(this, typeof(SessionDetailActivity));

                intent.PutExtra("SessionId", clientObject.SessionId);
                this.StartActivity(intent);
            };

            if (ClientDataContext.Instance.getSessionPresentedBy(peopleId).Count == 0)
            {
                this.FindViewById<TextView>(Resource.Id.PeoplePresented).Visibility = ViewStates.Gone;
                this.FindViewById<ListView>(Resource.Id.itemPresentedListView).Visibility = ViewStates.Gone;
                // Returning here skips only the presented list's setup; the chaired list above is
                // already complete.
                return;
            }

            ListView presentedList = this.FindViewById<ListView>(Resource.Id.itemPresentedListView);

            presentedList.Adapter = new ListSessionAdapter(this, ClientDataContext.Instance.getSessionPresentedBy(peopleId));

            // Uses the same row-to-session lookup as the chaired list above.
            presentedList.ItemClick += (sender, e) =>
            {
                PropertyInfo instanceProperty = e.Parent.GetItemAtPosition(e.Position).GetType().GetProperty("Instance");
                Object elem = instanceProperty.GetValue(e.Parent.GetItemAtPosition(e.Position), null);
                ClientSession clientObject = elem as ClientSession;

                var intent = new Intent(this, typeof(SessionDetailActivity));

                intent.PutExtra("SessionId", clientObject.SessionId);
                this.StartActivity(intent);
            };
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            int id = item.ItemId;
            // Home finishes the activity, then falls through to the base handler's result.
            if (id == Android.Resource.Id.Home)
            {
                this.Finish();
            }

            return base.OnOptionsItemSelected(item);

        }
    }
}
