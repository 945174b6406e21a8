// Plain stand-in of Mono.Android: Android.App (activities, fragments, dialogs, services, notifications).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidHost;
using Java.Lang;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }
	public enum ActionBarNavigationMode { Standard = 0, List = 1, Tabs = 2 }
	public enum StartCommandResult { Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }
	[Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
	[Flags] public enum PendingIntentFlags { UpdateCurrent = 0x08000000 }
	[Flags] public enum NotificationDefaults { Sound = 1, Vibrate = 2, Lights = 4 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
		public bool NoHistory { get; set; }
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
	}

	public class Activity : ContextWrapper
	{
		internal ViewGroup decor;
		internal Menu menu;
		internal bool created, resumed, finishing, destroyed;
		internal Activity resultTo;
		internal int requestCode;
		internal Result resultCode = Result.Canceled;
		internal Intent resultData;
		ActionBar actionBar;
		FragmentManager fragments;
		public Intent Intent { get; set; }
		public ScreenOrientation RequestedOrientation { get; set; }
		public ActionBar ActionBar => actionBar ??= new ActionBar(this);
		public FragmentManager FragmentManager => fragments ??= new FragmentManager(this);
		public MenuInflater MenuInflater => new MenuInflater(this);
		public LayoutInflater LayoutInflater => new LayoutInflater(this);

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnRestart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		public virtual void OnConfigurationChanged(Configuration newConfig) { }
		public virtual void OnBackPressed() => Finish();

		/// <summary>
		/// The feature request is ignored and true is always returned in this stub; Android applies
		/// the feature to the window.
		/// </summary>
		public bool RequestWindowFeature(WindowFeatures featureId) => true;
		public void SetContentView(int layoutResID)
		{
			Decor().RemoveAllViews();
			var v = Host.Current.Inflate(layoutResID, this);
			if (v != null) decor.AddView(v);
		}
		public void SetContentView(View view) { Decor().RemoveAllViews(); decor.AddView(view); }
		public T FindViewById<T>(int id) where T : View => decor?.Find(id) as T;
		public View FindViewById(int id) => decor?.Find(id);
		public void Finish() { if (finishing) return; finishing = true; Host.Current.Post(() => Host.Current.Remove(this)); }
		public void SetResult(Result resultCode) => SetResult(resultCode, null);
		public void SetResult(Result resultCode, Intent data) { this.resultCode = resultCode; resultData = data; }
		public void StartActivityForResult(Intent intent, int requestCode) => Host.Current.Launch(intent, this, requestCode);
		/// <summary>
		/// No transition animation runs in this stub, whereas Android applies the two animations.
		/// </summary>
		public void OverridePendingTransition(int enterAnim, int exitAnim) { }
		public void RunOnUiThread(Action action) => Host.Current.Run(action);
		internal ViewGroup Decor() => decor ??= new ViewGroup(this);

		/// <summary>
		/// OnCreate always gets a null bundle in this stub, so saved state is never restored as it
		/// can be on Android after recreation.
		/// </summary>
		internal void DoCreate() => OnCreate(null);
		internal void DoStart() => OnStart();
		internal void DoRestart() => OnRestart();
		internal void DoResume() => OnResume();
		internal void DoPause() => OnPause();
		internal void DoStop() => OnStop();
		internal void DoDestroy() => OnDestroy();
		internal void DoResult(int code, Result result, Intent data) => OnActivityResult(code, result, data);
		internal virtual string ScreenTitle()
		{
			if (actionBar != null && !actionBar.showTitle) return null;
			return actionBar?.title ?? (GetType().GetCustomAttributes(typeof(ActivityAttribute), false).FirstOrDefault() as ActivityAttribute)?.Label;
		}
		internal virtual string ScreenSubtitle() => actionBar?.Subtitle;
		internal ActionBar Bar => actionBar;
	}

	public class ActionBar : Java.Lang.Object
	{
		readonly Activity owner;
		internal string title;
		internal bool showTitle = true;
		internal readonly List<Tab> tabs = new List<Tab>();
		internal Tab selected;
		internal ActionBar(Activity owner) { this.owner = owner; }
		public string Title { get => title; set => title = value; }
		public string Subtitle { get; set; }
		/// <summary>
		/// Setting a formatted title keeps only its plain text in this stub, so styling such as
		/// bold is dropped; Android keeps the spans.
		/// </summary>
		public ICharSequence TitleFormatted { get => title == null ? null : new Chars(title); set => title = value?.ToString(); }
		public ActionBarNavigationMode NavigationMode { get; set; }
		/// <summary>
		/// The argument is ignored in this stub; Android shows or hides the up affordance.
		/// </summary>
		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
		public void SetDisplayShowTitleEnabled(bool showTitle) { this.showTitle = showTitle; }
		public Tab NewTab() => new Tab();
		// As on Android, the first tab added is selected at once.
		public void AddTab(Tab tab) { tab.Position = tabs.Count; tabs.Add(tab); if (tabs.Count == 1) Select(tab); }
		internal void Select(Tab tab)
		{
			var ft = owner.FragmentManager.BeginTransaction();
			if (selected == tab) tab.listener?.OnTabReselected(tab, ft);
			else
			{
				var old = selected; selected = tab;
				if (old != null) old.listener?.OnTabUnselected(old, ft);
				tab.listener?.OnTabSelected(tab, ft);
			}
			ft.Commit();
		}
		public class Tab : Java.Lang.Object
		{
			internal ITabListener listener;
			internal Tab() { }
			public string Text { get; private set; }
			public int Position { get; internal set; }
			public Tab SetText(string text) { Text = text; return this; }
			public Tab SetTabListener(ITabListener l) { listener = l; return this; }
		}
		public interface ITabListener
		{
			void OnTabSelected(Tab tab, FragmentTransaction ft);
			void OnTabReselected(Tab tab, FragmentTransaction ft);
			void OnTabUnselected(Tab tab, FragmentTransaction ft);
		}
	}

	public class Fragment : Java.Lang.Object
	{
		internal bool hasMenu, resumed;
		internal int containerId;
		public Fragment() { }
		public Activity Activity { get; internal set; }
		public View View { get; internal set; }
		public int Id { get; internal set; }
		public string Tag { get; internal set; }
		public Resources Resources => Resources.System;
		public FragmentManager FragmentManager => Activity?.FragmentManager;
		public void SetHasOptionsMenu(bool hasMenu) { this.hasMenu = hasMenu; }
		public void StartActivity(Intent intent) => Activity.StartActivity(intent);
		public virtual void OnAttach(Activity activity) { }
		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnDestroy() { }
		public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
		public virtual void OnPrepareOptionsMenu(IMenu menu) { }
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
	}

	public class DialogFragment : Fragment
	{
		public Dialog Dialog { get; private set; }
		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
		public void Show(FragmentTransaction transaction, string tag) { transaction.Add(this, tag); transaction.Commit(); }
		public void Show(FragmentManager manager, string tag) => Show(manager.BeginTransaction(), tag);
		public virtual void Dismiss() { Dialog?.Dismiss(); Host.Current.Run(() => Activity?.FragmentManager.Drop(this)); }
		internal void Open(View v)
		{
			Dialog = OnCreateDialog(null);
			if (v != null) Dialog.SetContentView(v);
			Dialog.fragment = this;
			Dialog.Show();
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly Activity activity;
		internal readonly List<Fragment> fragments = new List<Fragment>();
		internal FragmentManager(Activity activity) { this.activity = activity; }
		public T FindFragmentById<T>(int id) where T : Fragment => fragments.LastOrDefault(f => f.Id == id) as T;
		public Fragment FindFragmentById(int id) => FindFragmentById<Fragment>(id);
		public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		// Runs the fragment through OnAttach, OnCreate and OnCreateView; returns its view.
		internal View Attach(Fragment f, int id, ViewGroup container, string tag)
		{
			f.Activity = activity; f.Id = id; f.containerId = container?.Id ?? 0; f.Tag = tag;
			fragments.Add(f);
			f.OnAttach(activity);
			f.OnCreate(null);
			var v = f.OnCreateView(activity.LayoutInflater, container, null);
			f.View = v;
			if (activity.resumed) { f.OnStart(); Resume(f); if (f.hasMenu) Host.Current.MenuChanged(activity); }
			return v;
		}
		internal void Resume(Fragment f) { if (!f.resumed) { f.resumed = true; f.OnResume(); } }
		internal void Pause(Fragment f) { if (f.resumed) { f.resumed = false; f.OnPause(); } }
		internal void Drop(Fragment f)
		{
			if (!fragments.Remove(f)) return;
			Pause(f); f.OnStop(); f.OnDestroy();
			f.View?.parent?.RemoveView(f.View);
			if (f.hasMenu) Host.Current.MenuChanged(activity);
		}
		internal void Commit(List<(int op, int id, Fragment f, string tag)> ops)
		{
			foreach (var (op, id, f, tag) in ops)
			{
				if (op == 2) { Drop(f); continue; }
				var container = id == 0 ? null : activity.FindViewById<ViewGroup>(id);
				if (op == 1)
				{
					foreach (var old in fragments.Where(x => x.containerId == id && id != 0).ToList()) Drop(old);
					container?.RemoveAllViews();
				}
				var v = Attach(f, id, container, tag);
				if (f is DialogFragment d && id == 0) d.Open(v);
				else if (v != null) container?.AddView(v);
			}
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager fm;
		readonly List<(int, int, Fragment, string)> ops = new List<(int, int, Fragment, string)>();
		internal FragmentTransaction(FragmentManager fm) { this.fm = fm; }
		public FragmentTransaction Add(int containerViewId, Fragment fragment) { ops.Add((0, containerViewId, fragment, null)); return this; }
		public FragmentTransaction Add(Fragment fragment, string tag) { ops.Add((0, 0, fragment, tag)); return this; }
		public FragmentTransaction Replace(int containerViewId, Fragment fragment) { ops.Add((1, containerViewId, fragment, null)); return this; }
		public FragmentTransaction Remove(Fragment fragment) { ops.Add((2, 0, fragment, null)); return this; }
		/// <summary>
		/// Returns 0 for an empty transaction and 1 otherwise in this stub; Android returns the
		/// back stack entry id, or a negative number when addToBackStack was not called.
		/// </summary>
		public int Commit()
		{
			if (ops.Count == 0) return 0;
			var todo = ops.ToList(); ops.Clear();
			Host.Current.Run(() => fm.Commit(todo));
			return 1;
		}
	}

	public class Dialog : Java.Lang.Object
	{
		internal ViewGroup content;
		internal DialogFragment fragment;
		public Dialog(Context context) { Context = context; }
		public Context Context { get; }
		public Window Window { get; } = new Window();
		/// <summary>
		/// The feature is ignored here too, and true always comes back.
		/// </summary>
		public bool RequestWindowFeature(int featureId) => true;
		public void SetContentView(int layoutResID) { content = new ViewGroup(Context); var v = Host.Current.Inflate(layoutResID, Context); if (v != null) content.AddView(v); }
		public void SetContentView(View view) { content = new ViewGroup(Context); content.AddView(view); }
		public T FindViewById<T>(int id) where T : View => content?.Find(id) as T;
		public void Show() => Host.Current.Run(() => Host.Current.ShowDialog(this));
		public void Dismiss() => Host.Current.Run(() => Host.Current.dialogs.Remove(this));
		public void Cancel() => Dismiss();
		internal virtual void Dump(StringBuilder sb) => content?.Dump(sb);
	}

	public class AlertDialog : Dialog
	{
		internal string title, message;
		internal readonly List<(int which, string text, EventHandler<DialogClickEventArgs> handler)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();
		protected internal AlertDialog(Context context) : base(context) { }
		internal override void Dump(StringBuilder sb)
		{
			if (title != null) sb.Append("title: ").Append(title).Append('\n');
			if (message != null) sb.Append("message: ").Append(message.Replace("\n", " / ")).Append('\n');
			base.Dump(sb);
			if (buttons.Count > 0) sb.Append("buttons: ").Append(string.Join(" | ", buttons.OrderBy(b => b.which).Select(b => b.text))).Append('\n');
		}
		internal void Press(bool ok)
		{
			var b = buttons.Where(x => ok ? x.which != -2 : x.which == -2).OrderBy(x => x.which).FirstOrDefault();
			Dismiss();
			b.handler?.Invoke(this, new DialogClickEventArgs(b.which));
		}
		public class Builder : Java.Lang.Object
		{
			internal AlertDialog d;
			public Builder(Context context) { d = new AlertDialog(context); }
			public Builder SetTitle(string title) { d.title = title; return this; }
			public Builder SetMessage(string message) { d.message = message; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { d.buttons.Add((-1, text, handler)); return this; }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { d.buttons.Add((-2, text, handler)); return this; }
			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { d.buttons.Add((-3, text, handler)); return this; }
			public AlertDialog Create() => d;
			public AlertDialog Show() { d.Show(); return d; }
		}
	}

	public class Application : ContextWrapper
	{
		public static Context Context => Host.Current.appContext;
	}

	public class Service : ContextWrapper
	{
		public virtual void OnCreate() { }
		public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
		public virtual IBinder OnBind(Intent intent) => null;
		public virtual void OnDestroy() { }
		public void StopSelf() => Host.Current.Post(() => Host.Current.StopService(GetType()));
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify(int id, Notification notification) => Host.Current.Notify(id, notification);
	}

	public class PendingIntent : Java.Lang.Object
	{
		internal Intent intent;
		/// <summary>
		/// Each call makes a new object and ignores the request code and flags. On Android, a
		/// matching pending intent can be reused, or updated through UpdateCurrent.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { intent = intent };
	}

	public class Notification : Java.Lang.Object
	{
		internal string title, text;
		internal PendingIntent intent;
		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification();
			public Builder(Context context) { }
			/// <summary>
			/// Icons, defaults and auto-cancel are accepted and dropped in this stub; only the
			/// title, text and content intent reach the built notification.
			/// </summary>
			public Builder SetSmallIcon(int icon) => this;
			public Builder SetLargeIcon(Bitmap icon) => this;
			public Builder SetContentIntent(PendingIntent intent) { n.intent = intent; return this; }
			public Builder SetContentTitle(string title) { n.title = title; return this; }
			public Builder SetContentText(string text) { n.text = text; return this; }
			public Builder SetDefaults(NotificationDefaults defaults) => this;
			public Builder SetAutoCancel(bool autoCancel) => this;
			public Notification Build() => n;
		}
	}
}
