// Plain stand-in of Mono.Android: Android.OS, Graphics, Net, Webkit, Text, Util, Runtime and the root Android.Resource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Views;
using AndroidHost;

namespace Android
{
	public static class Resource
	{
		public static class Id
		{
			public const int Home = 16908332;
		}
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object { }
	public interface IBinder { }
	public class Binder : Java.Lang.Object, IBinder { }
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues() { }
	}
	// Wraps a plain .NET object handed out as a Java object, as Xamarin does.
	public sealed class JavaObject : Java.Lang.Object
	{
		JavaObject(object instance) { Instance = instance; }
		public object Instance { get; }
		internal static Java.Lang.Object Wrap(object o) => o as Java.Lang.Object ?? (o == null ? null : new JavaObject(o));
	}
}

namespace Android.Graphics
{
	public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2 }

	public struct Color
	{
		public byte A, R, G, B;
		public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
		public static Color White => new Color(255, 255, 255, 255);
		public static Color Black => new Color(0, 0, 0, 255);
		public static Color Transparent => new Color(0, 0, 0, 0);
		/// <summary>
		/// Only hex is read here, with or without the leading '#'. Android also accepts color names
		/// such as "red" and throws for lengths other than 6 or 8 digits. Here a name fails with a
		/// FormatException, and a 3-digit string yields a color with alpha 0.
		/// </summary>
		public static Color ParseColor(string colorString)
		{
			var h = colorString.TrimStart('#');
			uint v = Convert.ToUInt32(h, 16);
			if (h.Length == 6) v |= 0xFF000000;
			return new Color((int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255, (int)(v >> 24));
		}
	}

	public class Typeface : Java.Lang.Object
	{
		public static Typeface Monospace { get; } = new Typeface();
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		internal string name;
		internal Bitmap(int w, int h) { Width = w; Height = h; }
		public int Width { get; }
		public int Height { get; }
	}

	// Decodes only the size from a PNG or JPEG header; nothing is drawn.
	public static class BitmapFactory
	{
		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
		{
			var name = Host.Current.res.Name(id);
			var f = name == null ? null : Host.Current.res.File(name, "drawable");
			var b = f == null ? null : DecodeFile(f);
			if (b != null) b.name = name;
			return b;
		}
		public static Bitmap DecodeFile(string pathName)
		{
			if (!File.Exists(pathName)) return null;
			using var s = File.OpenRead(pathName);
			var b = DecodeStream(s);
			if (b != null) b.name = Path.GetFileName(pathName);
			return b;
		}
		public static Bitmap DecodeStream(Stream s)
		{
			var m = new MemoryStream(); s.CopyTo(m); var d = m.ToArray();
			// Any format other than PNG or JPEG, such as GIF, WebP or BMP, gives null here,
			// whereas Android decodes them.
			if (d.Length > 24 && d[0] == 0x89 && d[1] == 'P')
				return new Bitmap(d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19], d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23]);
			for (int i = 2; d.Length > 1 && d[0] == 0xFF && d[1] == 0xD8 && i + 8 < d.Length;)
			{
				if (d[i] != 0xFF) return null;
				int mk = d[i + 1], len = d[i + 2] << 8 | d[i + 3];
				if (mk >= 0xC0 && mk <= 0xCF && mk != 0xC4 && mk != 0xC8 && mk != 0xCC)
					return new Bitmap(d[i + 7] << 8 | d[i + 8], d[i + 5] << 8 | d[i + 6]);
				i += 2 + len;
			}
			return null;
		}
	}
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object { }
	public class ColorDrawable : Drawable { public ColorDrawable(Android.Graphics.Color color) { } }
}

namespace Android.Net
{
	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo ActiveNetworkInfo => Host.Current.Connected ? new NetworkInfo() : null;
	}
	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsAvailable => true;
		public bool IsConnected => Host.Current.Connected;
	}
}

namespace Android.Webkit
{
	public class WebView : ViewGroup
	{
		string shown;
		public WebView(Context context) : base(context) { }
		public WebSettings Settings { get; } = new WebSettings();
		public string Url { get; private set; }
		/// <summary>
		/// The chrome and view clients are dropped, so none of their callbacks ever run, unlike on
		/// Android.
		/// </summary>
		public void SetWebChromeClient(WebChromeClient client) { }
		public void SetWebViewClient(WebViewClient client) { }
		public void LoadUrl(string url) { Url = url; shown = "url " + url; }
		/// <summary>
		/// The MIME type and encoding are ignored, and the data is kept only as tag-stripped text.
		/// </summary>
		public void LoadData(string data, string mimeType, string encoding) => shown = Android.Text.Html.Plain(data);
		internal override string ScreenText => shown;
	}
	public class WebSettings : Java.Lang.Object { public bool JavaScriptEnabled { get; set; } }
	public class WebChromeClient : Java.Lang.Object { }
	public class WebViewClient : Java.Lang.Object { }
}

namespace Android.Text
{
	public interface ISpanned : Java.Lang.ICharSequence { }
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(IEnumerable<char> text) { Text = text; }
		public IEnumerable<char> Text { get; }
	}
	public static class Html
	{
		public static ISpanned FromHtml(string source) => new Java.Lang.Chars(Plain(source));
		internal static string Plain(string html) => html == null ? null :
			WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "")).Trim();
	}
}

namespace Android.Util
{
	public static class Log
	{
		public static int Debug(string tag, string msg) { Console.Error.WriteLine("D/" + tag + ": " + msg); return 0; }
	}
	public class DisplayMetrics : Java.Lang.Object
	{
		/// <summary>
		/// This is fixed at 2, whereas Android reports the device's real density.
		/// </summary>
		public float Density => 2f;
	}
}

// Namespaces the code imports without using anything from them.
namespace Android.Media { public static class AudioManager { } }
namespace Android.Telephony { public static class TelephonyManager { } }
namespace Android.Preferences { public static class PreferenceManager { } }
namespace Android.Provider { public static class MediaStore { } }
namespace Android.Text.Method { public static class LinkMovementMethod { } }
namespace Android.Text.Style { public static class StyleSpan { } }
