// Plain stand-in of Mono.Android: Java.Lang and Java.Net.
using System.IO;
using System.Net.Http;

namespace Java.Lang
{
	public class Object : global::System.IDisposable
	{
		public Object() { }
		public virtual void Dispose() { }
	}
	public interface ICharSequence { int Length(); }
	public sealed class Long : Object
	{
		readonly long value;
		public Long(long value) { this.value = value; }
		public long LongValue() => value;
		public override string ToString() => value.ToString();
	}
	internal sealed class Chars : Object, Android.Text.ISpanned
	{
		readonly string s;
		internal Chars(string s) { this.s = s ?? ""; }
		public int Length() => s.Length;
		public override string ToString() => s;
	}
}

namespace Java.Net
{
	public class URL : Java.Lang.Object
	{
		static readonly HttpClient http = new HttpClient();
		readonly string spec;
		public URL(string spec) { this.spec = spec; }
		// A real HTTP GET (the http_proxy setting applies); the body is handed back as a stream.
		public Stream OpenStream()
		{
			var r = http.GetAsync(spec).GetAwaiter().GetResult();
			// The whole body is read into memory before the stream is returned, unlike Java, where
			// openStream reads from the open connection as it is consumed.
			if (!r.IsSuccessStatusCode) throw new IOException("HTTP " + (int)r.StatusCode + " " + spec);
			return new MemoryStream(r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult());
		}
		public override string ToString() => spec;
	}
}
