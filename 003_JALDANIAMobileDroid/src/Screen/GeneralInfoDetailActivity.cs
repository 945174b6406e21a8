/*
 * Shows one general-information entry. OnCreate puts a bold title and an up arrow on the action
 * bar and loads the layout. It then fetches the entry by the "GeneralInfoId" extra, which is 0
 * when absent, and renders the entry's title and description as HTML. An id with no entry finishes
 * the screen before any view is filled.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid.Screen
{
	/// <summary>
	/// One general information entry: its title and description.
	/// </summary>
	[Activity(Label = "GeneralInfoDetailActivity")]
	public class GeneralInfoDetailActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			ActionBar.TitleFormatted = Html.FromHtml("<strong>GENERAL INFO</strong>");
			ActionBar.SetDisplayHomeAsUpEnabled(true);
			ActionBar.SetDisplayShowTitleEnabled(true);
			SetContentView(Resource.Layout.GeneralInfoDetailLayout);

			ClientGeneralInfo info = ClientDataContext.Instance.getGeneralInfoById(Intent.GetIntExtra("GeneralInfoId", 0));
			if (info == null)
			{
				Finish();
				return;
			}
			// Null fields become empty strings before parsing.
			FindViewById<TextView>(Resource.Id.titleGeneralInfo).TextFormatted = Html.FromHtml(info.Title ?? "");
			FindViewById<TextView>(Resource.Id.textGeneralInfo).TextFormatted = Html.FromHtml(info.Description ?? "");
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home)
				Finish();
			return base.OnOptionsItemSelected(item);
		}
	}
}
