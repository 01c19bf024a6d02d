// Stand-in for the Android host: the AndroidX and Material bindings the app uses (AppCompat,
// Fragment, ViewPager, RecyclerView, DrawerLayout, Core, Material tabs) as plain .NET classes.
// Fragment transactions run at once, as commitNow does. Not the real bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using AndroidHost;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Adds nothing to FragmentActivity here, unlike the AppCompat AppCompatActivity, which also
    /// supplies the support action bar, toolbar handling and theme compatibility.
    /// </summary>
    public class AppCompatActivity : FragmentActivity
    {
    }

    public class ActionBarDrawerToggle
    {
        public bool DrawerIndicatorEnabled { get; set; }

        public void SyncState()
        {
        }
    }
}

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context) : base(context)
        {
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => Host.Res.Colors[Host.Res.Name(id)];

        public static Drawable GetDrawable(Context context, int id) => new Drawable(Host.Res.Name(id));
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Android.App.Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this, null);
        }

        public FragmentManager SupportFragmentManager { get; }

        internal override void PerformResume()
        {
            base.PerformResume();
            SupportFragmentManager.DispatchResume();
        }
    }

    public class Fragment : Java.Lang.Object
    {
        private FragmentManager childFragmentManager;

        public FragmentManager FragmentManager { get; internal set; }
        public FragmentActivity Activity => FragmentManager?.Activity;
        public Context Context => Activity;
        public View View { get; private set; }
        public Bundle Arguments { get; set; }
        internal bool Resumed { get; private set; }

        public FragmentManager ChildFragmentManager => childFragmentManager ??= new FragmentManager(Activity, this);

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        internal void PerformCreate(ViewGroup container)
        {
            OnCreate(null);
            View = OnCreateView(LayoutInflater.From(Activity), container, null);
            if (View == null)
                return;
            container?.AddView(View);
            OnViewCreated(View, null);
        }

        /// <summary>
        /// Resumed never turns false, so OnResume runs only on the first resume; in AndroidX a
        /// fragment's onResume runs again each time its host resumes after a pause.
        /// </summary>
        internal void PerformResume()
        {
            if (!Resumed)
                OnResume();
            Resumed = true;
            childFragmentManager?.DispatchResume();
        }

        /// <summary>
        /// Only OnDestroyView runs here, and nothing runs without a view; AndroidX also runs
        /// onPause, onStop, onDestroy and onDetach on removal.
        /// </summary>
        internal void PerformDestroy()
        {
            if (View == null)
                return;
            OnDestroyView();
            View.Parent?.RemoveView(View);
        }
    }

    public class DialogFragment : Fragment
    {
        public void Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag).Commit();
            Host.Shown.Add(this);
        }

        public void Dismiss()
        {
            Host.Shown.Remove(this);
            FragmentManager?.BeginTransaction().Remove(this).Commit();
        }
    }

    public class FragmentManager
    {
        private readonly Fragment parent;
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            Activity = activity;
            this.parent = parent;
        }

        internal FragmentActivity Activity { get; }

        public IList<Fragment> Fragments => fragments.ToList();

        /// <summary>
        /// Always 0 here, since transactions have no AddToBackStack; in AndroidX the count grows
        /// with each back stack entry.
        /// </summary>
        public int BackStackEntryCount => 0;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.View?.Parent?.Id == id);

        internal void Add(int containerId, Fragment fragment)
        {
            fragments.Add(fragment);
            fragment.FragmentManager = this;
            var root = parent == null ? Activity.Content : parent.View;
            fragment.PerformCreate(containerId == 0 ? null : root.FindViewById<ViewGroup>(containerId));
            if (parent?.Resumed ?? Activity.Resumed)
                fragment.PerformResume();
        }

        internal void Remove(Fragment fragment)
        {
            fragments.Remove(fragment);
            fragment.PerformDestroy();
            fragment.FragmentManager = null;
        }

        internal void Replace(int containerId, Fragment fragment)
        {
            foreach (var old in fragments.Where(f => f.View?.Parent?.Id == containerId).ToList())
                Remove(old);
            Add(containerId, fragment);
        }

        internal void DispatchResume()
        {
            foreach (var fragment in fragments.ToList())
                fragment.PerformResume();
        }
    }

    public class FragmentTransaction
    {
        private readonly FragmentManager manager;
        private readonly List<Action> operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment)
        {
            operations.Add(() => manager.Add(containerViewId, fragment));
            return this;
        }

        /// <summary>
        /// The tag is dropped and the fragment gets no container; AndroidX keeps the tag so
        /// FindFragmentByTag can find the fragment.
        /// </summary>
        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            operations.Add(() => manager.Replace(containerViewId, fragment));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            operations.Add(() => manager.Remove(fragment));
            return this;
        }

        /// <summary>
        /// Runs every operation at once and returns 0; an AndroidX commit is scheduled on the main
        /// thread and returns a back stack id, or a negative number when none.
        /// </summary>
        public int Commit()
        {
            operations.ForEach(operation => operation());
            return 0;
        }
    }

    public abstract class FragmentPagerAdapter : PagerAdapter
    {
        private readonly FragmentManager fragmentManager;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            fragmentManager = fm;
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            fragmentManager.BeginTransaction().Add(container.Id, fragment).Commit();
            return fragment;
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
    }

    /// <summary>Makes every page when its adapter is set; the page views are its children, in order.</summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter adapter;

        public ViewPager(Context context) : base(context)
        {
        }

        public int CurrentItem { get; set; }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                // Creates every page at once; the AndroidX ViewPager creates only the current page
                // and those within its offscreen limit.
                for (var i = 0; i < adapter.Count; i++)
                    adapter.InstantiateItem(this, i);
            }
        }
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : ViewGroup
    {
        public TabLayout(Context context) : base(context)
        {
        }

        public ViewPager Pager { get; private set; }

        /// <summary>
        /// Only keeps the pager; the Material TabLayout also builds a tab for each page title and
        /// keeps the selection in step with the pager.
        /// </summary>
        public void SetupWithViewPager(ViewPager viewPager) => Pager = viewPager;
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>Binds every row from the adapter on each notify, recycling the holders it had; a
    /// range change only rebinds the rows shown in that range, as the real view does.</summary>
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;

        private readonly List<ViewHolder> holders = new List<ViewHolder>();
        private readonly Stack<ViewHolder> pool = new Stack<ViewHolder>();
        private Adapter adapter;
        private int scrollY;

        public RecyclerView(Context context) : base(context)
        {
        }

        internal ItemTouchHelper TouchHelper { get; set; }

        internal IReadOnlyList<ViewHolder> Holders => holders;

        public void SetAdapter(Adapter adapter)
        {
            this.adapter = adapter;
            adapter.Views.Add(this);
            Rebind();
        }

        public void SetLayoutManager(LayoutManager layout)
        {
        }

        /// <summary>
        /// Does nothing here, unlike AndroidX, which scrolls the list so that the position is
        /// shown.
        /// </summary>
        public void ScrollToPosition(int position)
        {
        }

        /// <summary>Moves the rows up by y pixels; rows that end above the top are no longer children.</summary>
        public void ScrollBy(int x, int y)
        {
            scrollY += y;
            Rebind();
        }

        public int GetChildAdapterPosition(View child) => holders.FirstOrDefault(h => h.ItemView == child)?.AdapterPosition ?? NoPosition;

        internal void Rebind()
        {
            foreach (var holder in holders)
            {
                adapter.OnViewRecycled(holder);
                pool.Push(holder);
            }
            holders.Clear();
            RemoveAllViews();
            var top = -scrollY;
            for (var position = 0; position < adapter.ItemCount; position++)
            {
                var holder = pool.Count > 0 ? pool.Pop() : adapter.OnCreateViewHolder(this, 0);
                var height = Math.Max(0, holder.ItemView.LayoutParameters.Height);
                top += height;
                // Only rows wholly above the top are skipped; rows past the bottom are still
                // bound, whereas AndroidX lays out only enough rows to fill the view.
                if (top <= 0 && height > 0)
                {
                    pool.Push(holder);
                    continue;
                }
                holder.AdapterPosition = position;
                adapter.OnBindViewHolder(holder, position);
                holder.ItemView.Layout(0, top - height, Width, top);
                AddView(holder.ItemView);
                holders.Add(holder);
            }
        }

        internal void RebindRange(int positionStart, int itemCount)
        {
            foreach (var holder in holders.Where(h => h.AdapterPosition >= positionStart && h.AdapterPosition < positionStart + itemCount))
                adapter.OnBindViewHolder(holder, holder.AdapterPosition);
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public void NotifyDataSetChanged() => Views.ForEach(view => view.Rebind());

            public void NotifyItemRemoved(int position) => NotifyDataSetChanged();

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Views.ForEach(view => view.RebindRange(positionStart, itemCount));
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }

            public int AdapterPosition { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public class State : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }

    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;

        private readonly Callback callback;
        private RecyclerView recyclerView;

        public ItemTouchHelper(Callback callback)
        {
            this.callback = callback;
        }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            this.recyclerView = recyclerView;
            recyclerView.TouchHelper = this;
        }

        public void StartDrag(RecyclerView.ViewHolder viewHolder)
        {
        }

        /// <summary>A finished swipe of a row, handed to the callback when its flags allow the direction.</summary>
        internal void Swipe(RecyclerView.ViewHolder viewHolder, int direction)
        {
            if (((callback.GetMovementFlags(recyclerView, viewHolder) >> 8) & direction) != 0)
                callback.OnSwiped(viewHolder, direction);
        }

        public abstract class Callback : Java.Lang.Object
        {
            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            /// <summary>Idle flags in the low byte, swipe flags in the next, drag flags above.</summary>
            public static int MakeMovementFlags(int dragFlags, int swipeFlags) =>
                (dragFlags | swipeFlags) | (swipeFlags << 8) | (dragFlags << 16);
        }
    }
}
