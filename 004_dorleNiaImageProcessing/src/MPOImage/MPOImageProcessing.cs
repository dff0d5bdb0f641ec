using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace dorleNia.ImageProcessing.MPOImage
{
    /// <summary>
    /// Edits of one half of a stereo pair. Every method returns a new image, which the caller
    /// puts in place of the old one.
    /// </summary>
    public static class MPOImageProcessing
    {
        /// <summary>
        /// value is a percentage: 50 stretches the channels around mid-grey by 1.5, -50 flattens
        /// them to half.
        /// </summary>
        public static Bitmap AdjustContrast(Bitmap image, double value)
        {
            double factor = Math.Max(0, 1 + value / 100);
            return mapChannels(image, new double[] { factor, factor, factor }, 128 * (1 - factor));
        }

        /// <summary>
        /// value is a percentage of full white added to each channel, e.g. 20 adds 51.
        /// </summary>
        public static Bitmap AdjustBrightness(Bitmap image, double value)
        {
            return mapChannels(image, new double[] { 1, 1, 1 }, 255 * value / 100);
        }

        /// <summary>
        /// Scales each channel so that the average colour of whiteBase, a patch that should be
        /// white, comes out as white.
        /// </summary>
        public static Bitmap ColorBalance(Bitmap image, Bitmap whiteBase)
        {
            double sumR = 0, sumG = 0, sumB = 0;
            for (int x = 0; x < whiteBase.Width; x++)
            {
                for (int y = 0; y < whiteBase.Height; y++)
                {
                    Color c = whiteBase.GetPixel(x, y);
                    sumR += c.R;
                    sumG += c.G;
                    sumB += c.B;
                }
            }
            double n = 255.0 * whiteBase.Width * whiteBase.Height;
            return mapChannels(image, new double[] { n / Math.Max(1, sumB), n / Math.Max(1, sumG), n / Math.Max(1, sumR) }, 0);
        }

        /// <summary>
        /// Turns the image about its centre; the result keeps the size and what leaves the frame
        /// is cut.
        /// </summary>
        public static Bitmap RotateImage(Bitmap image, float angle)
        {
            return (Bitmap)RotateImage(image, angle, false, false, Color.Transparent);
        }

        /// <summary>
        /// Turns the image about its centre by angle degrees. growCanvas makes the result as large
        /// as the turned picture; otherwise it keeps the size, and shrinkToFit scales the picture
        /// down so that none of it is cut. The area the picture does not cover gets
        /// backgroundColor.
        /// </summary>
        public static Image RotateImage(Image image, float angle, bool growCanvas, bool shrinkToFit, Color backgroundColor)
        {
            double radians = angle * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(radians)), sin = Math.Abs(Math.Sin(radians));
            double turnedWidth = image.Width * cos + image.Height * sin;
            double turnedHeight = image.Width * sin + image.Height * cos;

            int width = growCanvas ? (int)Math.Ceiling(turnedWidth) : image.Width;
            int height = growCanvas ? (int)Math.Ceiling(turnedHeight) : image.Height;
            float scale = (!growCanvas && shrinkToFit) ? (float)Math.Min(1, Math.Min(width / turnedWidth, height / turnedHeight)) : 1;

            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(backgroundColor);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.TranslateTransform(width / 2f, height / 2f);
                g.RotateTransform(angle);
                g.ScaleTransform(scale, scale);
                g.DrawImage(image, -image.Width / 2f, -image.Height / 2f, image.Width, image.Height);
            }
            return result;
        }

        /// <summary>
        /// Draws the text into area of the left image, shifted right by half of distance.
        /// </summary>
        public static Bitmap addTextLeft(Bitmap image, Rectangle area, string text, Color color, int distance)
        {
            area.Offset(distance / 2, 0);
            return drawText(image, area, text, color);
        }

        /// <summary>
        /// Draws the text into area of the right image, shifted left by the rest of distance, so
        /// the two copies stand distance pixels apart and the text appears at a depth.
        /// </summary>
        public static Bitmap addTextRight(Bitmap image, Rectangle area, string text, Color color, int distance)
        {
            area.Offset(distance / 2 - distance, 0);
            return drawText(image, area, text, color);
        }

        private static Bitmap drawText(Bitmap image, Rectangle area, string text, Color color)
        {
            Bitmap result = new Bitmap(image);
            using (Graphics g = Graphics.FromImage(result))
            using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(1, area.Height * 0.6f), GraphicsUnit.Pixel))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawString(text, font, brush, area);
            }
            return result;
        }

        /// <summary>
        /// Returns a 32 bpp copy with each channel set to value * scale + offset, kept within
        /// 0..255; scale is given in the memory order blue, green, red.
        /// </summary>
        private static Bitmap mapChannels(Bitmap image, double[] scale, double offset)
        {
            Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            BitmapData data = result.LockBits(new Rectangle(0, 0, result.Width, result.Height), ImageLockMode.ReadWrite, result.PixelFormat);
            byte[] pixels = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            for (int i = 0; i < pixels.Length; i++)
            {
                if (i % 4 == 3) continue;
                pixels[i] = (byte)Math.Max(0, Math.Min(255, Math.Round(pixels[i] * scale[i % 4] + offset)));
            }
            Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            result.UnlockBits(data);
            return result;
        }
    }
}
