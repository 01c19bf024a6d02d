/*
 * Shows one player's card as a dialog. NewInstance stores the projection, and OnViewCreated reads
 * it to fill the header fields. It then hands the projection's news and game logs to a pager
 * adapter, and the tab strip takes its tabs from that pager.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using JallaTra.Core.Models;
using SharedQB;

namespace JallaTra.Android
{
    /// <summary>
    /// The player card: name, team, position and salary above the "News" and "Game Logs" pages.
    /// </summary>
    public class BottomSheetCardFragment : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// Set only through NewInstance and read in OnViewCreated, so the fragment must be built
        /// with NewInstance, not the bare constructor.
        /// </summary>
        private IProjection proj;

        public static BottomSheetCardFragment NewInstance(IProjection proj, LHQUserLineupFragment userLineupFragment)
        {
            var fragment = new BottomSheetCardFragment();
            fragment.proj = proj;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.bottom_sheet_card_layout, container, false);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Every header field comes from the same proj, so the card always shows a single
            // player.
            view.FindViewById<TextView>(Resource.Id.card_name).Text = ProjectionUtils.GetNameFromProjection(proj);
            view.FindViewById<TextView>(Resource.Id.card_team).Text = proj.getTeamHashTag();
            // The position string depends on the site, so this shows the preferred site's
            // position, e.g. "2B/SS".
            view.FindViewById<TextView>(Resource.Id.card_position).Text = proj.schedule.GetPositionString(DataManager.Manager.PreferredSite.Id);
            view.FindViewById<TextView>(Resource.Id.card_salary).Text = ProjectionUtils.GetSalaryFloat(proj).ToString();

            var viewPager = view.FindViewById<ViewPager>(Resource.Id.card_view_pager);
            // ChildFragmentManager keeps the News and Game Logs pages nested under this dialog
            // rather than the activity.
            viewPager.Adapter = new LHQPlayerCardPagerAdapter(ChildFragmentManager, proj.news, proj.gameLogs);

            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.card_tabs);
            // Runs after the adapter is set, so the tabs are built from the adapter's pages.
            tabLayout.SetupWithViewPager(viewPager);
        }
    }
}
