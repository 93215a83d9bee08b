/*
 * Resizes images for shared code through the dependency service, taking either raw bytes or a file
 * path. Both entry points decode to a bitmap and hand it to CreateImage. CreateImage fits the
 * longer side to its requested bound, keeps the aspect ratio and returns PNG bytes. On any
 * exception the byte overload returns its input unchanged and the path overload returns an empty
 * array.
 */
using Android.Graphics;
using RALLAVIO.DevicesManager.Interface;
using System;
using Java.IO;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(BaroApp.Droid.DevicesManager.MediaService))]

namespace BaroApp.Droid.DevicesManager
{
    public class MediaService : IMediaService
    {
        public byte[] ResizeImage(byte[] imageData, float width, float height)
        {
            try
            {
                var option = new BitmapFactory.Options { InPurgeable = true };
                var originalImage = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length, option);

                return CreateImage(originalImage, width, height);
            }
            catch (System.Exception ex)
            {
                // Any decode or scale failure hands back the caller's original bytes, so the
                // caller receives the image unresized.
                return imageData;
            }
        }

        public byte[] ResizeImage(string imagePath, float width, float height)
        {
            try
            {
                var option = new BitmapFactory.Options { InPurgeable = true };
                var originalImage = BitmapFactory.DecodeFile(imagePath, option);

                return CreateImage(originalImage, width, height);
            }
            catch (System.Exception ex)
            {
                // A failed file load yields an empty array rather than null.
                return new byte[0];
            }
        }

        private byte[] CreateImage(Bitmap bitmap, float width, float height)
        {
            var actualHeight = 0f;
            var actualWidth = 0f;

            var heigt = bitmap.Height;
            var widt = bitmap.Width;

            // The longer side is pinned to its bound and the other side scales by the same ratio.
            // For example, a 2000x1000 image with width 500 gives ratio 4 and height 250. A square
            // image takes the width branch.
            if (heigt > widt)
            {
                actualHeight = height;
                float imgRatio = heigt / height;
                actualWidth = widt / imgRatio;

            }
            else
            {
                actualWidth = width;
                float imgRatio = widt / width;
                actualHeight = heigt / imgRatio;

            }

            var nBitmap = Bitmap.CreateScaledBitmap(bitmap, (int)actualWidth, (int)actualHeight, true);
            // The source bitmap is recycled here and must not be used afterwards, unless scaling
            // to its own size handed back the same bitmap.
            if (nBitmap != bitmap)
                bitmap.Recycle();

            using (var memstream = new MemoryStream())
            {
                nBitmap.Compress(Bitmap.CompressFormat.Png, 100, memstream);
                nBitmap.Recycle();
                return memstream.ToArray();
            }
        }
    }
}
