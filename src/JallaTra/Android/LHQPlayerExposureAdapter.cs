/*
 * Lists players with their exposure. AddAll appends projections and Clear empties the list, and
 * each call redraws every row through NotifyDataSetChanged.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using JallaTra.Core.Models;
using SharedQB;

namespace JallaTra.Android
{
    /// <summary>
    /// One row a player: short name and exposure.
    /// </summary>
    public class LHQPlayerExposureAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Starts empty, so the list shows no rows until AddAll.
        /// </summary>
        private List<IProjection> projections = new List<IProjection>();

        public override int ItemCount
        {
            get { return projections.Count; }
        }

        /// <summary>
        /// Appends without removing anything, so adding the same projection twice shows it twice;
        /// call Clear first to replace the rows.
        /// </summary>
        public void AddAll(IEnumerable<IProjection> list)
        {
            projections.AddRange(list);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            projections.Clear();
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.lhq_player_exposure_row, parent, false);

            return new LHQPlayerExposureViewHolder(v);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = (LHQPlayerExposureViewHolder)holder;
            IProjection proj = projections[position];

            vh.name.Text = ProjectionUtils.GetNameFromProjection(proj);
            // Shows the projection's exposure value as its ToString text.
            vh.exposure.Text = proj.exposure.ToString();
        }
    }
}
