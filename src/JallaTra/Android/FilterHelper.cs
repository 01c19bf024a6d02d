using Android.Runtime;
using Android.Widget;
using Java.Lang;

namespace JallaTra.Android
{
    /// <summary>
    /// Contest filter; the list and adapter are static, so the most recent newInstance call applies
    /// to every instance.
    /// </summary>
    public class FilterHelper : Filter
    {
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
            FilterResults oReturn = new FilterResults();

            // Case-insensitive substring match; an empty or null constraint returns the whole
            // list.
            if (constraint != null && constraint.Length() > 0)
            {
                var filterList = constraint.ToString().ToUpper();
                JavaList<string> newList = new JavaList<string>();
        
                for (int i = 0; i < currentList.Size(); ++i)
                {
                    string contest = currentList[i];    

                    if (contest.ToUpper().Contains(filterList.ToString()))
                    {
                        newList.Add(contest);
                    }
                }

                oReturn.Count = newList.Size();
                oReturn.Values = newList;
            }
            else
            {
                oReturn.Count = currentList.Size();
                oReturn.Values = currentList;
            }

            return oReturn;
        }

        protected override void PublishResults(ICharSequence constraint, FilterResults results)
        {
            adapter.SetProjections((JavaList<string>)results.Values);
            adapter.NotifyDataSetChanged();
        }
    }
}
