// Plain stand-in of Mono.Android: Android.Content, Android.Content.Res, Android.Content.PM.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.OS;
using AndroidHost;

namespace Android.Content
{
	[Flags] public enum ActivityFlags { ClearTop = 0x04000000, NewTask = 0x10000000 }
	[Flags] public enum Bind { None = 0, AutoCreate = 1 }

	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string LayoutInflaterService = "layout_inflater";
		public const string NotificationService = "notification";
		public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
		public virtual Android.Content.Res.AssetManager Assets => new Android.Content.Res.AssetManager();
		public virtual Context ApplicationContext => Host.Current.appContext;
		public virtual Java.Lang.Object GetSystemService(string name) => name switch
		{
			ConnectivityService => new Android.Net.ConnectivityManager(),
			LayoutInflaterService => new Android.Views.LayoutInflater(this),
			NotificationService => new NotificationManager(),
			_ => null
		};
		public virtual void StartActivity(Intent intent) => Host.Current.Launch(intent, null, 0);
		public void StartActivity(Type type) => StartActivity(new Intent(this, type));
		public virtual ComponentName StartService(Intent service) { Host.Current.Post(() => Host.Current.StartService(service)); return new ComponentName(service.Component); }
		/// <summary>
		/// Always returns true in this stub, while Android returns whether a matching service was
		/// running.
		/// </summary>
		public virtual bool StopService(Intent name) { Host.Current.Post(() => Host.Current.StopService(name.Component)); return true; }
		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) { Host.Current.Post(() => Host.Current.BindService(service, conn)); return true; }
		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { lock (Host.Current.receivers) Host.Current.receivers.Add((receiver, filter, this)); return null; }
		public virtual void UnregisterReceiver(BroadcastReceiver receiver) { lock (Host.Current.receivers) Host.Current.receivers.RemoveAll(r => r.Item1 == receiver); }
		public virtual void SendBroadcast(Intent intent) => Host.Current.Broadcast(intent);
	}

	public class ContextWrapper : Context
	{
		public Context BaseContext => this;
	}

	public class Intent : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> extras = new Dictionary<string, object>();
		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(Context packageContext, Type type) { Component = type; }
		public string Action { get; set; }
		public ActivityFlags Flags { get; set; }
		internal Type Component { get; set; }
		public Intent PutExtra(string name, int value) { extras[name] = value; return this; }
		public Intent PutExtra(string name, float value) { extras[name] = value; return this; }
		public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
		/// <summary>
		/// A float extra is converted to int here, so 2.7f gives 3; Android returns the default
		/// when the extra is not an int.
		/// </summary>
		public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var v) && v is int or float ? Convert.ToInt32(v) : defaultValue;
		public float GetFloatExtra(string name, float defaultValue) => extras.TryGetValue(name, out var v) && v is int or float ? Convert.ToSingle(v) : defaultValue;
		public string GetStringExtra(string name) => extras.TryGetValue(name, out var v) ? v as string : null;
		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public override string ToString() => "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Component != null ? "cmp=" + Component.Name + " " : "") + "}";
	}

	public class IntentFilter : Java.Lang.Object
	{
		internal readonly List<string> actions = new List<string>();
		public IntentFilter(string action) { actions.Add(action); }
		public void AddAction(string action) => actions.Add(action);
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute { }

	public interface IServiceConnection
	{
		void OnServiceConnected(ComponentName name, IBinder service);
		void OnServiceDisconnected(ComponentName name);
	}

	public class ComponentName : Java.Lang.Object
	{
		internal ComponentName(Type type) { ClassName = type?.FullName; }
		public string ClassName { get; }
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }
		public int Which { get; }
	}
}

namespace Android.Content.Res
{
	public enum ScreenLayout { SizeMask = 0x0F, SizeNormal = 0x02 }

	public class Configuration : Java.Lang.Object
	{
		/// <summary>
		/// Every configuration reports a normal screen size in this stub, whatever the device.
		/// </summary>
		public ScreenLayout ScreenLayout => ScreenLayout.SizeNormal;
	}

	public class Resources : Java.Lang.Object
	{
		public static Resources System { get; } = new Resources();
		public Configuration Configuration { get; } = new Configuration();
		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
		public int GetIdentifier(string name, string defType, string defPackage) => Host.Current.res.Identifier(name, defType);
		public string GetString(int id) => Host.Current.res.String(id);
	}

	public class AssetManager : Java.Lang.Object
	{
		// Assets are read from the Assets folder next to the app.
		public Stream Open(string fileName) => File.OpenRead(Path.Combine(Host.Current.AppDir, "Assets", fileName));
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Landscape = 0, Portrait = 1, SensorLandscape = 6, SensorPortrait = 7 }
}
