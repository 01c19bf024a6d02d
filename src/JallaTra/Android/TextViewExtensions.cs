/*
 * Text setter that does nothing when the TextView is null.
 */
using Android.Widget;

namespace JallaTra.Android
{
    public static class TextViewExtensions
    {
        public static void SetText(this TextView textView, string text)
        {
            if (textView != null)
                textView.Text = text;
        }
    }
}
