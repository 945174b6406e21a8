// Plain stand-in of the Android device: activity stack, UI thread, resources, inflater and the text screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace AndroidHost
{
	public class Host
	{
		public static Host Current { get; private set; }
		public Assembly App { get; private set; }
		public string AppDir { get; private set; }
		public bool Connected { get; set; } = true;
		public List<string> Notes { get; } = new List<string>();
		internal Res res;
		internal Application appContext;
		internal LocalBroadcastManager local;
		internal readonly List<Activity> stack = new List<Activity>();
		internal readonly List<Dialog> dialogs = new List<Dialog>();
		internal readonly List<(BroadcastReceiver, IntentFilter, Context)> receivers = new List<(BroadcastReceiver, IntentFilter, Context)>();
		readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
		readonly List<string> fresh = new List<string>();
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
		Notification lastNotification;
		Thread ui;
		int busy, startId;
		long lastTick;
		Type[] types;

		// Starts the device: the UI thread, the boot broadcast, then the MainLauncher activity.
		public void Start(Assembly app, string appDir)
		{
			Current = this; App = app; AppDir = appDir;
			// The app's private storage (SpecialFolder.Personal) is $HOME: .NET would take $HOME/Documents.
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
			try { types = app.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
			res = new Res(types.FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Id") != null), appDir);
			appContext = new Application();
			ui = new Thread(Loop) { IsBackground = true, Name = "main" };
			ui.Start();
			Broadcast(new Intent("android.intent.action.BOOT_COMPLETED"));
			// Firebase issues this run's token and tells the app's instance id service on a worker thread.
			var iid = types.FirstOrDefault(t => !t.IsAbstract && Derives(t, "Firebase.Iid.FirebaseInstanceIdService"));
			if (iid != null) Background(() => iid.GetMethod("OnTokenRefresh").Invoke(Invoke(() => GetService(iid)), null));
			var main = types.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			if (main != null) Launch(new Intent(appContext, main), null, 0);
			Settle();
		}

		public void Stop() => queue.CompleteAdding();
		public Activity Activity => Invoke(() => Top);
		public string Screen() => Invoke(Render);

		public bool WaitFor(string activityName, TimeSpan timeout)
		{
			var end = DateTime.UtcNow + timeout;
			while (!Invoke(() => Top?.GetType().Name == activityName && Top.resumed))
			{
				if (DateTime.UtcNow > end) return false;
				Thread.Sleep(50);
			}
			Settle();
			return true;
		}

		// Runs one input line and returns the screen after it.
		public string Execute(string line)
		{
			var p = (line ?? "").Trim().Split(' ', 2);
			string cmd = p[0], rest = p.Length > 1 ? p[1].Trim() : "";
			try
			{
				switch (cmd)
				{
					case "": case "screen": case "quit": break;
					case "wait": if (!WaitFor(rest, TimeSpan.FromSeconds(120))) Note("error: timeout waiting for " + rest); break;
					case "net": Connected = rest == "on"; Broadcast(new Intent("android.net.conn.CONNECTIVITY_CHANGE")); break;
					case "push": Push(rest); break;
					default: Invoke(() => { Command(cmd, rest); return 0; }); break;
				}
			}
			catch (Exception e) { Fail(e); }
			Settle();
			Run(() => Top?.decor?.Layout());
			Settle();
			return Screen();
		}

		void Command(string cmd, string rest)
		{
			var a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string arg(int i) => i < a.Length ? a[i] : throw new ArgumentException("missing argument for " + cmd);
			switch (cmd)
			{
				case "tap": View(arg(0)).PerformClick(); break;
				case "type":
					var tv = View(arg(0)); var text = rest.Split(' ', 2).Skip(1).FirstOrDefault() ?? "";
					if (tv is SearchView sv) sv.SetQuery(text, false);
					else if (tv is TextView t) { t.Text = text; t.EditorAction(); }
					else throw new ArgumentException(arg(0) + " takes no text");
					break;
				case "item":
					var lv = View(arg(0)); int n = int.Parse(arg(1));
					if (lv is ExpandableListView el && el.ExpandableListAdapter != null) { if (!el.CollapseGroup(n)) el.ExpandGroup(n); }
					else if (lv is ListView l) l.ClickItem(n, n < l.rows.Count ? l.rows[n] : null);
					else ((AdapterView)lv).ClickItem(n, null);
					break;
				case "child": ((ExpandableListView)View(arg(0))).ClickChild(int.Parse(arg(1)), int.Parse(arg(2))); break;
				case "tab":
					int ti = int.Parse(arg(0)); var bar = Top?.Bar;
					if (bar != null && bar.tabs.Count > 0) bar.Select(bar.tabs[ti]);
					else (Top?.decor?.Find<TabLayout>() ?? throw new ArgumentException("no tabs")).tabs[ti].Select();
					break;
				case "menu": SelectMenu(arg(0)); break;
				case "dialog":
					var d = TopDialog ?? throw new ArgumentException("no dialog");
					if (d is AlertDialog ad) ad.Press(arg(0) == "ok"); else d.Dismiss();
					break;
				case "fling":
					View target = View(arg(0));
					while (target != null && target.touch == null) target = target.parent;
					if (target == null) throw new ArgumentException(arg(0) + " has no touch listener");
					float x0 = arg(1) == "left" ? 800 : 200, x1 = 1000 - x0;
					target.touch.OnTouch(target, new MotionEvent(MotionEventActions.Down, x0, 400, 0));
					target.touch.OnTouch(target, new MotionEvent(MotionEventActions.Move, (x0 + x1) / 2, 400, 50));
					target.touch.OnTouch(target, new MotionEvent(MotionEventActions.Up, x1, 400, 100));
					break;
				case "back":
					var top = TopDialog; var search = Top?.menu?.items.Select(i => i.ActionView).OfType<SearchView>().FirstOrDefault(s => s.Query != "");
					if (top != null) top.Dismiss();
					else if (search != null) search.CloseSearch();
					else Top?.OnBackPressed();
					break;
				case "start":
					var type = types.FirstOrDefault(x => x.Name == arg(0) && typeof(Activity).IsAssignableFrom(x)) ?? throw new ArgumentException("no activity " + arg(0));
					var intent = new Intent(appContext, type);
					foreach (var kv in a.Skip(1).Select(x => x.Split('=', 2)))
					{
						if (int.TryParse(kv[1], out var iv)) intent.PutExtra(kv[0], iv);
						else if (kv[1].Contains('.') && float.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var fv)) intent.PutExtra(kv[0], fv);
						else intent.PutExtra(kv[0], kv[1]);
					}
					Launch(intent, null, 0);
					break;
				case "open": Launch(lastNotification?.intent?.intent ?? throw new ArgumentException("no notification"), null, 0); break;
				default: throw new ArgumentException("unknown command " + cmd);
			}
		}

		View View(string name)
		{
			int id = res.IdOf(name, false);
			var v = id == 0 ? null : TopDialog?.content?.Find(id) ?? Top?.decor?.Find(id) ?? Top?.menu?.items.FirstOrDefault(i => i.ItemId == id)?.ActionView;
			return v ?? throw new ArgumentException("no view " + name);
		}

		void SelectMenu(string name)
		{
			var act = Top; int id = res.IdOf(name, false);
			var item = act?.menu?.items.FirstOrDefault(i => i.ItemId == id) ?? (id == Android.Resource.Id.Home ? new Android.Views.MenuItem { ItemId = id } : throw new ArgumentException("no menu item " + name));
			if (act.OnOptionsItemSelected(item)) return;
			foreach (var f in act.FragmentManager.fragments.Where(f => f.hasMenu).ToList())
				if (f.OnOptionsItemSelected(item)) return;
		}

		void Push(string rest)
		{
			var p = rest.Split('|', 2);
			var type = types.FirstOrDefault(t => !t.IsAbstract && Derives(t, "Firebase.Messaging.FirebaseMessagingService")) ?? throw new ArgumentException("no FirebaseMessagingService in the app");
			var svc = Invoke(() => GetService(type));
			var data = new Dictionary<string, string> { ["title"] = p[0].Trim(), ["msg"] = p.Length > 1 ? p[1].Trim() : "" };
			var msg = Activator.CreateInstance(type.GetMethod("OnMessageReceived").GetParameters()[0].ParameterType);
			msg.GetType().GetProperty("From").SetValue(msg, "host");
			msg.GetType().GetProperty("Data").SetValue(msg, data);
			// Firebase delivers messages on a worker thread.
			Background(() => type.GetMethod("OnMessageReceived").Invoke(svc, new[] { msg }));
		}

		static bool Derives(Type t, string fullName)
		{
			for (var b = t.BaseType; b != null; b = b.BaseType) if (b.FullName == fullName) return true;
			return false;
		}

		// ---- UI thread ----
		void Loop()
		{
			foreach (var a in queue.GetConsumingEnumerable())
			{
				try { a(); } catch (Exception e) { Fail(e); }
				finally { lastTick = Environment.TickCount64; Interlocked.Decrement(ref busy); }
			}
		}
		internal bool OnUi => Thread.CurrentThread == ui;
		internal void Post(Action a) { Interlocked.Increment(ref busy); lastTick = Environment.TickCount64; queue.Add(a); }
		internal void Run(Action a) { if (OnUi) a(); else Post(a); }
		internal void Background(Action a)
		{
			Interlocked.Increment(ref busy);
			new Thread(() => { try { a(); } catch (Exception e) { Fail(e); } finally { lastTick = Environment.TickCount64; Interlocked.Decrement(ref busy); } }) { IsBackground = true }.Start();
		}
		public T Invoke<T>(Func<T> f)
		{
			if (OnUi) return f();
			var done = new ManualResetEventSlim(); T r = default; Exception err = null;
			Post(() => { try { r = f(); } catch (Exception e) { err = e; } finally { done.Set(); } });
			done.Wait();
			if (err != null) throw new TargetInvocationException(err);
			return r;
		}
		// Waits until the UI queue and the host's worker threads have been quiet for a moment (3 s at most).
		public void Settle()
		{
			var end = Environment.TickCount64 + 3000;
			while (Environment.TickCount64 < end && (Volatile.Read(ref busy) > 0 || Environment.TickCount64 - lastTick < 100)) Thread.Sleep(10);
		}
		internal void Note(string s) { lock (fresh) { fresh.Add(s); Notes.Add(s); } }
		internal void Fail(Exception e)
		{
			while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null) e = e.InnerException;
			Note("error: " + e.GetType().Name + ": " + e.Message);
			if (!(e is ArgumentException)) Console.Error.WriteLine(e);
		}
		void Try(Action a) { try { a(); } catch (Exception e) { Fail(e); } }

		// ---- activities ----
		internal Activity Top => stack.LastOrDefault();
		internal void Launch(Intent intent, Activity caller, int requestCode) => Post(() => DoLaunch(intent, caller, requestCode));
		void DoLaunch(Intent intent, Activity caller, int requestCode)
		{
			var type = intent.Component;
			if (type == null || !typeof(Activity).IsAssignableFrom(type)) throw new ArgumentException("no activity for " + intent);
			if ((intent.Flags & ActivityFlags.ClearTop) != 0)
			{
				int i = stack.FindLastIndex(x => x.GetType() == type);
				// The stack is trimmed from the existing instance upward, that instance is
				// destroyed too, and a new one is then made. No flag other than ClearTop changes
				// launching in this stub, so NewTask starts no separate task as it would on
				// Android.
				if (i >= 0) foreach (var x in stack.Skip(i).Reverse().ToList()) { Pause(x); stack.Remove(x); Destroy(x); }
			}
			var prev = Top;
			if (prev != null) Pause(prev);
			var act = (Activity)Activator.CreateInstance(type);
			act.Intent = intent; act.resultTo = caller; act.requestCode = requestCode;
			stack.Add(act);
			Try(() =>
			{
				act.DoCreate(); act.created = true;
				if (!act.finishing) { act.DoStart(); Resume(act); }
			});
			if (prev != null && stack.Contains(prev))
			{
				Stop(prev);
				if (prev.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) prev.Finish();
			}
		}
		void Resume(Activity act)
		{
			act.resumed = true;
			act.DoResume();
			foreach (var f in act.FragmentManager.fragments.ToList()) Try(() => { if (!f.resumed) f.OnStart(); act.FragmentManager.Resume(f); });
			// The options menu is built at the first resume and rebuilt only through MenuChanged,
			// so OnPrepareOptionsMenu does not run each time the menu opens as it does on Android.
			if (act.menu == null) BuildMenu(act);
			Try(() => act.decor?.Layout());
		}
		void Pause(Activity act)
		{
			if (!act.resumed) return;
			act.resumed = false;
			Try(act.DoPause);
			foreach (var f in act.FragmentManager.fragments.ToList()) Try(() => act.FragmentManager.Pause(f));
		}
		void Stop(Activity act)
		{
			Try(act.DoStop);
			foreach (var f in act.FragmentManager.fragments.ToList()) Try(f.OnStop);
		}
		void Destroy(Activity act)
		{
			if (act.destroyed) return;
			act.destroyed = true; act.finishing = true;
			Try(act.DoDestroy);
			foreach (var f in act.FragmentManager.fragments.ToList()) Try(f.OnDestroy);
			dialogs.RemoveAll(d => d.Context == act);
		}
		// Finish: the activity leaves the stack; the one below gets its result and is resumed.
		internal void Remove(Activity act)
		{
			if (!stack.Contains(act)) return;
			bool wasTop = act == Top;
			Pause(act);
			stack.Remove(act);
			var next = Top;
			if (wasTop && next != null)
			{
				// The result arrives before OnRestart and OnStart here; Android delivers it after
				// OnStart, just before OnResume.
				if (act.resultTo == next) Try(() => next.DoResult(act.requestCode, act.resultCode, act.resultData));
				Try(() => { next.DoRestart(); next.DoStart(); Resume(next); });
			}
			else if (act.resultTo != null && !act.resultTo.destroyed) Try(() => act.resultTo.DoResult(act.requestCode, act.resultCode, act.resultData));
			if (wasTop) Stop(act);
			Destroy(act);
		}

		// ---- options menu ----
		void BuildMenu(Activity act)
		{
			var m = new Android.Views.Menu(); act.menu = m;
			var frags = act.FragmentManager.fragments.Where(f => f.hasMenu).ToList();
			Try(() => act.OnCreateOptionsMenu(m));
			foreach (var f in frags) Try(() => f.OnCreateOptionsMenu(m, act.MenuInflater));
			Try(() => act.OnPrepareOptionsMenu(m));
			foreach (var f in frags) Try(() => f.OnPrepareOptionsMenu(m));
		}
		internal void MenuChanged(Activity act) { if (act.menu != null) Post(() => BuildMenu(act)); }
		internal void InflateMenu(int id, Android.Views.Menu menu, Context ctx)
		{
			var name = res.Name(id) ?? throw new ArgumentException("unknown menu id " + id);
			var file = res.File(name, "menu", "layout") ?? throw new FileNotFoundException("menu " + name);
			foreach (var e in XDocument.Load(file).Descendants().Where(e => e.Name.LocalName == "item"))
			{
				var avc = Attr(e, "actionViewClass");
				// Only id, title and actionViewClass are read from each item; icons and
				// showAsAction are not handled, and items nested in a submenu land in the same
				// flat list.
				menu.items.Add(new Android.Views.MenuItem
				{
					ItemId = IdFor(Attr(e, "id")), title = Text(Attr(e, "title")),
					ActionView = avc == null ? null : (View)Activator.CreateInstance(ViewType(avc, false), ctx)
				});
			}
		}

		// ---- dialogs, notifications, services, broadcasts ----
		internal Dialog TopDialog => dialogs.LastOrDefault(d => (d.Context as Activity ?? Top) == Top);
		internal void ShowDialog(Dialog d) { if (!dialogs.Contains(d)) dialogs.Add(d); }
		internal void Notify(int id, Notification n)
		{
			lastNotification = n;
			Note("notification: " + n.title + " | " + n.text);
		}
		internal Service GetService(Type t)
		{
			if (!services.TryGetValue(t, out var s)) { s = (Service)Activator.CreateInstance(t); services[t] = s; s.OnCreate(); }
			return s;
		}
		internal void StartService(Intent intent) => GetService(intent.Component).OnStartCommand(intent, 0, ++startId);
		internal void StopService(Type t) { if (t != null && services.Remove(t, out var s)) s.OnDestroy(); }
		internal void BindService(Intent intent, IServiceConnection conn) => conn.OnServiceConnected(new ComponentName(intent.Component), GetService(intent.Component).OnBind(intent));
		// Registered receivers and the app's [BroadcastReceiver] types whose [IntentFilter] names the action.
		internal void Broadcast(Intent intent) => Post(() =>
		{
			List<(BroadcastReceiver r, IntentFilter f, Context c)> hit;
			// Filters match on the action alone; categories and data are not checked as they can
			// be on Android.
			lock (receivers) hit = receivers.Where(x => x.Item2.actions.Contains(intent.Action)).ToList();
			foreach (var x in hit) Try(() => x.r.OnReceive(x.c, intent));
			foreach (var t in types.Where(t => !t.IsAbstract && typeof(BroadcastReceiver).IsAssignableFrom(t) && t.IsDefined(typeof(BroadcastReceiverAttribute))
				&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))))
				Try(() => ((BroadcastReceiver)Activator.CreateInstance(t)).OnReceive(appContext, intent));
		});

		// ---- layout inflater ----
		internal View Inflate(int layoutId, Context ctx)
		{
			var name = res.Name(layoutId) ?? throw new ArgumentException("unknown layout id " + layoutId);
			var file = res.File(name, "layout") ?? throw new FileNotFoundException("layout " + name);
			return Build(XDocument.Load(file).Root, ctx);
		}
		View Build(XElement e, Context ctx)
		{
			var tag = e.Name.LocalName;
			if (tag == "include")
			{
				var iv = Inflate(res.Id("layout", Attr(e, "layout").Split('/').Last()), ctx);
				if (Attr(e, "id") != null && iv != null) iv.Id = IdFor(Attr(e, "id"));
				return iv;
			}
			if (tag == "fragment")
			{
				var act = ctx as Activity ?? throw new InvalidOperationException("<fragment> outside an activity");
				var cls = Attr(e, "class") ?? Attr(e, "name");
				var ft = types.FirstOrDefault(t => t.FullName.Equals(cls, StringComparison.OrdinalIgnoreCase)) ?? types.FirstOrDefault(t => t.Name == cls.Split('.').Last() && typeof(Fragment).IsAssignableFrom(t)) ?? throw new TypeLoadException("fragment class " + cls);
				int fid = IdFor(Attr(e, "id"));
				var fv = act.FragmentManager.Attach((Fragment)Activator.CreateInstance(ft), fid, null, Attr(e, "tag"));
				if (fv != null && fv.Id == 0) fv.Id = fid;
				return fv;
			}
			var v = (View)Activator.CreateInstance(ViewType(tag, e.HasElements), ctx);
			// Only id, text, imeOptions, src and visibility are read from the layout in this stub;
			// sizes, styles and every other attribute are ignored, unlike Android.
			v.Id = IdFor(Attr(e, "id"));
			if (v is TextView tv)
			{
				if (Attr(e, "text") != null) tv.Text = Text(Attr(e, "text"));
				if (Enum.TryParse<ImeAction>((Attr(e, "imeOptions") ?? "").Replace("action", ""), true, out var ime)) tv.imeAction = ime;
			}
			if (v is ImageView im && Attr(e, "src") != null) im.image = Attr(e, "src").Split('/').Last();
			var vis = Attr(e, "visibility");
			if (vis == "gone") v.Visibility = ViewStates.Gone; else if (vis == "invisible") v.Visibility = ViewStates.Invisible;
			if (v is ViewGroup g) foreach (var c in e.Elements()) { var cv = Build(c, ctx); if (cv != null) g.AddView(cv); }
			return v;
		}
		readonly Dictionary<string, Type> viewTypes = new Dictionary<string, Type>();
		// Element name: simple class name of a stand-in view, or a full (case-insensitive) type name.
		Type ViewType(string tag, bool group)
		{
			lock (viewTypes)
			{
				if (!viewTypes.TryGetValue(tag, out var t))
				{
					var mine = typeof(View).Assembly.GetTypes().Where(x => typeof(View).IsAssignableFrom(x) && x.IsPublic && !x.IsAbstract);
					var app = types.Where(x => typeof(View).IsAssignableFrom(x) && !x.IsAbstract);
					t = tag.Contains('.')
						? app.Concat(mine).FirstOrDefault(x => x.FullName.Equals(tag, StringComparison.OrdinalIgnoreCase)) ?? app.FirstOrDefault(x => x.Name == tag.Split('.').Last())
						: mine.FirstOrDefault(x => x.Name == tag) ?? app.FirstOrDefault(x => x.Name == tag);
					viewTypes[tag] = t;
				}
				// An element with no matching type becomes a plain ViewGroup or View instead of
				// failing, whereas Android's inflater throws.
				return t ?? (group ? typeof(ViewGroup) : typeof(View));
			}
		}
		static string Attr(XElement e, string name) => e.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;
		int IdFor(string r) => r == null ? 0 : res.IdOf(r.Replace("@+", "@").Replace("@android:id/", "android:id/").Replace("@id/", ""), true);
		string Text(string t) => t != null && t.StartsWith("@string/") ? res.Str(t.Substring(8)) ?? "" : t;
		internal string IdName(int id) => id == 0 ? null : res.Name(id);

		// ---- screen ----
		string Render()
		{
			var sb = new StringBuilder();
			var act = Top;
			if (act == null) sb.Append("(no activity)\n");
			else
			{
				sb.Append("== ").Append(act.GetType().Name);
				var title = act.ScreenTitle(); var sub = act.ScreenSubtitle();
				if (!string.IsNullOrEmpty(title)) sb.Append(": ").Append(title);
				if (!string.IsNullOrEmpty(sub)) sb.Append(" - ").Append(sub);
				sb.Append('\n');
				var bar = act.Bar;
				if (bar != null && bar.NavigationMode == ActionBarNavigationMode.Tabs && bar.tabs.Count > 0)
					sb.Append("tabs: ").Append(string.Join(" | ", bar.tabs.Select(t => t == bar.selected ? "[" + t.Text + "]" : t.Text))).Append('\n');
				if (act.menu?.items.Count > 0)
					sb.Append("menu: ").Append(string.Join(" | ", act.menu.items.Select(i => IdName(i.ItemId) + (string.IsNullOrEmpty(i.title) ? "" : " (" + i.title + ")") + (i.ActionView is SearchView s && s.Query != "" ? " [" + s.Query + "]" : "")))).Append('\n');
				act.decor?.Dump(sb);
				var d = TopDialog;
				if (d != null) { sb.Append("-- dialog\n"); d.Dump(sb); }
			}
			lock (fresh) { foreach (var n in fresh) sb.Append(n).Append('\n'); fresh.Clear(); }
			return sb.ToString();
		}
	}

	// The app's Resource class (ids by name and back), its Resources/ folder and its strings.
	internal sealed class Res
	{
		readonly Dictionary<int, string> names = new Dictionary<int, string>();
		readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		readonly string dir;
		int next = 0x7F7F0000;
		internal Res(Type resource, string appDir)
		{
			dir = Path.Combine(appDir, "Resources");
			foreach (var nt in resource?.GetNestedTypes() ?? Type.EmptyTypes)
			{
				if (nt.Name == "Styleable" || nt.Name == "Attribute") continue;
				var kind = nt.Name == "Animation" ? "anim" : nt.Name.ToLowerInvariant();
				foreach (var f in nt.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
				{
					var v = (int)f.GetValue(null);
					ids[kind + "/" + f.Name] = v;
					names.TryAdd(v, f.Name);
				}
			}
			Add("home", Android.Resource.Id.Home);
			Add("android:id/search_button", SearchView.SearchButtonId);
			Add("android:id/search_src_text", SearchView.SearchTextId);
			var values = Path.Combine(dir, "values");
			if (Directory.Exists(values))
				foreach (var f in Directory.GetFiles(values, "*.xml"))
					foreach (var s in XDocument.Load(f).Descendants("string")) strings[(string)s.Attribute("name")] = s.Value;
		}
		void Add(string name, int v) { ids["id/" + name] = v; names[v] = name; }
		internal string Name(int v) => names.TryGetValue(v, out var n) ? n : null;
		internal int Id(string kind, string name) => ids.TryGetValue(kind + "/" + name, out var v) ? v : 0;
		// An id by name; layouts may name ids the Resource class lacks: they get a fresh number.
		internal int IdOf(string name, bool create)
		{
			lock (ids)
			{
				if (ids.TryGetValue("id/" + name, out var v)) return v;
				if (!create) return 0;
				Add(name, ++next);
				return next;
			}
		}
		internal int Identifier(string name, string defType)
		{
			// Framework names resolve only to the few ids registered in the constructor, and
			// defPackage is ignored; Android resolves any framework or package resource here.
			if (name.StartsWith("android:")) return IdOf(name, false);
			var i = name.IndexOf(':'); if (i >= 0) name = name.Substring(i + 1);
			return name.Contains('/') ? Id(name.Split('/')[0], name.Split('/')[1]) : Id(defType ?? "id", name);
		}
		internal string Str(string name) => strings.TryGetValue(name, out var s) ? s : null;
		internal string String(int id) => Name(id) is string n ? Str(n) : null;
		internal string File(string name, params string[] folders)
		{
			foreach (var d in folders.Select(f => Path.Combine(dir, f)).Where(Directory.Exists))
				foreach (var f in Directory.GetFiles(d))
					if (Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase)) return f;
			return null;
		}
	}
}
