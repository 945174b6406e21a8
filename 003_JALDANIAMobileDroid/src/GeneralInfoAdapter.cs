/*
 * Lists general information entries by title, drawing each title as HTML in a recycled row view.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// Rows of general information entries, each showing its title.
    /// </summary>
    public class GeneralInfoAdapter : ArrayAdapter<ClientGeneralInfo>
    {
        Activity context;
        /// <summary>
        /// The same list handed to the base adapter. GetView indexes it by position, so it must
        /// hold the rows the base adapter counts.
        /// </summary>
        IList<ClientGeneralInfo> items;

        public GeneralInfoAdapter(Activity context, IList<ClientGeneralInfo> infos)
            : base(context, Resource.Layout.GeneralInfoItemLayout, infos)
        {
            this.items = infos;
            this.context = context;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
                convertView = context.LayoutInflater.Inflate(Resource.Layout.GeneralInfoItemLayout, null);
            // A null title shows as empty text.
            convertView.FindViewById<TextView>(Resource.Id.titleGeneralInfo).TextFormatted = Android.Text.Html.FromHtml(items[position].Title ?? "");
            return convertView;
        }
    }
}
