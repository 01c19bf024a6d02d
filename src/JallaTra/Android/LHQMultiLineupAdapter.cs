/*
 * Shows lineups as rows. AddAll appends to the list and Clear empties it, and each call redraws
 * every row.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using JallaTra.Core.Models;
using SharedQB;

namespace JallaTra.Android
{
    /// <summary>
    /// One row a lineup: its players' short names, then its total salary and projection.
    /// </summary>
    public class LHQMultiLineupAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Starts empty, so ItemCount is 0 until the first AddAll.
        /// </summary>
        private List<MultiLineupType> lineups = new List<MultiLineupType>();

        public override int ItemCount
        {
            get { return lineups.Count; }
        }

        /// <summary>
        /// Appends without removing anything; to replace the rows, call Clear first.
        /// </summary>
        public void AddAll(IEnumerable<MultiLineupType> list)
        {
            lineups.AddRange(list);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            lineups.Clear();
            NotifyDataSetChanged();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.lhq_multi_lineup_row, parent, false);

            return new LHQMultiLineupViewHolder(v);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = (LHQMultiLineupViewHolder)holder;
            MultiLineupType lineup = lineups[position];

            // Names are joined with ", " and the totals go on a second line. For players P1 and P2
            // with salary 50000 and projection 100 the text is "P1, P2\nSalary: 50000 Projection:
            // 100".
            vh.playerId.Text = string.Join(", ", lineup.players.Select(p => ProjectionUtils.GetNameFromProjection(p)))
                + "\nSalary: " + lineup.totalSalary + " Projection: " + lineup.totalProjection;
        }
    }
}
