// Plain stand-in of Mono.Android: Android.Views, Android.Views.Animations, Android.Views.InputMethods.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using AndroidHost;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum WindowFeatures { NoTitle = 1, ActionBar = 8 }
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2 }

	public class View : Java.Lang.Object
	{
		internal ViewGroup parent;
		internal IOnTouchListener touch;
		ViewTreeObserver observer;
		public View(Context context) { Context = context; }
		public Context Context { get; }
		public int Id { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public ViewStates Visibility { get; set; }
		public bool Clickable { get; set; }
		public string ContentDescription { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
		public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();
		public event EventHandler Click;
		public void SetOnTouchListener(IOnTouchListener l) { touch = l; }
		/// <summary>
		/// Only here does the animation's Run fire its start and end events; ClearAnimation below
		/// stops nothing, and this stub draws no Android animation.
		/// </summary>
		public void StartAnimation(Animation animation) { animation?.Run(); }
		public void ClearAnimation() { }
		public void SetBackgroundColor(Color color) { }
		public View FindViewById(int id) => Find(id);
		public T FindViewById<T>(int id) where T : View => Find(id) as T;
		public bool PerformClick() { Click?.Invoke(this, EventArgs.Empty); return Click != null; }
		public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }

		internal virtual IEnumerable<View> Kids => Array.Empty<View>();
		internal virtual IEnumerable<View> Shown => Kids;
		internal virtual string ScreenText => null;
		// A view of zero width shows nothing.
		internal bool Drawn => Visibility == ViewStates.Visible && LayoutParameters?.Width != 0;
		internal View Find(int id)
		{
			if (id != 0 && Id == id) return this;
			foreach (var k in Kids) { var r = k?.Find(id); if (r != null) return r; }
			return null;
		}
		internal T Find<T>() where T : View
		{
			if (this is T t) return t;
			foreach (var k in Shown) { var r = k?.Find<T>(); if (r != null) return r; }
			return null;
		}
		internal void Layout()
		{
			observer?.Fire(this);
			foreach (var k in Kids) k?.Layout();
		}
		internal virtual void Dump(StringBuilder sb)
		{
			if (!Drawn) return;
			var t = ScreenText;
			if (Id != 0 || !string.IsNullOrEmpty(t) || ContentDescription != null)
				sb.Append(Host.Current.IdName(Id) ?? "-").Append(t == null ? " [" + GetType().Name + "]" : ": " + t.Replace("\n", " / "))
					.Append(ContentDescription == null ? "" : " (" + ContentDescription + ")").Append('\n');
			foreach (var k in Shown) k?.Dump(sb);
		}
		internal void Texts(List<string> list)
		{
			if (!Drawn) return;
			var t = ScreenText;
			if (!string.IsNullOrEmpty(t)) list.Add(t.Replace("\n", " / "));
			foreach (var k in Shown) k?.Texts(list);
		}
		internal string RowText() { var l = new List<string>(); Texts(l); return string.Join(" | ", l); }
	}

	public class ViewGroup : View
	{
		internal readonly List<View> children = new List<View>();
		public ViewGroup(Context context) : base(context) { }
		public LayoutAnimationController LayoutAnimation { get; set; }
		public int ChildCount => children.Count;
		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
		/// <summary>
		/// In this stub a view that already has a parent is moved here silently. Android throws
		/// IllegalStateException until the view is removed from its old parent.
		/// </summary>
		public void AddView(View child) { child.parent?.children.Remove(child); child.parent = this; children.Add(child); }
		public void AddView(View child, LayoutParams p) { child.LayoutParameters = p; AddView(child); }
		public void RemoveView(View child) { children.Remove(child); child.parent = null; }
		public void RemoveAllViews() { foreach (var c in children) c.parent = null; children.Clear(); }
		internal override IEnumerable<View> Kids => children;

		public class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1, MatchParent = -1, WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}
	}

	public class ViewTreeObserver : Java.Lang.Object
	{
		public event EventHandler GlobalLayout;
		internal void Fire(View v) => GlobalLayout?.Invoke(this, EventArgs.Empty);
	}

	public class Window : Java.Lang.Object
	{
		public void SetBackgroundDrawable(Drawable drawable) { }
	}

	public class KeyEvent : Java.Lang.Object { }

	public class MotionEvent : Java.Lang.Object
	{
		readonly float x, y;
		internal readonly long time;
		internal MotionEvent(MotionEventActions action, float x, float y, long time) { Action = action; this.x = x; this.y = y; this.time = time; }
		public MotionEventActions Action { get; }
		public float GetX() => x;
		public float GetY() => y;
	}

	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;
		MotionEvent down;
		public GestureDetector(Context context, IOnGestureListener listener) { this.listener = listener; }
		public GestureDetector(IOnGestureListener listener) { this.listener = listener; }
		// Down goes to OnDown; Up after a quick move becomes OnFling with the speed in px/s.
		public bool OnTouchEvent(MotionEvent e)
		{
			// This stub never calls OnShowPress or OnLongPress. Android calls them after its press
			// timeouts.
			switch (e.Action)
			{
				case MotionEventActions.Down: down = e; return listener.OnDown(e);
				// Distances run from the down event to this one, not from the previous scroll
				// event as Android reports them. This stub also has no touch-slop check before
				// scrolling starts.
				case MotionEventActions.Move: return down != null && listener.OnScroll(down, e, down.GetX() - e.GetX(), down.GetY() - e.GetY());
				default:
					if (down == null) return false;
					float dt = Math.Max(1, e.time - down.time) / 1000f, vx = (e.GetX() - down.GetX()) / dt, vy = (e.GetY() - down.GetY()) / dt;
					var d = down; down = null;
					// The 50 px/s bar is fixed and the speed is averaged over the whole gesture.
					// Android measures velocity with a tracker against the device's minimum fling
					// velocity.
					if (Math.Abs(vx) > 50 || Math.Abs(vy) > 50) return listener.OnFling(d, e, vx, vy);
					return listener.OnSingleTapUp(e);
			}
		}
		public interface IOnGestureListener
		{
			bool OnDown(MotionEvent e);
			bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress(MotionEvent e);
			bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress(MotionEvent e);
			bool OnSingleTapUp(MotionEvent e);
		}
		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown(MotionEvent e) => false;
			public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual void OnLongPress(MotionEvent e) { }
			public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
			public virtual void OnShowPress(MotionEvent e) { }
			public virtual bool OnSingleTapUp(MotionEvent e) => false;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		internal LayoutInflater(Context context) { Context = context; }
		public Context Context { get; }
		public static LayoutInflater From(Context context) => new LayoutInflater(context);
		public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var v = Host.Current.Inflate(resource, Context);
			if (attachToRoot && root != null && v != null) { root.AddView(v); return root; }
			return v;
		}
	}

	public interface IMenu
	{
		IMenuItem FindItem(int id);
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		View ActionView { get; }
		IMenuItem SetIcon(int iconRes);
		IMenuItem SetTitle(string title);
	}

	public class MenuInflater : Java.Lang.Object
	{
		readonly Context context;
		internal MenuInflater(Context context) { this.context = context; }
		public void Inflate(int menuRes, IMenu menu) => Host.Current.InflateMenu(menuRes, (Menu)menu, context);
	}

	internal sealed class Menu : IMenu
	{
		internal readonly List<MenuItem> items = new List<MenuItem>();
		public IMenuItem FindItem(int id) => items.Find(i => i.ItemId == id);
	}

	internal sealed class MenuItem : IMenuItem
	{
		internal string title;
		public int ItemId { get; internal set; }
		public View ActionView { get; internal set; }
		/// <summary>
		/// The icon is ignored in this stub, whereas Android sets it on the item.
		/// </summary>
		public IMenuItem SetIcon(int iconRes) => this;
		public IMenuItem SetTitle(string title) { this.title = title; return this; }
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }
}

namespace Android.Views.Animations
{
	public enum Dimension { Absolute = 0, RelativeToSelf = 1, RelativeToParent = 2 }

	public class Animation : Java.Lang.Object
	{
		public long Duration { get; set; }
		public bool FillAfter { get; set; }
		public bool FillEnabled { get; set; }
		public void Reset() { }
		public event EventHandler<AnimationStartEventArgs> AnimationStart;
		public event EventHandler<AnimationEndEventArgs> AnimationEnd;
		// Animations are not drawn: they start and end at once.
		internal void Run()
		{
			AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
			AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
		}
		public class AnimationStartEventArgs : EventArgs { public AnimationStartEventArgs(Animation animation) { Animation = animation; } public Animation Animation { get; } }
		public class AnimationEndEventArgs : EventArgs { public AnimationEndEventArgs(Animation animation) { Animation = animation; } public Animation Animation { get; } }
	}

	public class AlphaAnimation : Animation { public AlphaAnimation(float fromAlpha, float toAlpha) { } }
	public class TranslateAnimation : Animation
	{
		public TranslateAnimation(Dimension fromXType, float fromXValue, Dimension toXType, float toXValue, Dimension fromYType, float fromYValue, Dimension toYType, float toYValue) { }
	}
	public class AnimationSet : Animation
	{
		public AnimationSet(bool shareInterpolator) { }
		/// <summary>
		/// The animation is dropped, so a set runs no child animations here, unlike Android.
		/// </summary>
		public void AddAnimation(Animation a) { }
	}
	public class LayoutAnimationController : Java.Lang.Object
	{
		public LayoutAnimationController(Animation animation, float delay) { }
		public void Start() { }
	}
	public static class AnimationUtils
	{
		/// <summary>
		/// The id is not looked up: every id gives a new empty animation. Android loads the
		/// resource and throws if it is missing.
		/// </summary>
		public static Animation LoadAnimation(Context context, int id) => new Animation();
	}
}
