/*
 * Crops a bitmap to its centered square and paints that square into a new bitmap as a circle, for
 * use as an image-loading transformation. Transform takes ownership of the source: it recycles
 * both the source and the intermediate square and returns only the circular result. Key folds both
 * border settings into the cache identity.
 */
using System;
using Android.Graphics;

using Object = Java.Lang.Object;

using Square.Picasso;

namespace IxroRia.Transformations
{
    public class CircleTransformation : Object, ITransformation
    {

        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }

        public string Key
        {
            get { return string.Format("CircleTransformation,borderSize={0},borderHexColor={1}", BorderSize, BorderHexColor); }
        }

        public Bitmap Transform(Bitmap source)
        {
            // For a 300x200 source, size is 200, x is 50 and y is 0, so the middle 200x200 block
            // is kept.
            int size = Math.Min(source.Width, source.Height);
            int x = (source.Width - size) / 2;
            int y = (source.Height - size) / 2;

            Bitmap squaredBitmap = Bitmap.CreateBitmap(source, x, y, size, size);
            // CreateBitmap can return the source itself when the crop covers all of it, so the
            // source is recycled only when a separate copy was made.
            if (squaredBitmap != source)
            {
                source.Recycle();
            }

            Bitmap bitmap = Bitmap.CreateBitmap(size, size, squaredBitmap.GetConfig());

            Canvas canvas = new Canvas(bitmap);
            Paint paint = new Paint();
            BitmapShader shader = new BitmapShader(squaredBitmap, Shader.TileMode.Clamp, Shader.TileMode.Clamp);
            paint.SetShader(shader);
            paint.AntiAlias = true;

            // The circle is centered at (r, r) with radius r, so it touches all four edges of the
            // square and the corners stay unpainted.
            float r = size / 2f;
            canvas.DrawCircle(r, r, r, paint);

            squaredBitmap.Recycle();
            return bitmap;
        }

    }
}
