/*
 * Shows the general-info entries from ClientDataContext in a list and opens
 * GeneralInfoDetailActivity for the tapped entry, passing its GeneralInfoId.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;

using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid.Screen
{
	[Activity(Label = "InfoListActivity")]
	public class InfoListActivity : AppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Normal-size screens are held in portrait and only turn between portrait orientations
			// with the sensor.
			if ((this.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeNormal)
				RequestedOrientation = ScreenOrientation.SensorPortrait;

			RequestWindowFeature(WindowFeatures.ActionBar);

			SetContentView(Resource.Layout.toolbarandlist);

			var mActionBarToolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar_default);
			SetSupportActionBar(mActionBarToolbar);

			SupportActionBar.TitleFormatted = Html.FromHtml("<strong>GENERAL INFO</strong>");
			SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			SupportActionBar.SetDisplayShowTitleEnabled(true);

			var infosList = FindViewById<ListView>(Resource.Id.InfosList);
			infosList.Clickable = true;

			infosList.Adapter = new GeneralInfoAdapter(this, ClientDataContext.Instance.GeneralInfos);

			infosList.ItemClick += (sender, e) =>
			{
				// The adapter's items wrap the data, and reflection reads their public Instance
				// property to get the ClientGeneralInfo. If an item has no such property,
				// GetProperty returns null and the GetValue call throws. If the value is another
				// type, the as cast yields null and reading GeneralInfoId throws.
				var clientContent = e.Parent.GetItemAtPosition(e.Position).GetType().GetProperty("Instance").GetValue(e.Parent.GetItemAtPosition(e.Position), null) as JALDANIA.Mobile.Core.ClientGeneralInfo;

				var intent = new Intent(this, typeof(GeneralInfoDetailActivity));
				intent.PutExtra("GeneralInfoId", clientContent.GeneralInfoId);
				StartActivity(intent);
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
