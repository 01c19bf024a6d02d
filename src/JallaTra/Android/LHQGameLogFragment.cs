/*
 * A single page that shows game log text. NewInstance puts the text in a Bundle, and OnCreateView
 * reads it back under the same key.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

namespace JallaTra.Android
{
    /// <summary>
    /// The card's "Game Logs" page; the text travels in the arguments bundle.
    /// </summary>
    public class LHQGameLogFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Used both for writing and reading the argument, so the two steps stay matched.
        /// </summary>
        private const string GAME_LOG_KEY = "gameLog";

        /// <summary>
        /// The system recreates fragments with the empty constructor and restores Arguments, so
        /// text passed this way survives that.
        /// </summary>
        public static LHQGameLogFragment NewInstance(string gameLogData)
        {
            var fragment = new LHQGameLogFragment();
            var args = new Bundle();
            args.PutString(GAME_LOG_KEY, gameLogData);
            fragment.Arguments = args;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_game_log_layout, container, false);

            view.FindViewById<TextView>(Resource.Id.game_log_text).Text = Arguments.GetString(GAME_LOG_KEY);

            return view;
        }
    }
}
