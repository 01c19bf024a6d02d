/*
 * Holds the name and exposure TextViews of one exposure row, looked up once so each bind only sets
 * their text.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace JallaTra.Android
{
    public class LHQPlayerExposureViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Set from the exposure_player_name id.
        /// </summary>
        public TextView name;

        /// <summary>
        /// Set from the exposure_value id.
        /// </summary>
        public TextView exposure;

        public LHQPlayerExposureViewHolder(View itemView)
            : base(itemView)
        {
            name = itemView.FindViewById<TextView>(Resource.Id.exposure_player_name);
            exposure = itemView.FindViewById<TextView>(Resource.Id.exposure_value);
        }
    }
}
