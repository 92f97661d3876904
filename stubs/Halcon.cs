// Stand-in for HALCON's HalconDotNet (not served by NuGet): the operators the step calls, on System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace HalconDotNet
{
    /// <summary>
    /// An iconic object; here one image held as a Bitmap.
    /// </summary>
    [Serializable]
    public class HObject
    {
        internal Bitmap bitmap;

        public bool IsInitialized()
        {
            return bitmap != null;
        }

        /// <summary>
        /// Frees the image; the object is no longer initialized.
        /// </summary>
        public void Dispose()
        {
            bitmap?.Dispose();
            bitmap = null;
        }
    }

    public static class HOperatorSet
    {
        public static void ReadImage(out HObject image, string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (Image read = Image.FromStream(stream))
            {
                image = new HObject { bitmap = new Bitmap(read) };
            }
        }

        /// <summary>
        /// Encodes by the format's name and writes to exactly fileName; an unknown format throws.
        /// </summary>
        public static void WriteImage(HObject image, string format, int fillColor, string fileName)
        {
            ImageFormat encoder;
            switch (format)
            {
                case "tiff": encoder = ImageFormat.Tiff; break;
                case "bmp": encoder = ImageFormat.Bmp; break;
                case "png": encoder = ImageFormat.Png; break;
                case "jpeg": encoder = ImageFormat.Jpeg; break;
                default: throw new ArgumentException("Wrong value of control parameter 2: " + format);
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                image.bitmap.Save(stream, encoder);
            }
        }

        /// <summary>
        /// Draws the window's control, overlays included, into a new image.
        /// </summary>
        public static void DumpWindowImage(out HObject image, IntPtr windowHandle)
        {
            Control window = Control.FromHandle(windowHandle);
            Bitmap bitmap = new Bitmap(window.Width, window.Height);
            window.DrawToBitmap(bitmap, new Rectangle(Point.Empty, window.Size));
            image = new HObject { bitmap = bitmap };
        }
    }
}
