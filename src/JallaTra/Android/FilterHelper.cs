/*
 * Filters a list of contest strings by a case-insensitive substring and passes the result to a
 * contest adapter, which then redraws. newInstance stores the list and adapter in static fields
 * before it builds the filter. Android's Filter runs PerformFiltering on a worker thread and
 * PublishResults afterwards, and both use whatever those statics hold at that moment.
 */
using Android.Runtime;
using Android.Widget;
using Java.Lang;

namespace JallaTra.Android
{
    public class FilterHelper : Filter
    {
        /// <summary>
        /// Static, so every FilterHelper shares it, and the latest newInstance call sets the list
        /// for all of them.
        /// </summary>
        private static JavaList<string> currentList;

        private static LHQContestAdapter adapter;

        public FilterHelper()
        {
            
        }

        public static FilterHelper newInstance(JavaList<string> currentList, LHQContestAdapter adapter)
        {
            FilterHelper.adapter = adapter;
            FilterHelper.currentList = currentList;
            return new FilterHelper();
        }

        protected override FilterResults PerformFiltering(ICharSequence constraint)
        {
            FilterResults filterResults = new FilterResults();

            // A null or empty constraint publishes currentList itself. Example: "ab" becomes "AB",
            // which keeps "Cabin" and "ABC" but drops "Bay".
            if (constraint != null && constraint.Length() > 0)
            {
                var upperConstraint = constraint.ToString().ToUpper();
                JavaList<string> newList = new JavaList<string>();
        
                for (int i = 0; i < currentList.Size(); ++i)
                {
                    string contest = currentList[i];    

                    if (contest.ToUpper().Contains(upperConstraint))
                    {
                        newList.Add(contest);
                    }
                }

                filterResults.Count = newList.Size();
                filterResults.Values = newList;
            }
            else
            {
                filterResults.Count = currentList.Size();
                filterResults.Values = currentList;
            }

            return filterResults;
        }

        protected override void PublishResults(ICharSequence constraint, FilterResults results)
        {
            adapter.SetContests((JavaList<string>)results.Values);
            adapter.NotifyDataSetChanged();
        }
    }
}
