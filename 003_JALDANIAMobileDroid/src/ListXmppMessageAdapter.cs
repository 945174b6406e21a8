/*
 * Turns a conversation's ClientXmppMessage list into chat rows. Received messages get the
 * left-hand layout with the contact's name. While they are unread, they also get a flash animation
 * whose start marks the message read and saves it through ChatManager. Sent messages get the
 * right-hand layout with a status label. Count and GetView both read the public Items field, so
 * callers refresh by assigning a new list to Items and calling NotifyDataSetChanged.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Data;
using Android.Graphics;
using Android.Runtime;
using SQLite;


using Android.Views.Animations;
using System;



namespace JALDANIA.Mobile.Droid
{
	public class ListXmppMessageAdapter : ArrayAdapter<ClientXmppMessage>
	{

		#region Properties

		private Activity _context;

		#endregion

		public IList<ClientXmppMessage> Items;

		public ListXmppMessageAdapter (Activity context, IList<ClientXmppMessage> items) : base (context, Resource.Layout.Chat_Single_Row_Msg_R, items)
		{
			this.Items = items;
			_context = context;

		}

		public override int Count {
			get {
				return this.Items.Count;
			}
		}

		public override long GetItemId (int position)
		{
			return position;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var item = Items [position];


			// convertView is overwritten in both branches, so every call inflates a new row.
			var view = convertView;



			if (item.IsReceivedMsg) {

				var contact = ChatManager.Instance.GetContactInfo (item.ContactId);

				view = _context.LayoutInflater.Inflate (Resource.Layout.Chat_Single_Row_Msg_L, null);
				// The name is the lowercase first name and the uppercase last name: first "Ann"
				// and last "Lee" give "ann LEE".
				view.FindViewById<TextView> (Resource.Id.lblDateTimeL).Text = contact.FirstName.ToLower ()+ " " + contact.LastName.ToUpper ();
				view.FindViewById<TextView> (Resource.Id.lblMsg).Text = "- " + item.Body;


				if (!item.IsRead) {
					var anim = AnimationUtils.LoadAnimation (Context, Resource.Animation.flashmsg);
					// IsRead is set once the animation starts, so the next rebuild of this row
					// shows no flash.
					anim.AnimationStart += (object sender, Animation.AnimationStartEventArgs args) => {
						item.IsRead = true;
						ChatManager.Instance.MessageUpdate(item);
					};

					view.StartAnimation (anim);
				}

			} else {
				view = _context.LayoutInflater.Inflate (Resource.Layout.Chat_Single_Row_Msg_R, null);
				if (!item.IsOut) {

					view.FindViewById<LinearLayout> (Resource.Id.mainLayoutR).SetBackgroundColor (Android.Graphics.Color.Transparent);



					view.FindViewById<TextView> (Resource.Id.lblDateTimeR).Text = "Pending";


				} else {
					view.FindViewById<TextView> (Resource.Id.lblDateTimeR).Text = "Sent";
				}


				// on state change

				if (item.IsSent || item.IsDelivered) {
					view.FindViewById<TextView> (Resource.Id.lblMsg).SetTypeface (Android.Graphics.Typeface.Monospace, TypefaceStyle.Normal);
					// Example: IsOut true, IsDelivered true and IsRead false show "Delivered"
					// instead of "Sent".
					if ( item.IsDelivered && !item.IsRead) {
						view.FindViewById<TextView> (Resource.Id.lblDateTimeR).Text = "Delivered";
					}

				} 		
				

				view.FindViewById<TextView> (Resource.Id.lblMsg).Text = "- " + item.Body;
			}



			return view;
		}

	}
}
