// Stand-in for the Android host: Android.Views and Android.Widget as plain .NET classes. Views keep
// ids, text, visibility, click handlers and bounds; the layout inflater builds them from the app's
// layout files. Not the real Mono.Android binding: only the members that the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using AndroidHost;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum WindowFeatures
    {
        ActionBar = 8
    }

    public enum SoftInput
    {
        AdjustNothing = 48
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1 << 30,
        AtMost = 2 << 30
    }

    public class View : Java.Lang.Object
    {
        private IOnClickListener clickListener;
        private Color? background;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public bool Selected { get; set; }
        public bool Enabled { get; set; } = true;
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-2, -2);
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        /// <summary>
        /// Padding is always 0 here because the inflater ignores android:padding attributes, which
        /// Android applies.
        /// </summary>
        public int PaddingLeft => 0;
        public int PaddingRight => 0;
        public int PaddingTop => 0;
        public int PaddingBottom => 0;

        public event EventHandler Click;

        public void SetOnClickListener(IOnClickListener listener) => clickListener = listener;

        /// <summary>Runs this view's click handlers; a view without any hands the tap to its parent.</summary>
        public bool PerformClick()
        {
            // Android's PerformClick returns false for a view without a listener; here the tap
            // goes on to the parent, so a tap on a plain child runs its container's handler.
            if (Click == null && clickListener == null)
                return Parent?.PerformClick() ?? false;
            Click?.Invoke(this, EventArgs.Empty);
            clickListener?.OnClick(this);
            return true;
        }

        public void SetBackgroundColor(Color color) => background = color;

        /// <summary>
        /// TextView does not override this, so its text is never painted here, as Android would
        /// paint it.
        /// </summary>
        public virtual void Draw(Canvas canvas)
        {
            if (background != null)
                canvas.DrawRect(0, 0, Width, Height, new Paint { Color = background.Value });
        }

        /// <summary>
        /// Takes the spec size, or 0 when unspecified, for every view, layouts and TextView
        /// included; in Android, subclasses measure their content and children.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasuredWidth = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? 0 : MeasureSpec.GetSize(widthMeasureSpec);
            MeasuredHeight = MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? 0 : MeasureSpec.GetSize(heightMeasureSpec);
        }

        /// <summary>
        /// Sets only this view's bounds; children are not laid out, where an Android ViewGroup
        /// positions them in onLayout.
        /// </summary>
        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
        }

        public T FindViewById<T>(int id) where T : View => Find(v => v.Id == id) as T;

        internal virtual View Find(Func<View, bool> match) => match(this) ? this : null;

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;

            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ~0x3FFFFFFF);
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index < children.Count ? children[index] : null;

        public void AddView(View child)
        {
            children.Add(child);
            child.Parent = this;
        }

        public void RemoveView(View child)
        {
            children.Remove(child);
            child.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in children.ToArray())
                RemoveView(child);
        }

        internal override View Find(Func<View, bool> match) =>
            base.Find(match) ?? children.Select(child => child.Find(match)).FirstOrDefault(found => found != null);

        /// <summary>The spec a child gets from its parent's spec, its padding and its layout size.</summary>
        public static int GetChildMeasureSpec(int spec, int padding, int childDimension)
        {
            int size = Math.Max(0, MeasureSpec.GetSize(spec) - padding);
            var mode = MeasureSpec.GetMode(spec);
            if (childDimension >= 0)
                return MeasureSpec.MakeMeasureSpec(childDimension, MeasureSpecMode.Exactly);
            if (mode == MeasureSpecMode.Unspecified)
                return MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            return MeasureSpec.MakeMeasureSpec(size, childDimension == LayoutParams.MatchParent ? mode : MeasureSpecMode.AtMost);
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class LayoutInflater
    {
        private static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";

        private static readonly Dictionary<string, Func<Context, View>> Views = new Dictionary<string, Func<Context, View>>
        {
            ["LinearLayout"] = c => new Android.Widget.LinearLayout(c),
            ["FrameLayout"] = c => new Android.Widget.FrameLayout(c),
            ["TextView"] = c => new Android.Widget.TextView(c),
            ["Button"] = c => new Android.Widget.Button(c),
            ["androidx.recyclerview.widget.RecyclerView"] = c => new AndroidX.RecyclerView.Widget.RecyclerView(c),
            ["androidx.viewpager.widget.ViewPager"] = c => new AndroidX.ViewPager.Widget.ViewPager(c),
            ["com.google.android.material.tabs.TabLayout"] = c => new Google.Android.Material.Tabs.TabLayout(c)
        };

        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        /// <summary>Builds the layout's view tree; attached to root, root is returned, as Android does.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // Only the tags in Views are known, so any other tag, include or merge among them,
            // throws KeyNotFoundException here; attributes other than id, width, height and text
            // are ignored.
            var view = Build(Host.Res.Xml("layout", resource).Root);
            if (!attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }

        private View Build(XElement element)
        {
            var view = Views[element.Name.LocalName](context);
            var id = (string)element.Attribute(Ns + "id");
            if (id != null)
                view.Id = Host.Res.Id("id", id.Substring(id.IndexOf('/') + 1));
            view.LayoutParameters = new ViewGroup.LayoutParams(Size((string)element.Attribute(Ns + "layout_width")),
                Size((string)element.Attribute(Ns + "layout_height")));
            var text = (string)element.Attribute(Ns + "text");
            if (view is Android.Widget.TextView textView && text != null)
                textView.Text = text.StartsWith("@string/") ? Host.Res.Strings[text.Substring(8)] : text;
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child));
            return view;
        }

        private static int Size(string value) => value switch
        {
            null or "wrap_content" => ViewGroup.LayoutParams.WrapContent,
            "match_parent" or "fill_parent" => ViewGroup.LayoutParams.MatchParent,
            _ => int.Parse(new string(value.TakeWhile(char.IsDigit).ToArray()))
        };
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        int Order { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public enum ToastLength
    {
        Short,
        Long
    }

    public class Toast
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Host.Toasts.Add(text);
    }

    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context context, View anchor)
        {
        }

        public IMenu Menu { get; } = new MenuItems();

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>Adds the items of a menu resource, by title and orderInCategory.</summary>
        public void Inflate(int menuRes)
        {
            // Item ids are all 0 and "@string/" titles are kept as literal text, unlike Android,
            // which reads android:id and resolves the string.
            XNamespace ns = "http://schemas.android.com/apk/res/android";
            foreach (var item in Host.Res.Xml("menu", menuRes).Root.Elements("item"))
                Menu.Add(0, 0, (int?)item.Attribute(ns + "orderInCategory") ?? 0, (string)item.Attribute(ns + "title"));
        }

        public void Show() => Host.Shown.Add(this);

        public void Dismiss() => Host.Shown.Remove(this);

        internal IEnumerable<IMenuItem> Items => ((MenuItems)Menu).OrderBy(item => item.Order);

        internal void Click(IMenuItem item)
        {
            Dismiss();
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs { Item = item });
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public IMenuItem Item { get; set; }
        }

        private class MenuItems : List<IMenuItem>, IMenu
        {
            public IMenuItem Add(int groupId, int itemId, int order, string title)
            {
                var item = new MenuItem(itemId, order, new Java.Lang.String(title));
                Add(item);
                return item;
            }
        }

        private record MenuItem(int ItemId, int Order, Java.Lang.ICharSequence TitleFormatted) : IMenuItem;
    }

    public abstract class Filter : Java.Lang.Object
    {
        /// <summary>Filters and publishes at once, where Android does the filtering on a worker thread.</summary>
        public void InvokeFilter(string constraint)
        {
            var text = constraint == null ? null : new Java.Lang.String(constraint);
            PublishResults(text, PerformFiltering(text));
        }

        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);

        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        public class FilterResults : Java.Lang.Object
        {
            public int Count { get; set; }
            public Java.Lang.Object Values { get; set; }
        }
    }
}
