/*
 * A single page that shows news text. NewInstance puts the text in a Bundle, and OnCreateView
 * reads it back under the same key.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

namespace JallaTra.Android
{
    /// <summary>
    /// The card's "News" page; the text travels in the arguments bundle.
    /// </summary>
    public class LHQPLayerCardNewsFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Used both for writing and reading the argument, so the two steps stay matched.
        /// </summary>
        private const string NEWS_KEY = "news";

        /// <summary>
        /// The system recreates fragments with the empty constructor and restores Arguments, so
        /// text passed this way survives that.
        /// </summary>
        public static LHQPLayerCardNewsFragment NewInstance(string news)
        {
            var fragment = new LHQPLayerCardNewsFragment();
            var args = new Bundle();
            args.PutString(NEWS_KEY, news);
            fragment.Arguments = args;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_player_card_news_layout, container, false);

            view.FindViewById<TextView>(Resource.Id.news_text).Text = Arguments.GetString(NEWS_KEY);

            return view;
        }
    }
}
