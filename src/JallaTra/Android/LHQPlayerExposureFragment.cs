using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;

namespace JallaTra.Android
{
    /// <summary>
    /// Exposure page of the multi-lineup pager. The adapter exists from construction, so data
    /// added before the view is created is kept.
    /// </summary>
    public class LHQPlayerExposureFragment : Fragment
    {
        public LHQPlayerExposureAdapter mPlayerExposureAdapter = new LHQPlayerExposureAdapter();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_player_exposure_layout, container, false);

            RecyclerView recyclerView = view.FindViewById<RecyclerView>(Resource.Id.player_exposure_recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(mPlayerExposureAdapter);

            return view;
        }
    }
}
