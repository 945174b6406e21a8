/*
 * Lists chat contacts, one row per entry in the public Items list. Each row's status line joins
 * the contact's presence with its unread message count from the chat manager.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Chat contact rows: name, city, then presence and the count of unread messages.
    /// </summary>
    public class ListContactAdapter : ArrayAdapter<ClientContact>
    {
        private Activity _context;

        /// <summary>
        /// Public and replaceable. GetView and Count both read this list rather than the base
        /// adapter's copy.
        /// </summary>
        public IList<ClientContact> Items;

        public ListContactAdapter(Activity context, IList<ClientContact> items) : base(context, Resource.Layout.ListItemContact, items)
        {
            this.Items = items;
            _context = context;
        }

        /// <summary>
        /// Counts the replaceable Items, so Items must be set before NotifyDataSetChanged.
        /// </summary>
        public override int Count
        {
            get { return this.Items.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = Items[position];
            if (convertView == null)
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.ListItemContact, null);
            convertView.FindViewById<TextView>(Resource.Id.textViewName).Text = item.FirstName + " " + item.LastName;
            convertView.FindViewById<TextView>(Resource.Id.textViewCity).Text = item.City;
            // The unread count is fetched again every time a row is drawn, so redrawing the list
            // shows new messages.
            int unread = ChatManager.Instance.GetUnreadReceivedMessage(item).Count;
            // For example, a null OnlineStatus with 2 unread shows "Offline  2 new", and with 0
            // unread just "Offline".
            convertView.FindViewById<TextView>(Resource.Id.textViewStatus).Text = (item.OnlineStatus ?? "Offline") + (unread > 0 ? "  " + unread + " new" : "");
            return convertView;
        }
    }
}
