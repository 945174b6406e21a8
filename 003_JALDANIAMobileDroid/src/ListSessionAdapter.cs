/*
 * Binds a list of sessions to list rows: the title goes on one line, and the date, time range,
 * session number and type description go below it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Data.Domain;

namespace JALDANIA.Mobile.Droid
{
    public class ListSessionAdapter : ArrayAdapter<ClientSession>
    {
        Activity context;
        IList<ClientSession> items { get; set; }

        /// <summary>
        /// The resource id passed to the base adapter is not used for row views, because GetView
        /// inflates ListItemSession itself.
        /// </summary>
        public ListSessionAdapter(Activity context, IList<ClientSession> sessions)
            : base(context, Resource.Id.ListLabImportantPassWord, sessions)
        {
            this.items = sessions;
            this.context = context;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            if (convertView == null)
                convertView = context.LayoutInflater.Inflate(Resource.Layout.ListItemSession, null);
            convertView.FindViewById<TextView>(Resource.Id.Text1).Text = item.Title;
            // For a session dated 3 May 2015 from 09:00 to 10:30, the second line reads
            // "03/05/2015 09:00 - 10:30". A newline from the converted <br> follows, then the
            // number and the type description looked up by TypeId.
            convertView.FindViewById<TextView>(Resource.Id.Text2).Text = string.Format("{0:dd/MM/yyyy}", item.Date)
                                                                         + " " + string.Format("{0:HH:mm}", item.StartTime)
                                                                         + " - " + string.Format("{0:HH:mm}", item.EndTime) + Android.Text.Html.FromHtml("<br>")
                                                                         + item.Number + " " + ClientDataContext.Instance.getSessionTypeById(item.TypeId).Description;

            return convertView;
        }
    }
}
