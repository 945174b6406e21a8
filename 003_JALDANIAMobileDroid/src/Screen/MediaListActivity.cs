/*
 * Lists the news items from ClientDataContext and shows the tapped item's title and text in a
 * dialog; unlike the info screen, it sets no orientation lock.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;

using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid.Screen
{
	[Activity(Label = "MediaListActivity")]
	public class MediaListActivity : AppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			RequestWindowFeature(WindowFeatures.ActionBar);

			SetContentView(Resource.Layout.toolbarandlist);

			var mActionBarToolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_default);
			SetSupportActionBar(mActionBarToolbar);

			SupportActionBar.TitleFormatted = Html.FromHtml("<strong>MEDIA</strong>");
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			SupportActionBar.SetDisplayShowTitleEnabled(true);

			// Reuses the toolbarandlist layout and its InfosList id from the general-info screen.
			var infosList = FindViewById<ListView>(Resource.Id.InfosList);
			infosList.Clickable = true;
			infosList.Adapter = new NewsAdapter(this, ClientDataContext.Instance.News);

			infosList.ItemClick += (sender, e) =>
			{
				// Uses the same reflection unwrap as the info list: the item's Instance property
				// must hold a ClientNews, otherwise clientContent is null and reading its title
				// throws.
				var clientContent = e.Parent.GetItemAtPosition(e.Position).GetType().GetProperty("Instance").GetValue(e.Parent.GetItemAtPosition(e.Position), null) as JALDANIA.Mobile.Core.ClientNews;

				Android.Support.V7.App.AlertDialog.Builder alert = new Android.Support.V7.App.AlertDialog.Builder(this);
				alert.SetTitle(clientContent.Title);
				alert.SetMessage(clientContent.Text);
				// The OK handler does nothing itself; pressing the button dismisses the dialog.
				alert.SetNeutralButton("OK", delegate {

					return;
				});

				var messagebox = alert.Create();
				messagebox.Show();
			};
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			int id = item.ItemId;

			if (id == Android.Resource.Id.Home)
				Finish();

			return base.OnOptionsItemSelected(item);
		}
	}
}
