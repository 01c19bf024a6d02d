/*
 * Shows the player pool as a swipeable list and keeps the shared lineup view in step with it.
 * OnViewCreated builds an LHQPlayerPoolAdapter and attaches an LHQItemTouchHelper that reports
 * back through SwipeFinished. It also wires two popup menus that re-filter or re-sort through
 * updateSortAndPosition. A left swipe excludes a player and a right swipe tries to add one to the
 * lineup. Both end by refreshing the lineup fragment, which is read from the host activity and is
 * only found when that host is an LHQPlayerPoolActivity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using JallaTra.Core.Models;
using AndroidX.RecyclerView.Widget;
using Android.App;
using Android.Widget;
using Android.Content;
using Object = Java.Lang.Object;
using Android.OS;
using Android.Views;

namespace JallaTra.Android
{
    public class LHQPlayerPool : AndroidX.Fragment.App.Fragment, LHQItemTouchHelper.ISwipeCallback
    {
        public event PlayerPool.AddProjectionEventHandler addProjection;

        public event PlayerPool.RemoveProjectionEventHandler removeProjection;

        private RecyclerView mRecyclerView;

        private AndroidX.RecyclerView.Widget.RecyclerView.LayoutManager mLayoutManager;

        public LHQPlayerPoolAdapter mAdapter;

        private AndroidX.RecyclerView.Widget.ItemTouchHelper mItemTouchHelper;

        private LHQPlayerPoolActivity mLHQPlayerPoolActivity;

        private LHQUserLineupFragment userLineupFragment;
        
        private Button mPlayerPositionBtn;
        
        private Button mSortTypeButton;

        private List<string> pos;

        private string spinnerSelection;

        /// <summary>
        /// Copied onto the lineup fragment each time the view is created and each time the page
        /// resumes.
        /// </summary>
        private bool comingFromLineup;
        
        
        /// <summary>
        /// The fragment system rebuilds a page through this constructor, so a restored page opens
        /// on "ALL" with the lineup flag off. A plain new LHQPlayerPool() also binds here rather
        /// than to the bool overload.
        /// </summary>
        public LHQPlayerPool()
        {
            comingFromLineup = false;
        }
        
        public LHQPlayerPool(bool lineup = false)
        {
            comingFromLineup = lineup;
        }
        
        /// <summary>
        /// spinnerSelection is the position the list opens on in OnViewCreated; null opens it on
        /// "ALL".
        /// </summary>
        public LHQPlayerPool(string spinnerSelection, bool lineup = false)
        {
            this.spinnerSelection = spinnerSelection;
            comingFromLineup = lineup;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_player_pool_layout, container, false);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            mLHQPlayerPoolActivity = Activity as LHQPlayerPoolActivity;

            // The field survives view re-creation, so only the first view reads it from the host
            // activity. Any other host leaves it null.
            if (userLineupFragment == null)
            {
                userLineupFragment = mLHQPlayerPoolActivity?.mUserLineupFragment; 
            }

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.player_recycler_view);

            mLayoutManager = new LinearLayoutManager(Activity);
            mRecyclerView.SetLayoutManager(mLayoutManager);

            // The unsorted list given here is replaced at once by the list that
            // updateSortAndPosition builds on the next line.
            mAdapter = new LHQPlayerPoolAdapter(Activity,
                LHQManager.Manager.optimalList.Except(LHQManager.Manager.excludedPlayers).ToList(), userLineupFragment);
            // Salary sorts descending, so the list opens sorted by salary on the position asked
            // for, or across all positions when none was.
            mAdapter.updateSortAndPosition((int)LHQPlayerPoolAdapter.PlayerPoolSortingColumns.SALARY, spinnerSelection ?? "ALL");

            mRecyclerView.SetAdapter(mAdapter);

            // This fragment is set as the swipe callback, so every finished swipe arrives in
            // SwipeFinished.
            var callback = new LHQItemTouchHelper(mAdapter, mRecyclerView, Activity);

            callback.swipeCallback = this;

            mItemTouchHelper = new ItemTouchHelper(callback);

            mItemTouchHelper.AttachToRecyclerView(mRecyclerView);
            
            // The position menu starts with "ALL" and then adds each slot's position name, with
            // duplicates removed. Two slots named P give a single P entry.
            pos = new List<string>();
            pos.Add("ALL");
            
            foreach (LHQSlots slot in LHQManager.Manager.current_slots)
            {
                pos.Add(slot.posName);
            }

            pos = pos.Distinct().ToList();

            mPlayerPositionBtn = view.FindViewById<Button>(Resource.Id.player_position_button);
            mPlayerPositionBtn.Text = "Position: " + mAdapter.currentPosition;
            mPlayerPositionBtn.Click += (sender, args) =>
            {
                var menu = new PopupMenu(Activity, mPlayerPositionBtn);

                for (var i = 0; i < pos.Count; i++)
                {
                    // The item's title is the position string read back on click; the order
                    // argument only sets where the item appears.
                    menu.Menu.Add(0, 0, i, pos[i]);
                }

                menu.Show();

                menu.MenuItemClick += (o, eventArgs) =>
                {
                    EventLogger.Logger.logEvent("lhqx_full_pool_position_clicked");
                    // Keeps the current sort and changes only the position.
                    mAdapter.updateSortAndPosition(mAdapter.currentSort, eventArgs.Item.TitleFormatted.ToString());
                    Activity.RunOnUiThread(() =>
                    {
                        mAdapter.NotifyDataSetChanged();
                        mRecyclerView.ScrollToPosition(0);
                        mPlayerPositionBtn.Text = "Position: " + eventArgs.Item.TitleFormatted.ToString();
                    });
                };
            };

            mSortTypeButton = view.FindViewById<Button>(Resource.Id.sort_type_button);

            mSortTypeButton.Click += (sender, args) =>
            {
                var menu = new PopupMenu(Activity, mSortTypeButton);

                menu.Inflate(Resource.Menu.menu_dfs_player_pool_sor);

                menu.Show();
                
                menu.MenuItemClick += (o, eventArgs) =>
                {
                    EventLogger.Logger.logEvent("lhqx_full_pool_sort_clicked");
                    // The item's Order from the sort menu resource is cast to
                    // PlayerPoolSortingColumns. The menu's orders must therefore match the enum,
                    // from SALARY at 0 to TEAM at 5.
                    mAdapter.updateSortAndPosition(eventArgs.Item.Order, mAdapter.currentPosition);
                    Activity.RunOnUiThread(() =>
                    {
                        mAdapter.NotifyDataSetChanged();
                        mRecyclerView.ScrollToPosition(0);
                        mSortTypeButton.Text = "Sort: " + eventArgs.Item.TitleFormatted.ToString();
                    });
                };
            };
            // Requires userLineupFragment to be set, which only happens inside an
            // LHQPlayerPoolActivity whose mUserLineupFragment is already assigned.
            userLineupFragment.comingFromLineup = comingFromLineup;
            userLineupFragment.updateLineup();
            userLineupFragment.SetCurrentContext(LHQUserLineupFragment.PLAYER_POOL_TAG);
        }

        /// <summary>
        /// Re-applies this page's lineup flag and player-pool context on every return to the front,
        /// not only when the view is first created.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            EventLogger.Logger.setCurrentScreen(Activity, "LHQFullPoolPage");
            userLineupFragment.comingFromLineup = comingFromLineup;
            userLineupFragment.SetCurrentContext(LHQUserLineupFragment.PLAYER_POOL_TAG);
            global::Android.Util.Log.Debug(this.Class.SimpleName, "max exposure: " + LHQManager.Manager.max_exposure);
        }

        public void OnStartDrag(RecyclerView.ViewHolder viewHolder)
        {
            mItemTouchHelper.StartDrag(viewHolder);
        }

        /// <summary>
        /// dir is compared with ItemTouchHelper.Left and Right. Any other value only refreshes the
        /// lineup at the end.
        /// </summary>
        public void SwipeFinished(int dir, int swipedPosition, IProjection projection)
        {
            if (dir == ItemTouchHelper.Left)
            {
                // The manager records the exclusion and the row leaves this adapter's list. The
                // parent fragment then refreshes the excluded-players page; any exception from
                // that refresh is written to the console and swallowed.
                LHQManager.Manager.excludePlayer(projection);
                mAdapter.RemovePlayer(swipedPosition);

                LHQPlayerPoolActivity playerPoolActivity = Activity as LHQPlayerPoolActivity;

                if (playerPoolActivity != null)
                {
                    try
                    {
                        playerPoolActivity.mLHQPlayerPoolParentFragment.UpdateExcludedPlayers();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }

            if (dir == ItemTouchHelper.Right)
            {
                // The player is added only when the manager finds an open slot. Otherwise an error
                // dialog with a single OK button is shown.
                if (LHQManager.Manager.checkForSlotForPlayer(projection))
                {
                    LHQManager.Manager.addPlayer(mAdapter.GetProjFromPosition(swipedPosition));
                }
                else
                {
                    // dialog is declared before the handler so the OK lambda can dismiss it. The
                    // lambda reads the variable at click time, after Create has assigned it.
                    AlertDialog dialog = null;
                    var alert = new AlertDialog.Builder(Activity);
                    alert.SetTitle("Error Adding Projection");
                    alert.SetPositiveButton("OK", (sender, args) =>
                    {
                        dialog.Dismiss();
                    });
                    dialog = alert.Create();
                    dialog.Show();
                }

                // A right swipe leaves the row in the list, so every row is rebound to draw it
                // back in place.
                mAdapter.NotifyItemRangeChanged(0, mAdapter.ItemCount);
            }

            // Runs after either swipe direction. It reaches the lineup fragment through the
            // activity's field, not through the cached userLineupFragment.
            mLHQPlayerPoolActivity.mUserLineupFragment.updateLineup();
        }

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null delegate.
        /// </summary>
        protected virtual void OnPlayerAdded(EventArgs e)
        {
            PlayerPool.AddProjectionEventHandler playerAdded = addProjection;
            playerAdded?.Invoke(this, e);
        }
    }
}
