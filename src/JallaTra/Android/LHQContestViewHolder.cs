/*
 * Holds the name TextView of one contest row, looked up once so each bind only sets its text.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace JallaTra.Android
{
    public class LHQContestViewHolder : RecyclerView.ViewHolder
    {
        public TextView contestName;

        public LHQContestViewHolder(View itemView)
            : base(itemView)
        {
            contestName = itemView.FindViewById<TextView>(Resource.Id.contest_name);
        }
    }
}
