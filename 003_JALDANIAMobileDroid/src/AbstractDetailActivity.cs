/*
 * Shows one abstract, read from the shared data context by the AbstractId extra. Each text field
 * is filled as HTML, and a button links to the session the abstract is presented in. Everything is
 * built once in OnCreate, and the Home button closes the page.
 */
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
    /// Abstract page: title, track, category, authors, institutions, presenter, program number and
    /// body; the session it is presented in opens that session's page.
    /// </summary>
    [Activity(Label = "AbstractDetailActivity")]
    public class AbstractDetailActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetDisplayShowTitleEnabled(true);
            ActionBar.TitleFormatted = Android.Text.Html.FromHtml("<strong>ABSTRACT</strong>");
            SetContentView(Resource.Layout.AbstractDetail);

            // An absent extra becomes id 0. The fields below are read straight from the result, so
            // the id must match a stored abstract.
            ClientAbstract abst = ClientDataContext.Instance.getAbstractById(Intent.GetIntExtra("AbstractId", 0));
            SetHtml(Resource.Id.AbstractTitle, abst.Title);
            // GetFullTrackName is only called when Track is set. Otherwise the view shows empty
            // text.
            SetHtml(Resource.Id.abstractTrack, abst.Track == null ? "" : abst.GetFullTrackName());
            SetHtml(Resource.Id.abstractCategory, abst.getFullCategoryName());
            SetHtml(Resource.Id.AbstractDetailAuthors, abst.Authors);
            SetHtml(Resource.Id.AbstractDetailInstitutions, abst.Institutions);
            // A null Presenter joins as empty text, so the view still shows "Presented by ".
            SetHtml(Resource.Id.AbstractPresenter, "Presented by " + abst.Presenter);
            SetHtml(Resource.Id.abstractNumber, abst.ProgramNumber);
            SetHtml(Resource.Id.AbstractBody, abst.Body);

            ClientSession session = ClientDataContext.Instance.getSessionByAbstract(abst);
            Button sessionButton = FindViewById<Button>(Resource.Id.AbstractDetailButtonSession);
            // With no session found, the button is hidden and OnCreate returns before any click
            // handler is attached.
            if (session == null)
            {
                sessionButton.Visibility = ViewStates.Gone;
                return;
            }
            sessionButton.Text = "Session " + session.Number + " " + session.Title;
            sessionButton.Click += delegate
            {
                var intent = new Intent(this, typeof(SessionDetailActivity));
                intent.PutExtra("SessionId", session.SessionId);
                StartActivity(intent);
            };
        }

        private void SetHtml(int id, string text)
        {
            // Null text becomes "", so an empty view is shown instead of handing null to FromHtml.
            FindViewById<TextView>(id).TextFormatted = Android.Text.Html.FromHtml(text ?? "");
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Finish is called for the Home arrow, and the base handler still runs for every item.
            if (item.ItemId == Android.Resource.Id.Home)
                Finish();
            return base.OnOptionsItemSelected(item);
        }
    }
}
