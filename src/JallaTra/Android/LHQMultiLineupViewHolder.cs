using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using AndroidX.RecyclerView.Widget;

namespace JallaTra.Android
{
    /// <summary>
    /// Holds one lineup row; playerId is the row's text, found in the constructor.
    /// </summary>
    public class LHQMultiLineupViewHolder : RecyclerView.ViewHolder
    {
        public TextView playerId;

        public LHQMultiLineupViewHolder(View itemView)
            : base(itemView)
        {
            playerId = itemView.FindViewById<TextView>(Resource.Id.player_id);
        }
    }
}
