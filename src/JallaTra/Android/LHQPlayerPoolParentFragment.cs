using Android.OS;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;

namespace JallaTra.Android
{
    /// <summary>
    /// The player pool screen: the lineup panel above the two pool tabs.
    /// </summary>
    public class LHQPlayerPoolParentFragment : AndroidX.Fragment.App.Fragment
    {
        private string pos;

        private bool lineup;

        private LHQPlayerPoolViewPagerAdapter adapter;

        /// <summary>
        /// Used when the system restores the fragment; it opens on all positions.
        /// </summary>
        public LHQPlayerPoolParentFragment()
        {
        }

        public LHQPlayerPoolParentFragment(string pos, bool lineup)
        {
            this.pos = pos;
            this.lineup = lineup;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_player_pool_parent_layout, container, false);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The pool tabs read the activity's lineup fragment when their views are created, so
            // it is set before the pager gets its adapter. A restored one is kept, not added again.
            var userLineupFragment = ChildFragmentManager.FindFragmentById(Resource.Id.user_lineup_frame) as LHQUserLineupFragment;
            if (userLineupFragment == null)
            {
                userLineupFragment = new LHQUserLineupFragment();
                ChildFragmentManager.BeginTransaction().Add(Resource.Id.user_lineup_frame, userLineupFragment).Commit();
            }
            ((LHQPlayerPoolActivity)Activity).mUserLineupFragment = userLineupFragment;

            var viewPager = view.FindViewById<ViewPager>(Resource.Id.player_pool_view_pager);
            adapter = new LHQPlayerPoolViewPagerAdapter(ChildFragmentManager, pos, lineup);
            viewPager.Adapter = adapter;

            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.player_pool_tabs);
            tabLayout.SetupWithViewPager(viewPager);
        }

        public void UpdateExcludedPlayers()
        {
            // The excluded tab is null until the pager has made it.
            adapter.excludedPlayersFragment?.UpdateData();
        }
    }
}
