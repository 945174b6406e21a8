/*
 * Builds the session page from ClientDataContext. OnCreate reads the "SessionId" extra and fills
 * the header, type, room button, chair list and presentation list, and it finishes the screen when
 * no session matches. The options menu is built later: OnCreateOptionsMenu stores the bookmark
 * item so ShowBookmark can retitle it after each UpdateManager toggle. ListPeopleAdapter draws the
 * chair rows, and the click handler indexes the same list the adapter was given.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Session page: title, number, date and times, room, type, description, chairs and
    /// presentations. A chair opens the person page, the room its floor plan, and the menu adds
    /// the session to or removes it from the itinerary.
    /// </summary>
    [Activity(Label = "SessionDetailActivity")]
    public class SessionDetailActivity : Activity
    {
        /// <summary>
        /// Stays null when no session matches the id; ShowBookmark checks for that before reading
        /// it.
        /// </summary>
        private ClientSession session;
        /// <summary>
        /// Kept from the built menu so ShowBookmark can retitle it after every toggle.
        /// </summary>
        private IMenuItem bookmarkItem;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>SESSION</strong>");
            SetContentView(Resource.Layout.SessionDetailLayout);

            // A missing extra gives 0, which is looked up like any other id; a null result ends
            // the screen before any view or handler is set up.
            session = ClientDataContext.Instance.getSessionById(Intent.GetIntExtra("SessionId", 0));
            if (session == null)
            {
                Finish();
                return;
            }
            FindViewById<TextView>(Resource.Id.TitleSession).TextFormatted = Android.Text.Html.FromHtml(session.Title ?? "");
            // e.g. "S12  Monday 23/07/2018 09:00 - 10:30"
            FindViewById<TextView>(Resource.Id.SessionSubtitle).Text = string.Format("{0}  {1:dddd dd/MM/yyyy} {2:HH:mm} - {3:HH:mm}", session.Number, session.Date, session.StartTime, session.EndTime);
            var type = ClientDataContext.Instance.getSessionTypeById(session.TypeId);
            // A session type that is not found leaves the label empty instead of failing.
            FindViewById<TextView>(Resource.Id.sessionType).Text = type == null ? "" : type.Description;
            FindViewById<TextView>(Resource.Id.sessionDescription).TextFormatted = Android.Text.Html.FromHtml(session.Description ?? "");

            ClientRoom room = ClientDataContext.Instance.getRoomById(session.RoomId);
            Button roomButton = FindViewById<Button>(Resource.Id.buttonRoomSession);
            // Unlike the type, the room result is used without a null check, so every session's
            // RoomId must resolve to a room; a room whose RoomId is 0 hides the button.
            roomButton.Text = room.Name;
            if (room.RoomId == 0)
                roomButton.Visibility = ViewStates.Gone;
            roomButton.Click += delegate
            {
                var intent = new Intent(this, typeof(FloorPlanScreen));
                intent.PutExtra("X", room.CoordX);
                intent.PutExtra("Y", room.CoordY);
                intent.PutExtra("RoomName", room.Name);
                StartActivity(intent);
            };

            // A chair whose person is missing comes back as null and is left out.
            List<ClientPeople> chairs = ClientDataContext.Instance.getChair(session.SessionId).Where(p => p != null).ToList();
            ListView chairList = FindViewById<ListView>(Resource.Id.SessionChair);
            chairList.Adapter = new ListPeopleAdapter(this, chairs);
            // e.Position indexes chairs, the same filtered list the adapter shows, so the row
            // tapped and the person opened always agree.
            chairList.ItemClick += (sender, e) =>
            {
                var intent = new Intent(this, typeof(LinkPeopleDetailActivity));
                intent.PutExtra("PeopleId", chairs[e.Position].PeopleId);
                StartActivity(intent);
            };

            // Presentations get no click handler, so their rows only display.
            FindViewById<ListView>(Resource.Id.sessionPresentations).Adapter =
                new ListPresentationAdapter(this, ClientDataContext.Instance.getPresentationsBySessionId(session.SessionId));
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.SessionDetailScreenActionItems, menu);
            // FindItem must come after Inflate, and ShowBookmark then sets the first title from
            // the stored state.
            bookmarkItem = menu.FindItem(Resource.Id.menu_bookmark);
            ShowBookmark();
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
            }
            else if (item.ItemId == Resource.Id.menu_bookmark)
            {
                var bookmark = new ClientBookmark(BookmarkType.Session, session.SessionId);
                // The current state picks both the action and the toast. For example, a session
                // already in the itinerary is removed, the item then reads "Add to my itinerary",
                // and the toast says "Removed from my itinerary".
                bool remove = UpdateManager.IsBookmarked(bookmark);
                if (remove)
                    UpdateManager.RemoveBookmark(bookmark);
                else
                    UpdateManager.AddBookmark(bookmark);
                ShowBookmark();
                Toast.MakeText(this, remove ? "Removed from my itinerary" : "Added to my itinerary", ToastLength.Long).Show();
            }
            // Both handled cases still reach the base handler, whose result is what the method
            // returns.
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The menu item offers the opposite of the session's current itinerary state.
        /// </summary>
        private void ShowBookmark()
        {
            if (session == null)
                return;
            bool bookmarked = UpdateManager.IsBookmarked(new ClientBookmark(BookmarkType.Session, session.SessionId));
            bookmarkItem.SetTitle(bookmarked ? "Remove from my itinerary" : "Add to my itinerary");
        }
    }

    /// <summary>
    /// Rows of people: name, then institution.
    /// </summary>
    public class ListPeopleAdapter : ArrayAdapter<ClientPeople>
    {
        Activity context;
        IList<ClientPeople> items;

        public ListPeopleAdapter(Activity context, IList<ClientPeople> people)
            : base(context, Resource.Layout.list_item_with_subtitle, people)
        {
            this.items = people;
            this.context = context;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            if (convertView == null)
                convertView = context.LayoutInflater.Inflate(Resource.Layout.list_item_with_subtitle, null);
            // The two parts are joined with one space, so a null last name leaves the first name
            // followed by a trailing space.
            convertView.FindViewById<TextView>(Resource.Id.txtTitle).Text = item.FirstName + " " + item.LastName;
            convertView.FindViewById<TextView>(Resource.Id.txtUser).Text = item.Institution;
            return convertView;
        }
    }
}
