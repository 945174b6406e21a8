// Plain stand-in of the Android support libraries (V4 App/Content, V7 App/Widget, Design Widget).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidHost;
using Java.Lang;

namespace Android.Support.V4.App
{
	public class NotificationCompat : Java.Lang.Object
	{
		public class Style : Java.Lang.Object { }
		public class BigTextStyle : Style { public BigTextStyle BigText(string cs) => this; }
		public class Builder : Java.Lang.Object
		{
			readonly Android.App.Notification.Builder b;
			public Builder(Context context) { b = new Android.App.Notification.Builder(context); }
			public Builder SetContentTitle(string title) { b.SetContentTitle(title); return this; }
			public Builder SetContentText(string text) { b.SetContentText(text); return this; }
			public Builder SetContentIntent(PendingIntent intent) { b.SetContentIntent(intent); return this; }
			/// <summary>
			/// The icon, large icon, style, defaults and auto-cancel setters all discard their
			/// arguments here, while on Android they shape the posted notification.
			/// </summary>
			public Builder SetSmallIcon(int icon) => this;
			public Builder SetLargeIcon(Bitmap icon) => this;
			public Builder SetStyle(Style style) => this;
			public Builder SetDefaults(int defaults) => this;
			public Builder SetAutoCancel(bool autoCancel) => this;
			public Android.App.Notification Build() => b.Build();
		}
	}
}

namespace Android.Support.V4.Content
{
	public class LocalBroadcastManager : Java.Lang.Object
	{
		readonly List<(BroadcastReceiver r, IntentFilter f, Context c)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
		public static LocalBroadcastManager GetInstance(Context context) => Host.Current.local ??= new LocalBroadcastManager();
		public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { lock (receivers) receivers.Add((receiver, filter, Host.Current.appContext)); }
		public void UnregisterReceiver(BroadcastReceiver receiver) { lock (receivers) receivers.RemoveAll(x => x.r == receiver); }
		// Receivers whose filter names the intent's action get OnReceive on the UI thread.
		public bool SendBroadcast(Intent intent)
		{
			List<(BroadcastReceiver r, IntentFilter f, Context c)> hit;
			// Only the action is compared, whereas Android's LocalBroadcastManager also matches
			// type, scheme, data and categories against the filter.
			lock (receivers) hit = receivers.Where(x => x.f.actions.Contains(intent.Action)).ToList();
			foreach (var x in hit) Host.Current.Post(() => { lock (receivers) if (!receivers.Contains(x)) return; x.r.OnReceive(x.c, intent); });
			return hit.Count > 0;
		}
	}
}

namespace Android.Support.V7.App
{
	public class AppCompatActivity : Activity
	{
		ActionBar bar;
		/// <summary>
		/// The toolbar is ignored, and each call makes a fresh ActionBar, dropping any title set
		/// before. On Android the given toolbar becomes the action bar.
		/// </summary>
		public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) { bar = new ActionBar(); }
		public ActionBar SupportActionBar => bar;
		internal override string ScreenTitle() => bar == null ? base.ScreenTitle() : bar.showTitle ? bar.title : null;
	}

	public class ActionBar : Java.Lang.Object
	{
		internal string title;
		internal bool showTitle = true;
		internal ActionBar() { }
		public ICharSequence TitleFormatted { get => title == null ? null : new Chars(title); set => title = value?.ToString(); }
		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
		public void SetDisplayShowTitleEnabled(bool showTitle) { this.showTitle = showTitle; }
	}

	public class AlertDialog : Android.App.AlertDialog
	{
		AlertDialog(Context context) : base(context) { }
		public new class Builder : Android.App.AlertDialog.Builder
		{
			public Builder(Context context) : base(context) { d = new AlertDialog(context); }
			public new AlertDialog Create() => (AlertDialog)d;
		}
	}
}

namespace Android.Support.V7.Widget
{
	public class Toolbar : ViewGroup { public Toolbar(Context context) : base(context) { } }
}

namespace Android.Support.Design.Widget
{
	public class TabLayout : ViewGroup
	{
		internal readonly List<Tab> tabs = new List<Tab>();
		readonly List<IOnTabSelectedListener> listeners = new List<IOnTabSelectedListener>();
		internal Tab selected;
		public TabLayout(Context context) : base(context) { }
		public Tab NewTab() => new Tab(this);
		// The first tab added is selected without telling listeners, as on Android.
		public void AddTab(Tab tab) { tab.Position = tabs.Count; tabs.Add(tab); selected ??= tab; }
		public void AddOnTabSelectedListener(IOnTabSelectedListener listener) => listeners.Add(listener);
		internal void Select(Tab tab)
		{
			var old = selected;
			if (old == tab) { foreach (var l in listeners.ToList()) l.OnTabReselected(tab); return; }
			selected = tab;
			foreach (var l in listeners.ToList()) { if (old != null) l.OnTabUnselected(old); l.OnTabSelected(tab); }
		}
		internal override string ScreenText => string.Join(" | ", tabs.Select(t => t == selected ? "[" + t.Text + "]" : t.Text));
		public class Tab : Java.Lang.Object
		{
			readonly TabLayout owner;
			internal Tab(TabLayout owner) { this.owner = owner; }
			public string Text { get; private set; }
			public int Position { get; internal set; }
			public Tab SetText(string text) { Text = text; return this; }
			public void Select() => owner.Select(this);
		}
		public interface IOnTabSelectedListener
		{
			void OnTabSelected(Tab tab);
			void OnTabReselected(Tab tab);
			void OnTabUnselected(Tab tab);
		}
	}
}
