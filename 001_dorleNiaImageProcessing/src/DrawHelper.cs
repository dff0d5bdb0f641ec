/*
 * Renders detection results onto 24-bit copies of an image: closed curves through each contour's
 * points, or numbered markers at centre points. Both methods dispose their source image and return
 * a new bitmap that the caller then owns.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

namespace dorleNia.ImageProcessing
{
    public class DrawHelper
    {
        private static DrawHelper _instance = null;

        private DrawHelper() { }

        public static DrawHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DrawHelper();
                }
                return _instance;
            }
        }

        //------------------------------------------------------------

        #region zeichnen

        public Bitmap DrawPollen(Bitmap image, List<HashSet<Point>> pollenPoints)
        {
            //Zielbitmap in das gezeichnet werden soll
            var tBitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);

            // The input is drawn first so the curves land on top of the photo; the result is 24
            // bpp whatever the input format.
            using (Graphics sGraphics = Graphics.FromImage(tBitmap))
            {
                //Ausgangsbilder in das Zielbild ohne komprimierung
                sGraphics.DrawImage(image, new Rectangle(0, 0, tBitmap.Width, tBitmap.Height));

                sGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                sGraphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                sGraphics.CompositingQuality = CompositingQuality.HighSpeed;

                //Stift mit dem gezeichnet werden soll
                Pen pen = new Pen(Color.FromArgb(0, 0xE, 255), 2);

                foreach (var pointList in pollenPoints)
                {
                    // Sets with 5 or fewer points are skipped. Each curve joins the points in the
                    // set's enumeration order and closes back to the first.
                    if (pointList.Count <= 5) { continue; }

                    Point[] contour = pointList.ToArray();

                    sGraphics.DrawClosedCurve(pen, contour);
                }

                pen.Dispose();

                sGraphics.Dispose();
            }

            // The caller's bitmap is disposed here and must not be used after the call.
            image.Dispose();

            return tBitmap;
        }

        public Bitmap DrawPollenMiddlePoint(string fileName, List<Point> middlePoints)
        {
            // The file is loaded, drawn into a fresh 24 bpp bitmap and disposed at the end, so it
            // is not kept open after the call.
            Bitmap image = (Bitmap)Image.FromFile(fileName);

            //Zielbitmap in das gezeichnet werden soll
            Bitmap tBitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);

            //Objekt auf dem gezeichnet werden kann (muss disposed werden)
            using (Graphics sGraphics = Graphics.FromImage(tBitmap))
            {
                //Ausgangsbilder in das Zielbild ohne komprimierung
                sGraphics.DrawImage(image, new Rectangle(0, 0, tBitmap.Width, tBitmap.Height));

                Font font = new Font("Arial", 10);
                SolidBrush brush = new SolidBrush(Color.FromArgb(0x4B, 0x0, 0xFF));
                Pen pen = new Pen(Color.Red, 3);

                int counter = 0;
                // Each point gets a 1x1 red ellipse with its top-left corner at the point, and its
                // zero-based index drawn beside it.
                foreach (var middlePoint in middlePoints)
                {
                    sGraphics.DrawEllipse(pen, middlePoint.X, middlePoint.Y, 1, 1);
                    sGraphics.DrawString(counter.ToString(), font, brush, middlePoint);
                    counter++;
                }

                pen.Dispose();
                brush.Dispose();
                font.Dispose();

                sGraphics.Dispose();
            }

            image.Dispose();

            return tBitmap;
        }
        #endregion
    }
}
