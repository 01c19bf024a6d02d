using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;

namespace JallaTra.Android
{
    /// <summary>
    /// Lineups page of the multi-lineup pager. The adapter exists from construction, so data
    /// added before the view is created is kept.
    /// </summary>
    public class LHQMultiLineupFragment : Fragment
    {
        public LHQMultiLineupAdapter mLhqMultiLineupAdapter = new LHQMultiLineupAdapter();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_multi_lineup_layout, container, false);

            RecyclerView recyclerView = view.FindViewById<RecyclerView>(Resource.Id.multi_lineup_recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(mLhqMultiLineupAdapter);

            return view;
        }
    }
}
