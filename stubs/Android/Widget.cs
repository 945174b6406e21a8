// Plain stand-in of Mono.Android: Android.Widget (views, adapters, lists, filters, toasts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using AndroidHost;
using Java.Lang;

namespace Android.Widget
{
	public enum ToastLength { Short = 0, Long = 1 }

	public class TextView : View
	{
		string text = "";
		IOnEditorActionListener editorListener;
		internal ImeAction imeAction = ImeAction.Done;
		public TextView(Context context) : base(context) { }
		public string Text
		{
			get => text;
			set { text = value ?? ""; TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(text)); }
		}
		public ICharSequence TextFormatted { get => new Chars(text); set => Text = value?.ToString(); }
		public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
		/// <summary>
		/// These setters ignore colours and typefaces in this stub, while Android applies them to
		/// the drawn text.
		/// </summary>
		public void SetTextColor(Color color) { }
		public void SetHintTextColor(Color color) { }
		public void SetHighlightColor(Color color) { }
		public void SetLinkTextColor(Color color) { }
		public void SetTypeface(Typeface tf, TypefaceStyle style) { }
		public void SetOnEditorActionListener(IOnEditorActionListener l) { editorListener = l; }
		internal void EditorAction() => editorListener?.OnEditorAction(this, imeAction, null);
		internal override string ScreenText => text;
		public interface IOnEditorActionListener { bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e); }
	}
	public class EditText : TextView { public EditText(Context context) : base(context) { } }
	public class AutoCompleteTextView : EditText { public AutoCompleteTextView(Context context) : base(context) { } }
	public class Button : TextView { public Button(Context context) : base(context) { } }

	public class ImageView : View
	{
		internal string image;
		public ImageView(Context context) : base(context) { }
		public void SetImageResource(int resId) { image = Host.Current.res.Name(resId); }
		public void SetImageBitmap(Bitmap bm) { image = bm == null ? null : bm.name ?? "bitmap " + bm.Width + "x" + bm.Height; }
		internal override string ScreenText => image == null ? null : "[image " + image + "]";
	}
	public class ImageButton : ImageView { public ImageButton(Context context) : base(context) { } }

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }
			/// <summary>
			/// The weight is dropped here, unlike Android, which keeps it in Weight.
			/// </summary>
			public LayoutParams(int width, int height, float weight) : base(width, height) { }
		}
	}

	public class ViewAnimator : ViewGroup
	{
		public ViewAnimator(Context context) : base(context) { }
		/// <summary>
		/// The index is stored as given. An index past either end is not wrapped round as Android
		/// does, and then no child is shown.
		/// </summary>
		public int DisplayedChild { get; set; }
		/// <summary>
		/// These animations are never played when the shown child changes, unlike Android.
		/// </summary>
		public Animation InAnimation { get; set; }
		public Animation OutAnimation { get; set; }
		public void ShowNext() { if (ChildCount > 0) DisplayedChild = (DisplayedChild + 1) % ChildCount; }
		public void ShowPrevious() { if (ChildCount > 0) DisplayedChild = (DisplayedChild + ChildCount - 1) % ChildCount; }
		internal override IEnumerable<View> Shown { get { var c = GetChildAt(DisplayedChild); return c == null ? Array.Empty<View>() : new[] { c }; } }
	}
	public class ViewFlipper : ViewAnimator { public ViewFlipper(Context context) : base(context) { } }

	public class SearchView : LinearLayout
	{
		internal const int SearchButtonId = 0x01020500, SearchTextId = 0x01020501;
		readonly AutoCompleteTextView query;
		public SearchView(Context context) : base(context)
		{
			AddView(new ImageView(context) { Id = SearchButtonId });
			AddView(query = new AutoCompleteTextView(context) { Id = SearchTextId });
		}
		public string Query => query.Text;
		public void SetQueryHint(string hint) { }
		/// <summary>
		/// submit is ignored in this stub. Android also submits the query when it is true.
		/// </summary>
		public void SetQuery(string text, bool submit)
		{
			query.Text = text;
			QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(text));
		}
		internal void CloseSearch() { query.Text = ""; Close?.Invoke(this, EventArgs.Empty); }
		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
		public event EventHandler Close;
		public class QueryTextChangeEventArgs : EventArgs
		{
			public QueryTextChangeEventArgs(string newText) { NewText = newText; }
			public string NewText { get; }
			public bool Handled { get; set; }
		}
	}

	public class Toast : Java.Lang.Object
	{
		readonly string text;
		Toast(string text) { this.text = text; }
		/// <summary>
		/// The duration is ignored, and Show records a note for the host instead of putting
		/// anything on screen as Android does.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
		public void Show() => Host.Current.Note("toast: " + text);
	}

	// Adapters: lists watch their adapter through Observers and render again when it notifies.
	internal static class Observers
	{
		static readonly ConditionalWeakTable<object, List<Action>> table = new ConditionalWeakTable<object, List<Action>>();
		internal static void Watch(object adapter, Action a) { if (adapter != null) lock (table) table.GetOrCreateValue(adapter).Add(a); }
		internal static void Unwatch(object adapter, Action a) { if (adapter != null) lock (table) table.GetOrCreateValue(adapter).Remove(a); }
		internal static void Fire(object adapter)
		{
			List<Action> l;
			lock (table) l = table.TryGetValue(adapter, out var x) ? x.ToList() : null;
			if (l != null) foreach (var a in l) Host.Current.Run(a);
		}
	}

	public interface IAdapter
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}
	public interface IListAdapter : IAdapter { }
	public interface IFilterable { Filter Filter { get; } }

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual void NotifyDataSetChanged() => Observers.Fire(this);
		public virtual void NotifyDataSetInvalidated() => Observers.Fire(this);
	}
	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }
	}

	public class ArrayAdapter<T> : Java.Lang.Object, IListAdapter, IFilterable
	{
		readonly IList<T> items;
		/// <summary>
		/// textViewResourceId is ignored, so rows are never inflated from it.
		/// </summary>
		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { Context = context; items = objects ?? new List<T>(); }
		public Context Context { get; }
		public virtual int Count => items.Count;
		public T GetItem(int position) => items[position];
		public virtual long GetItemId(int position) => position;
		/// <summary>
		/// convertView comes back unchanged, so rows stay null unless a subclass builds them.
		/// Android's ArrayAdapter inflates a row showing the item's text.
		/// </summary>
		public virtual View GetView(int position, View convertView, ViewGroup parent) => convertView;
		/// <summary>
		/// There is no filter in this stub. Android's ArrayAdapter supplies one that matches items
		/// by the start of their text.
		/// </summary>
		public virtual Filter Filter => null;
		public virtual void NotifyDataSetChanged() => Observers.Fire(this);
		public virtual void NotifyDataSetInvalidated() => Observers.Fire(this);
		Java.Lang.Object IAdapter.GetItem(int position) => Android.Runtime.JavaObject.Wrap(GetItem(position));
	}

	public interface IExpandableListAdapter
	{
		int GroupCount { get; }
		bool HasStableIds { get; }
		Java.Lang.Object GetChild(int groupPosition, int childPosition);
		long GetChildId(int groupPosition, int childPosition);
		View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		int GetChildrenCount(int groupPosition);
		Java.Lang.Object GetGroup(int groupPosition);
		long GetGroupId(int groupPosition);
		View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		bool IsChildSelectable(int groupPosition, int childPosition);
	}

	public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
	{
		public abstract int GroupCount { get; }
		public abstract bool HasStableIds { get; }
		public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
		public abstract long GetChildId(int groupPosition, int childPosition);
		public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
		public abstract int GetChildrenCount(int groupPosition);
		public abstract Java.Lang.Object GetGroup(int groupPosition);
		public abstract long GetGroupId(int groupPosition);
		public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
		public abstract bool IsChildSelectable(int groupPosition, int childPosition);
		public virtual void NotifyDataSetChanged() => Observers.Fire(this);
		public virtual void NotifyDataSetInvalidated() => Observers.Fire(this);
	}

	public abstract class Filter : Java.Lang.Object
	{
		protected Filter() { }
		protected abstract FilterResults PerformFiltering(ICharSequence constraint);
		protected abstract void PublishResults(ICharSequence constraint, FilterResults results);
		// As on Android: filtering runs on a worker thread, the results are published on the UI thread, then the listener is told.
		public void InvokeFilter(string constraint, IFilterListener listener = null)
		{
			var c = constraint == null ? null : new Chars(constraint);
			Host.Current.Background(() =>
			{
				FilterResults r;
				lock (this) r = PerformFiltering(c);
				Host.Current.Post(() => { PublishResults(c, r); listener?.OnFilterComplete(r?.Count ?? 0); });
			});
		}
		public interface IFilterListener { void OnFilterComplete(int count); }
		public class FilterResults : Java.Lang.Object
		{
			public int Count;
			public Java.Lang.Object Values;
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView(Context context) : base(context) { }
		internal abstract IAdapter RawAdapter { get; }
		public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);
		public event EventHandler<ItemClickEventArgs> ItemClick;
		internal void ClickItem(int position, View row) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, row, position, RawAdapter?.GetItemId(position) ?? 0));
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public abstract class AbsListView : AdapterView
	{
		protected AbsListView(Context context) : base(context) { }
		public bool TextFilterEnabled { get; set; }
	}

	public class ListView : AbsListView
	{
		IListAdapter adapter;
		internal readonly List<View> headers = new List<View>();
		internal List<View> rows = new List<View>();
		public ListView(Context context) : base(context) { }
		internal override IAdapter RawAdapter => adapter;
		public IListAdapter Adapter
		{
			get => adapter;
			set { Observers.Unwatch(adapter, Render); adapter = value; rows = new List<View>(); Observers.Watch(adapter, Render); Render(); }
		}
		public void AddHeaderView(View v) { v.parent = this; headers.Add(v); }
		internal virtual void Render()
		{
			if (adapter == null) return;
			var old = rows; var now = new List<View>();
			// Every item gets a view on each render, unlike Android, which builds only the rows on
			// screen.
			for (int i = 0; i < adapter.Count; i++)
			{
				var v = adapter.GetView(i, i < old.Count ? old[i] : null, this);
				if (v != null) v.parent = this;
				now.Add(v);
			}
			rows = now;
		}
		internal override IEnumerable<View> Kids => children.Concat(headers).Concat(rows);
		internal override void Dump(StringBuilder sb)
		{
			if (Visibility != ViewStates.Visible) return;
			sb.Append(Host.Current.IdName(Id) ?? "-").Append(" [" + GetType().Name + "]:\n");
			foreach (var h in headers) sb.Append("  header: ").Append(h.RowText()).Append('\n');
			DumpRows(sb);
		}
		internal virtual void DumpRows(StringBuilder sb)
		{
			for (int i = 0; i < rows.Count; i++) sb.Append("  [").Append(i).Append("] ").Append(rows[i]?.RowText()).Append('\n');
		}
	}

	public class ExpandableListView : ListView
	{
		IExpandableListAdapter ea;
		readonly HashSet<int> expanded = new HashSet<int>();
		List<View> groups = new List<View>();
		Dictionary<(int, int), View> kids = new Dictionary<(int, int), View>();
		public ExpandableListView(Context context) : base(context) { }
		public IExpandableListAdapter ExpandableListAdapter => ea;
		public void SetAdapter(IExpandableListAdapter adapter)
		{
			Observers.Unwatch(ea, Render); ea = adapter; expanded.Clear();
			groups = new List<View>(); kids = new Dictionary<(int, int), View>();
			Observers.Watch(ea, Render); Render();
		}
		public bool ExpandGroup(int groupPos) { if (ea == null || groupPos < 0 || groupPos >= ea.GroupCount || !expanded.Add(groupPos)) return false; Render(); return true; }
		public bool CollapseGroup(int groupPos) { if (!expanded.Remove(groupPos)) return false; Render(); return true; }
		public bool IsGroupExpanded(int groupPos) => expanded.Contains(groupPos);
		public event EventHandler<ChildClickEventArgs> ChildClick;
		internal void ClickChild(int g, int c) => ChildClick?.Invoke(this, new ChildClickEventArgs(this, kids.GetValueOrDefault((g, c)), g, c, ea.GetChildId(g, c)));
		internal override void Render()
		{
			if (ea == null) { base.Render(); return; }
			int n = ea.GroupCount;
			expanded.RemoveWhere(g => g >= n);
			var ng = new List<View>(); var nk = new Dictionary<(int, int), View>();
			for (int g = 0; g < n; g++)
			{
				var gv = ea.GetGroupView(g, expanded.Contains(g), g < groups.Count ? groups[g] : null, this);
				if (gv != null) gv.parent = this;
				ng.Add(gv);
				if (!expanded.Contains(g)) continue;
				int cn = ea.GetChildrenCount(g);
				for (int c = 0; c < cn; c++)
				{
					var cv = ea.GetChildView(g, c, c == cn - 1, kids.GetValueOrDefault((g, c)), this);
					if (cv != null) cv.parent = this;
					nk[(g, c)] = cv;
				}
			}
			groups = ng; kids = nk;
		}
		internal override IEnumerable<View> Kids => base.Kids.Concat(groups).Concat(kids.Values);
		internal override void DumpRows(StringBuilder sb)
		{
			if (ea == null) { base.DumpRows(sb); return; }
			for (int g = 0; g < groups.Count; g++)
			{
				sb.Append("  [").Append(g).Append(expanded.Contains(g) ? "-] " : "+] ").Append(groups[g]?.RowText()).Append('\n');
				foreach (var k in kids.Where(k => k.Key.Item1 == g).OrderBy(k => k.Key.Item2))
					sb.Append("    [").Append(g).Append('.').Append(k.Key.Item2).Append("] ").Append(k.Value?.RowText()).Append('\n');
			}
		}
		public class ChildClickEventArgs : EventArgs
		{
			public ChildClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
			{ Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; ChildPosition = childPosition; Id = id; }
			public ExpandableListView Parent { get; }
			public View ClickedView { get; }
			public int GroupPosition { get; }
			public int ChildPosition { get; }
			public long Id { get; }
			public bool Handled { get; set; }
		}
	}

	public class AdapterViewFlipper : AdapterView
	{
		IAdapter adapter;
		View current;
		public AdapterViewFlipper(Context context) : base(context) { }
		internal override IAdapter RawAdapter => adapter;
		public IAdapter Adapter { get => adapter; set { adapter = value; DisplayedChild = 0; Show(); } }
		public int DisplayedChild { get; private set; }
		int interval = 10000;
		System.Threading.Timer timer;
		public void SetFlipInterval(int milliseconds) { interval = milliseconds; }
		// Flipping shows the next item every interval while its activity is in front, until stopped.
		public void StartFlipping()
		{
			var host = Host.Current; StopFlipping();
			timer = new System.Threading.Timer(_ =>
			{
				var act = Context as Android.App.Activity;
				if (act != null && act.destroyed) StopFlipping();
				else if (act == null || act.resumed) try { host.Post(ShowNext); } catch (InvalidOperationException) { StopFlipping(); }
			}, null, interval, interval);
		}
		public void StopFlipping() { timer?.Dispose(); timer = null; }
		public void ShowNext() { if (adapter?.Count > 0) { DisplayedChild = (DisplayedChild + 1) % adapter.Count; Show(); } }
		public void ShowPrevious() { if (adapter?.Count > 0) { DisplayedChild = (DisplayedChild + adapter.Count - 1) % adapter.Count; Show(); } }
		void Show() { current = adapter?.Count > 0 ? adapter.GetView(DisplayedChild, current, this) : null; if (current != null) current.parent = this; }
		internal override IEnumerable<View> Kids => current == null ? Array.Empty<View>() : new[] { current };
	}
}
