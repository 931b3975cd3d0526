/*
 * Saves an image read from a stream to a file in the given format. Images larger than the width or
 * height are scaled down with bicubic interpolation to fit inside both limits, keeping their
 * aspect ratio. Images already within both limits are saved unchanged and never enlarged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace ZenmeBex.Web.Helpers
{
   public class ImageHelper
   {
      internal static void Save(Stream inStream, string dst, ImageFormat format, int width, int height)
      {
         using (var image = Image.FromStream(inStream))
         {
            // Exceeding either limit is enough to trigger resizing.
            if (image.Width > width || image.Height > height)
            {
               using (var resized = Resize(image, width, height))
               {
                  resized.Save(dst, format);
               }
               return;
            }
            image.Save(dst, format);
         }
      }

      private static Bitmap Resize(Image bitmap, int width, int height)
      {
         var ratioX = width / (float)bitmap.Width;
         var ratioY = height / (float)bitmap.Height;
         // The smaller ratio makes both sides fit. For an 800x400 image in a 200x200 box, ratioX
         // is 0.25 and ratioY is 0.5, so the ratio is 0.25 and the result is 200x100.
         var ratio = Math.Min(ratioX, ratioY);

         // The cast truncates, so a side can come out one pixel below the exact scaled size.
         var newWidth = (int)(bitmap.Width * ratio);
         var newHeight = (int)(bitmap.Height * ratio);

         var newImage = new Bitmap(newWidth, newHeight);

         using (var graphics = Graphics.FromImage(newImage))
         {
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(bitmap, 0, 0, newWidth, newHeight);
         }

         return newImage;
      }
   }
}
