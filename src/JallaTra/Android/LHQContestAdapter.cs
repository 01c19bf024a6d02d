/*
 * Binds contest names into rows. The list that is shown and the full list start out as the same
 * instance, and a filter can later swap the shown list through SetContests.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace JallaTra.Android
{
    /// <summary>
    /// Lists contest names; its filter narrows the shown list from the full one.
    /// </summary>
    public class LHQContestAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Keeps the unfiltered list, which the filter is built from; SetContests never replaces
        /// it.
        /// </summary>
        private JavaList<string> allContests;

        /// <summary>
        /// The list that ItemCount and OnBindViewHolder read; position indexes into it.
        /// </summary>
        private JavaList<string> contests;

        /// <summary>
        /// Both fields take the same instance, so before any filtering every contest is shown.
        /// </summary>
        public LHQContestAdapter(JavaList<string> contests)
        {
            allContests = contests;
            this.contests = contests;
        }

        public Filter Filter
        {
            get { return FilterHelper.newInstance(allContests, this); }
        }

        public override int ItemCount
        {
            get { return contests.Count; }
        }

        /// <summary>
        /// Swaps only the shown list; the full list stays for the next filter.
        /// </summary>
        public void SetContests(JavaList<string> contests)
        {
            this.contests = contests;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.lhq_contest_row, parent, false);

            return new LHQContestViewHolder(v);
        }

        /// <summary>
        /// position must be below ItemCount, which comes from this same list.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((LHQContestViewHolder)holder).contestName.Text = contests[position];
        }
    }
}
