using Android.OS;
using Android.Views;
using Android.Widget;
using JallaTra.Core.Models;
using SharedQB;

namespace JallaTra.Android
{
    /// <summary>
    /// The lineup panel: one line a slot, its position name and the short name of the player placed
    /// in it.
    /// </summary>
    public class LHQUserLineupFragment : AndroidX.Fragment.App.Fragment
    {
        public const string PLAYER_POOL_TAG = "PLAYER_POOL_TAG";

        public bool comingFromLineup;

        private string currentContext;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.lhq_user_lineup_layout, container, false);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            updateLineup();
        }

        /// <summary>
        /// Redraws every slot; callers may reach it before the view exists, and then it does
        /// nothing.
        /// </summary>
        public void updateLineup()
        {
            if (View == null)
            {
                return;
            }

            var slotList = View.FindViewById<LinearLayout>(Resource.Id.lineup_slot_list);
            slotList.RemoveAllViews();

            foreach (LHQSlots slot in LHQManager.Manager.current_slots)
            {
                var line = new TextView(Context);
                // An open slot shows its position name alone.
                line.Text = slot.player == null
                    ? slot.posName
                    : slot.posName + " " + ProjectionUtils.GetNameFromProjection(slot.player);
                slotList.AddView(line);
            }
        }

        public void SetCurrentContext(string context)
        {
            currentContext = context;
        }
    }
}
