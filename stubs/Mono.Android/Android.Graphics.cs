// Stand-in for the Android host: replaces Android.Graphics and Android.Graphics.Drawables of
// Mono.Android. It is not the real Android API: only the members the app calls, handing on to
// SkiaSharp.
using System;
using System.Globalization;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap
    {
        private readonly Config config;

        internal Bitmap(SKBitmap native, Config config)
        {
            Native = native;
            Width = native.Width;
            Height = native.Height;
            this.config = config;
        }

        /// <summary>The SkiaSharp bitmap; null once recycled.</summary>
        public SKBitmap Native { get; private set; }

        public int Width { get; }

        public int Height { get; }

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            if (x == 0 && y == 0 && width == source.Width && height == source.Height)
            {
                return source;
            }
            using var subset = new SKBitmap();
            source.Native.ExtractSubset(subset, new SKRectI(x, y, x + width, y + height));
            return new Bitmap(subset.Copy(), source.config);
        }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            var native = new SKBitmap(width, height);
            native.Erase(SKColors.Transparent);
            return new Bitmap(native, config);
        }

        public Config GetConfig() => config;

        public void Recycle()
        {
            Native?.Dispose();
            Native = null;
        }

        public void PrepareToDraw()
        {
        }

        public int GetPixel(int x, int y) => (int)(uint)Native.GetPixel(x, y);

        public sealed class Config
        {
            public static readonly Config ARGB_8888 = new Config();

            private Config()
            {
            }
        }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            using SKData bytes = SKData.CreateCopy(new ReadOnlySpan<byte>(data, offset, length));
            using SKCodec codec = SKCodec.Create(bytes);
            SKBitmap native = codec == null ? null : SKBitmap.Decode(codec);
            return native == null ? null : new Bitmap(native, Bitmap.Config.ARGB_8888);
        }
    }

    public class Canvas
    {
        private readonly SKCanvas native;

        /// <summary>
        /// No mutability check here, so a decoded bitmap can be drawn on, where Android's Canvas
        /// constructor throws for an immutable bitmap.
        /// </summary>
        public Canvas(Bitmap bitmap)
        {
            native = new SKCanvas(bitmap.Native);
        }

        public int Save() => native.Save();

        public void Restore() => native.Restore();

        public void Translate(float dx, float dy) => native.Translate(dx, dy);

        public void DrawCircle(float cx, float cy, float radius, Paint paint) => native.DrawCircle(cx, cy, radius, paint.Native);

        public void DrawRect(float left, float top, float right, float bottom, Paint paint) => native.DrawRect(new SKRect(left, top, right, bottom), paint.Native);
    }

    public class Paint
    {
        internal SKPaint Native { get; } = new SKPaint();

        public bool AntiAlias
        {
            get => Native.IsAntialias;
            set => Native.IsAntialias = value;
        }

        public Color Color
        {
            set => Native.Color = new SKColor((uint)value.ToArgb());
        }

        public Shader SetShader(Shader shader)
        {
            Native.Shader = shader?.Native;
            return shader;
        }
    }

    public class Shader
    {
        internal SKShader Native { get; set; }

        public enum TileMode
        {
            Clamp,
        }
    }

    public class BitmapShader : Shader
    {
        public BitmapShader(Bitmap bitmap, TileMode tileX, TileMode tileY)
        {
            // Clamp is the only mode here, and it has the same value in SkiaSharp.
            Native = bitmap.Native.ToShader((SKShaderTileMode)tileX, (SKShaderTileMode)tileY);
        }
    }

    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public int ToArgb() => argb;

        /// <summary>"#RRGGBB" (opaque) or "#AARRGGBB".</summary>
        public static Color ParseColor(string colorString)
        {
            // Only hex works here: a colour name such as "red", which Android accepts, fails in
            // uint.Parse; and with no length check "#FFF" gives 0x00000FFF, fully transparent,
            // where Android throws for an unknown colour.
            uint value = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            return new Color((int)(colorString.Length == 7 ? value | 0xFF000000 : value));
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A drawable resource as a plain object: the host makes one, naming it, when it reads the resource.</summary>
    public class Drawable
    {
        public Drawable(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
