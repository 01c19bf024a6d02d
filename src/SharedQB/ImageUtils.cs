/*
 * Builds headshot and team logo image URLs from an ID and a lowercased sport, and downloads a URL
 * into a decoded bitmap.
 */
using Android.Content.PM;
using Android.Widget;
using Android.Graphics;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using System;
using System.Net;

namespace SharedQB
{
    public class ImageUtils
    {
        private static string tag = "ImageUtils";

        public static string createHeadshotUrlString(String xmlID, String sport)
        {
            // Calling sport.ToLower() on a null sport throws; the ID is inserted unchanged.
            return "https://s3.amazonaws.com/example-players-" + sport.ToLower() + "/250x250/" + xmlID + ".jpg";
        }

        public static string createTeamLogoUrlString(String teamID, String sport)
        {
            return "https://s3.amazonaws.com/example-images/team_logos/" + sport.ToLower() + "/" + teamID + ".png";
        }

        /// <summary>
        /// Returns null when the download fails, when it yields no bytes, or when decoding fails.
        /// Any exception is logged under the class tag, and the method blocks until the download
        /// finishes.
        /// </summary>
        public static Bitmap GetImageBitmapFromUrl(string url)
        {
            Bitmap imageBitmap = null;
            try
            {
                using (WebClient c = new WebClient())
                {
                    byte[] bits = c.DownloadData(url);
                    if (bits != null && bits.Length > 0)
                    {
                        imageBitmap = BitmapFactory.DecodeByteArray(bits, 0, bits.Length);
                        // DecodeByteArray returns null for data it cannot decode, so this call
                        // then throws, and the catch below returns null.
                        imageBitmap.PrepareToDraw();
                    }

                }
            }
            catch (System.Exception ex)
            {
                Log.Error(tag, ex.Message);
            }

            return imageBitmap;
        }
    }
}
