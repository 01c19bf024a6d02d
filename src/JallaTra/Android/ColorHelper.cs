/*
 * Turns a color resource id into a Color by resolving it through ContextCompat against the given
 * context.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;

namespace JallaTra.Android
{
    public static class ColorHelper
    {
        public static Color GetColor(Context context, int id)
        {
            return new Color(ContextCompat.GetColor(context, id));
        }
    }
}
