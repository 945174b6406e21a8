/*
 * Runs a text search through ExpandableSearchListFragment and opens the detail screen of a chosen
 * abstract, session or person result. A query reaches the fragment's refreshAdapter by two routes:
 * the search button, which skips empty text and logs an analytics event, and the keyboard's search
 * action through SearchEditorActionListener. The fragment raises SearchSelected with
 * SearchEventsArgs, and OnSearchSelected picks the detail activity and the id extra from the
 * result's type.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using Java.Lang;
using JALDANIA.Mobile.Data.Domain;
using Android.Content.PM;
using JALDANIA.Mobile.Core.Context;
using JALDANIA.Mobile.Core;
using Google.Analytics.Tracking;
using Android.Views.InputMethods;


namespace JALDANIA.Mobile.Droid
{
    [Activity(Label = "SearchListScreenActivity")]
    public class SearchListScreenActivity : Activity
    {
        #region Attributes
        ExpandableSearchListFragment fragment;
        Button button;
        EditText text;  
        #endregion

        #region View Life Cycle
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // SizeMask isolates the screen-size bits; only a normal-size screen is locked to
            // sensor portrait.
            if ((Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal)
            {
                // only on normal screens
                this.RequestedOrientation = ScreenOrientation.SensorPortrait;
            }

            ActionBar.SetDisplayHomeAsUpEnabled(true);
            SetContentView(Resource.Layout.SearchList);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>SEARCH</strong>");

            // The fragment comes from the SearchList layout, so this lookup has to follow
            // SetContentView.
            fragment = FragmentManager.FindFragmentById<ExpandableSearchListFragment>(Resource.Id.searchFragment);
            fragment.SearchSelected += OnSearchSelected;

            text = FindViewById<EditText>(Resource.Id.txtSearchInput);
            // The listener keeps this EditText and reads its text when the keyboard's search key
            // is pressed.
            text.SetOnEditorActionListener(new SearchEditorActionListener(fragment, text));
            
            button = FindViewById<Button>(Resource.Id.searchButton);
            button.Click += delegate
            {
                // Empty text is ignored: no event is sent and the shown results stay as they are.
                if (!string.IsNullOrEmpty(text.Text))
                {
                    // The event has category "activity", action "search", the query as its label
                    // and a value of 1.
                    EasyTracker.GetInstance(this).Send(MapBuilder.CreateEvent("activity", "search", text.Text, new Java.Lang.Long(1L)).Build());

                    // The fragment is looked up again and the field updated before each search.
                    fragment = FragmentManager.FindFragmentById<ExpandableSearchListFragment>(Resource.Id.searchFragment);
                    fragment.refreshAdapter(text.Text);
                }
            };
        }
        #endregion

        #region Event Call back
        private void OnSearchSelected(object sender, EventArgs e)
        {
            try
            {
                // If e is not SearchEventsArgs, arg is null and reading Type throws; the catch
                // then ends the handler with no navigation.
                SearchEventsArgs arg = (e as SearchEventsArgs);
                // Any type other than Abstract, Session or People matches no case, so nothing
                // opens.
                switch (arg.Type)
                {
                    case ListGroupChildType.Abstract:
                        Intent abstIntent = new Intent(this, typeof(AbstractDetailActivity));
                        // Each case casts arg.Object to the child type matching arg.Type in order
                        // to read the id passed as the extra.
                        abstIntent.PutExtra("AbstractId", (arg.Object as ExpandListItemAbstractChild).abst.AbstractId);
                        this.StartActivity(abstIntent);
                        OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_in_left); 
                        break;
                    case ListGroupChildType.Session:
                        Intent sessionIntent = new Intent(this, typeof(SessionDetailActivity));
                        sessionIntent.PutExtra("SessionId", (arg.Object as ExpandListItemSessionChild).session.SessionId);
                        this.StartActivity(sessionIntent);
                        OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_in_left); 
                        break;
                    case ListGroupChildType.People:
                        Intent peopleIntent = new Intent(this, typeof(LinkPeopleDetailActivity));
                        peopleIntent.PutExtra("PeopleId", (arg.Object as ExpandListItemPeopleChild).people.PeopleId);
                        this.StartActivity(peopleIntent);
                        OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_in_left); 
                        break;
                }
            }
            catch (System.Exception ex)
            {
                return;
            }
        }

        #endregion

        #region Action bar methods
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The action-bar Home (up) button finishes this activity; the item is still passed to
            // the base handler.
            if (id == Android.Resource.Id.Home)
            {
                this.Finish();
            }
            return base.OnOptionsItemSelected(item);
        } 
        #endregion
    }
    /// <summary>
    /// Editor action listener that runs a search when the keyboard reports its Search action; it
    /// derives from Java.Lang.Object so that it can implement the Java interface.
    /// </summary>
    internal class SearchEditorActionListener : Java.Lang.Object, TextView.IOnEditorActionListener
    {
        #region Attributes
        private ExpandableSearchListFragment fragment;
        private EditText text;
        #endregion

        public SearchEditorActionListener(ExpandableSearchListFragment fragment, EditText text)
        {
            this.fragment = fragment;
            this.text = text;
        }

        #region IOnEditorActionListener Members
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent evnt)
        {
            // Returning true marks the action as handled, while other actions return false so
            // default handling goes on. Unlike the search button, this route neither checks for
            // empty text nor logs an event.
            if (actionId == ImeAction.Search)
            {
                // Reads the EditText given at construction, not the v argument.
                fragment.refreshAdapter(text.Text);
                return true;
            }
            else
            {
                return false;
            }
        } 
        #endregion
    }
}
