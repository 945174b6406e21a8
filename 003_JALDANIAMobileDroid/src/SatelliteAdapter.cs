using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;

namespace JALDANIA.Mobile.Droid
{
    /// <summary>
    /// One flipper page per satellite: its name, then its session's number, time and title.
    /// </summary>
    public class SatelliteAdapter : ArrayAdapter<ClientSatellite>
    {
        Activity context;

        /// <summary>
        /// No satellites loaded (null) gives an empty flipper.
        /// </summary>
        public SatelliteAdapter(IList<ClientSatellite> satellites, Activity context)
            : base(context, Resource.Layout.SatelliteAdapterLayout, satellites ?? new List<ClientSatellite>())
        {
            this.context = context;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = GetItem(position);
            if (convertView == null)
                convertView = context.LayoutInflater.Inflate(Resource.Layout.SatelliteAdapterLayout, null);
            convertView.FindViewById<TextView>(Resource.Id.satelliteName).Text = item.SatelliteName;
            // An unknown number gives a placeholder session with id 0: only the number is shown.
            ClientSession session = ClientDataContext.Instance.getSessionByNumber(item.SessionNumber);
            convertView.FindViewById<TextView>(Resource.Id.satelliteSession).Text = session.SessionId == 0 ? item.SessionNumber
                : string.Format("{0}  {1:dd/MM HH:mm}  {2}", item.SessionNumber, session.StartTime, session.Title);
            return convertView;
        }
    }
}
