/*
 * Extension setters for selected, enabled and visibility state that do nothing on a null view, so
 * callers holding a view that may be missing need no null check.
 */
using Android.Views;

namespace JallaTra.Android
{
    public static class ViewExtensions
    {
        public static void SetSelected(this View view, bool selected)
        {
            if (view != null)
                view.Selected = selected;
        }

        public static void SetEnabled(this View view, bool enabled)
        {
            if (view != null)
                view.Enabled = enabled;
        }

        public static void SetVisibility(this View view, ViewStates viewState)
        {
            if (view != null)
                view.Visibility = viewState;
        }
    }
}
