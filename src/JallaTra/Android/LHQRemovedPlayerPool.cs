/*
 * Lists the players the manager has excluded, using the same row adapter as the full pool. No
 * touch helper is attached, so rows respond to clicks but not to swipes. On creation it takes the
 * lineup fragment from the host LHQPlayerPoolActivity, refreshes it and sets the player-pool
 * context. UpdateData redraws after the exclusions change.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using JallaTra.Core.Models;
using AndroidX.RecyclerView.Widget;
using Object = Java.Lang.Object;

namespace JallaTra.Android
{
    public class LHQRemovedPlayerPool : AndroidX.Fragment.App.Fragment
    {
        public LHQRemovedPlayerPool()
        {
        }

        public event PlayerPool.AddProjectionEventHandler addProjection;

        public event PlayerPool.RemoveProjectionEventHandler removeProjection;

        private RecyclerView mRecyclerView;

        private RecyclerView.LayoutManager mLayoutManager;

        private LHQPlayerPoolAdapter mAdapter;

        private LHQUserLineupFragment userLineupFragment;
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_removed_player_pool_layout, container, false);

            mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.removed_player_recycler_view);

            mLayoutManager = new LinearLayoutManager(Activity);
            mRecyclerView.SetLayoutManager(mLayoutManager);

            // Runs only while the field is unset, so the lineup refresh happens for the first view
            // created, not for later re-creations.
            if (userLineupFragment == null)
            {
                LHQPlayerPoolActivity playerPoolActivity = Activity as LHQPlayerPoolActivity;
                userLineupFragment = playerPoolActivity.mUserLineupFragment;

                userLineupFragment.updateLineup();
                userLineupFragment.SetCurrentContext(LHQUserLineupFragment.PLAYER_POOL_TAG);
            }

            var excludedPlayers =  LHQManager.Manager.excludedPlayers;

            mAdapter = new LHQPlayerPoolAdapter(Activity, excludedPlayers, userLineupFragment);

            mRecyclerView.SetAdapter(mAdapter);

            // No-op subscribers keep both events non-null when raised. Each new view adds another
            // pair.
            addProjection += (sender, args) => { };

            removeProjection += (sender, args) => { };
            
            return view;
        }

        public void UpdateData()
        {
            // The list grows and shrinks with exclusions, so every row is rebound.
            mAdapter?.NotifyDataSetChanged();
        }
    }
}
