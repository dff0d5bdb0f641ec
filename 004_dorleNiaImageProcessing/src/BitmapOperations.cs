/*
 * Static bitmap helpers built on System.Drawing and AForge.NET: circular cropping with an average
 * color, histogram-based binarization by fitting two Gaussians, tiling of up to four image files
 * into a 2x2 grid, proportional resizing, masks that keep reddish or bluish pixels, gradient sums
 * used as contrast scores, per-pixel stacking of several exposures, and largest-blob extraction.
 * The binarization path runs Grayscale, then HistogramCalculator, then GaussMixture, stores the
 * result in the static GMMThreshold, and only then calls GMMApplyInPlace(Bitmap, Rectangle), whose
 * pointer loop reads that field. Concurrent callers therefore share one threshold. The contrast
 * entry points mask a color with RED, REDNeigh, BLUE or BLUENeigh, convert the mask to grayscale
 * and score it through Contrast, which picks ContrastFast or ContrastMarked. Each bitmap returned
 * is newly created and is the caller's to dispose.
 */
namespace dorleNia.ImageProcessing
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using AForge;
    using AForge.Imaging;
    using AForge.Imaging.Filters;

    /// <summary>
    /// Holds no state apart from GMMThreshold; every other method works only on its arguments and
    /// the bitmaps it creates.
    /// </summary>
    public static class BitmapOperations
    {
        /// <summary>
        /// Set by GMMApplyInPlace(Bitmap) to GaussMixture's split plus one and read by
        /// GMMProcessFilter, where bytes at or above it become 255. Callers of the Rectangle
        /// overload must set it themselves, because that overload uses whatever value it currently
        /// holds.
        /// </summary>
        public static int GMMThreshold;

        /// <summary>
        /// Copies the largest circle that fits, centered on the image and no wider than radius,
        /// into a new square bitmap 2r pixels on a side; pixels outside the circle keep the new
        /// bitmap's initial value. averageColor is the integer mean of the pixels in the result
        /// whose three channels are all non-zero, or White when there are none.
        /// </summary>
        public static System.Drawing.Image CropImage(System.Drawing.Image img, int radius, out System.Drawing.Color averageColor)
        {
            int cx = img.Width / 2;
            int cy = img.Height / 2;
            // r is limited by both half-dimensions so the source square stays inside the image;
            // e.g. a 640x480 image with radius 300 gives r = min(320, 240, 300) = 240 and a
            // 480x480 result.
            int r = Math.Min(cx, Math.Min(cy, radius));

            Bitmap bmp = new Bitmap(2 * r, 2 * r);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;


                // Moving the origin to the bitmap's center lets the ellipse and the destination
                // rectangle both be written as -r..r around (0,0).
                gr.TranslateTransform(bmp.Width / 2, bmp.Height / 2);


                System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                // The bounding box (-r,-r,2r,2r) places the circle exactly over the whole 2r
                // square under the translated origin.
                gp.AddEllipse(0 - r, 0 - r, 2 * r, 2 * r);

                System.Drawing.Region rg = new System.Drawing.Region(gp);
                // The region is already built from the path, so the path is released before the
                // clip is set.
                gp.Dispose();

                // Replace discards any earlier clip, so only the circle is drawable for the
                // DrawImage call below.
                gr.SetClip(rg, System.Drawing.Drawing2D.CombineMode.Replace);
                rg.Dispose();

                // A Bitmap copy of the input is drawn so the source rectangle can be given in
                // pixel units whatever the concrete Image type is.
                System.Drawing.Bitmap bmoriginal = new Bitmap(img);
                // The source square centered on (cx,cy) maps one-to-one onto the destination
                // square centered on the origin; because r is clamped, cx - r and cy - r are never
                // negative.
                gr.DrawImage(bmoriginal, new Rectangle(-r, -r, 2 * r, 2 * r), new Rectangle(cx - r, cy - r, 2 * r, 2 * r), GraphicsUnit.Pixel);
                bmoriginal.Dispose();

                int actualPixels = 0;
                int sumR = 0;
                int sumG = 0;
                int sumB = 0;

                // The scan covers columns 0..Width-2 and rows 0..Height-2 of the cropped bitmap.
                for (int x = 0; x < bmp.Width - 1; x++)
                {
                    for (int y = 0; y < bmp.Height - 1; y++)
                    {
                        Color pix = bmp.GetPixel(x, y);
                        // Skipping pixels with any zero channel excludes the unpainted area
                        // outside the circle, which reads as 0,0,0, but it also excludes real
                        // pixels that have one channel at 0.
                        if ((pix.R != 0) && (pix.G != 0) && (pix.B != 0))
                        {
                            sumR = sumR + pix.R;
                            sumG = sumG + pix.G;
                            sumB = sumB + pix.B;
                            actualPixels++;
                        }
                    }
                }

                // Integer division truncates each mean, e.g. sumR 301 over 2 pixels gives 150; the
                // White fallback avoids dividing by zero when nothing was counted.
                if (actualPixels != 0)
                    averageColor = System.Drawing.Color.FromArgb(sumR / actualPixels, sumG / actualPixels, sumB / actualPixels);
                else
                    averageColor = System.Drawing.Color.White;
            }

            return bmp;
        }

        /// <summary>
        /// Converts a copy of the input to 8-bit grayscale with BT709 weights, builds its
        /// histogram, picks a split with GaussMixture and binarizes that grayscale copy in place;
        /// the input bitmap itself is not modified, and the returned bitmap is the binarized copy.
        /// </summary>
        public static Bitmap GMMApplyInPlace(Bitmap image)
        {
            Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
            // apply the filter
            image = filter.Apply(image);

            // The pointer loop and the histogram both assume one byte per pixel, so anything other
            // than 8bpp indexed is rejected before any pixel is touched.
            if (image.PixelFormat != PixelFormat.Format8bppIndexed)
                throw new System.FormatException("Source pixel format is not supported by this filter.");

            int[] arr = HistogramCalculator(image);
            // GaussMixture puts bins 0 to its split into the dark half, so pixels above the split
            // become white.
            GMMThreshold = GaussMixture(arr) + 1;

            // The full-image rectangle makes every pixel go through the threshold stored just
            // above.
            GMMApplyInPlace(image, new Rectangle(0, 0, image.Width, image.Height));
            return image;
        }

        /// <summary>
        /// Locks the whole bitmap for reading and writing but thresholds only the pixels inside
        /// rect; rect must lie inside the bitmap, and the format must hold one byte per pixel. The
        /// finally block unlocks the bits even when the filter throws.
        /// </summary>
        public static void GMMApplyInPlace(Bitmap image, Rectangle rect)
        {
            // lock source bitmap data
            BitmapData imageData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, image.PixelFormat);

            try
            {
                // process the filter
                GMMProcessFilter(imageData, rect);
            }
            finally
            {
                image.UnlockBits(imageData);
            }
        }

        /// <summary>
        /// Walks rect row by row with a raw byte pointer and rewrites each byte as 255 or 0 by
        /// comparing it with GMMThreshold.
        /// </summary>
        private static unsafe void GMMProcessFilter(BitmapData image, Rectangle rect)
        {
            // processing start and stop X,Y positions
            int startX = rect.Left;
            int startY = rect.Top;
            int stopX = startX + rect.Width;
            int stopY = startY + rect.Height;

            // offset is the number of bytes from the end of one rect row to the start of the next;
            // for a full-width rect on a 640-pixel image with stride 644 it is 4.
            int offset = image.Stride - rect.Width;
            // The start address is Scan0 plus startY whole rows plus startX bytes, which is the
            // first pixel of the rectangle.
            byte* output = (byte*)((IntPtr)image.Scan0.ToPointer() + (startY * image.Stride + startX));
            for (int y = startY; y < stopY; y++)
            {
                // A byte at or above GMMThreshold becomes 255 and anything below becomes 0; with a
                // threshold of 101, a value of 100 maps to 0 and 101 maps to 255.
                for (int x = startX; x < stopX; x++)
                {
                    *output = (*output >= GMMThreshold) ? (byte)255 : (byte)0;
                    output++;
                }
                // After a row the pointer has advanced rect.Width bytes, so adding offset lands on
                // the next row's first rectangle pixel.
                output += offset;
            }
        }

        /// <summary>
        /// Tries every split i from 1 to Length-2. For each split it treats bins 0..i and i+1..end
        /// as two normal distributions, each with its own pixel count, mean bin and standard
        /// deviation, and sums the squared difference between the histogram and the two
        /// count-scaled densities. It returns the split with the smallest sum.
        /// </summary>
        public static int GaussMixture(int[] array)
        {
            // Stays 0 only if no split produces an error below Double.MaxValue.
            int threshold = 0;

            // prüfe ob die array Groesse noch Platz hat
            if (array.Length <= 3)
            {
                // Arrays of length 3 or less are rejected; a length of 4 gives the two candidate
                // splits i = 1 and i = 2.
                throw new System.ArgumentException("Arrays Länge ist nicht erlaubt");
            }

            // Variablendeklaration
            int n1;     // n1 = Anzahl der Pixel, die höchstwahrscheinlich zum dunklen Bereich gehören
            int n2;     // n2 = Anzahl der Pixel, die den hellen Bereich des Bildes bilden
            double mu1 = 0; // mu1 = Mittelwert der Pixel im dunklen Bereich
            double mu2 = 0; // mu2 = Mittelwert der Pixel im hellen Bereich
            double sigma1 = 0;  // sigma1 = Standardabweichung im dunklen Bereich
            double sigma2 = 0;  // sigma2 = Standardabweichung im hellen Bereich
            // Constant of the normal density 1/(sigma*sqrt(2*pi)), computed once outside the
            // loops.
            double sqrt2PI = System.Math.Sqrt(2 * System.Math.PI);
            double f1;  // Berechnung der p(z)
            double f2;  // Berechnung der p(z)
            double MSE = 0; // Berechung des mittleren quadratischen Fehler (Mean Square Error)
            double MSEmin = Double.MaxValue;    // MSE = Minimum

            // Gauß Annahme:
            // 
            // (Vorraussetzung: Mittelwert mu1 im dunklen Bereich soll kleiner sein als mu2 im hellen Bereich)
            //
            // Array[0..n1] gehört mit hoher Wahrscheinlichkeit zum dunklen Bereich
            // Array[n1+1..(array.Lenth-1)] gehört mit hoher Wahrscheinlichkeit zum hellen Bereich


            // 1. Schritt Variablen initialisieren
            // Normalverteilung mit aktuellen Annahmewerten erstellen
            // Mittleren quadratischen Fehler berechnen

            // Für alle Kombinationen der Normalverteilung wird guckt geprüft, wann der MSE
            // den kleinsten Wert ist

            for (int i = 1; i <= array.Length - 2; i++)
            {
                // All statistics are reset for each split so that no sums carry over from the
                // previous candidate.
                n1 = 0;
                n2 = 0;
                mu1 = 0;
                mu2 = 0;
                sigma1 = 0;
                sigma2 = 0;

                // 2. Schritt Annahme überprüfen und Makros der Normalverteiilung
                // berechnen
                // dunkler Bereich: Makros = Intensität, zählen der Anzahl n1...

                for (int j = 0; j <= i; j++)
                {
                    // n1 counts the pixels in the dark half and mu1 sums bin index times count;
                    // for bins 0 and 1 holding 2 and 3 pixels, n1 = 5 and the sum is 3, so the
                    // mean becomes 0.6.
                    n1 = n1 + array[j];
                    mu1 = mu1 + (array[j] * j);
                }

                // An empty dark half gets mean 0 rather than dividing by zero.
                if (n1 == 0)
                {
                    mu1 = 0;
                    sigma1 = 0;
                }
                else
                {
                    mu1 = mu1 / n1;
                }

                // When the mean is exactly 0, which happens for an empty half or when all its
                // pixels are in bin 0, sigma1 stays 0 and the dark curve is left out of the error.
                if (mu1 != 0)
                {
                    // dunkler Bereich: Berechne Varianz und Standardabweichung
                    double sumAll = 0;
                    for (int k = 0; k <= i; k++)
                    {
                        // Count-weighted squared distance from the mean; continuing the example,
                        // 2*(0-0.6)^2 + 3*(1-0.6)^2 = 1.2, divided by 5 gives 0.24, so sigma1 is
                        // about 0.49.
                        sumAll = sumAll + (array[k] * System.Math.Pow((k - mu1), 2));
                    }
                    sumAll = sumAll / n1;
                    sigma1 = System.Math.Sqrt(sumAll);
                }

                // The bright half runs from bin i+1 to the last bin, so every bin belongs to
                // exactly one half.
                for (int j = i + 1; j <= array.Length - 1; j++)
                {
                    n2 = n2 + array[j];
                    mu2 = mu2 + (array[j] * j);
                }

                // An empty bright half gets mean 0 and no variance, mirroring the dark half.
                if (n2 == 0)
                {
                    mu2 = 0;
                    sigma2 = 0;
                }
                else
                {
                    mu2 = mu2 / n2;
                }

                // The bright half's mean is at least i+1 whenever it has pixels, so it reaches the
                // variance step unless the half is empty.
                if (mu2 != 0)
                {
                    // heller Bereich: Berechne Varianz und Standardabweichung
                    double sumAll = 0;
                    for (int k = i + 1; k <= array.Length - 1; k++)
                    {
                        sumAll = sumAll + (array[k] * System.Math.Pow((k - mu2), 2));
                    }
                    sumAll = sumAll / n2;
                    sigma2 = System.Math.Sqrt(sumAll);
                }

                MSE = 0;

                // 3. Schritt: Berechne den MSE von z = 0 bis z = array.Length - 1
                for (int z = 0; z <= array.Length - 1; z++)
                {
                    f1 = 0;
                    f2 = 0;

                    // überprüfe, ob die Berechnung der Normalvert. wohl definiert ist
                    if (sigma1 != 0)
                    {
                        // Multiplying the density by n1 turns it into an expected pixel count per
                        // bin, comparable with array[z]; a zero sigma leaves f1 at 0 and avoids
                        // dividing by zero.
                        f1 = n1 / (sqrt2PI * sigma1) * System.Math.Exp(-0.5 * (System.Math.Pow(((z - mu1) / sigma1), 2)));
                    }

                    if (sigma2 != 0)
                    {
                        // Same scaling for the bright half, with n2 pixels around mu2.
                        f2 = n2 / (sqrt2PI * sigma2) * System.Math.Exp(-0.5 * (System.Math.Pow(((z - mu2) / sigma2), 2)));
                    }

                    // The error covers every bin, including bins where one curve is zero, so a
                    // split that models one half poorly still pays for it.
                    MSE = MSE + System.Math.Pow((array[z] - (f1 + f2)), 2);
                }

                // 4. Schritt Finde shlacke in der MSE-Kurve
                // wenn MSE ein neues Minimum hat, setze threshold an diese Stelle
                if (MSE < MSEmin)
                {
                    // The strict comparison keeps the earliest split when several splits have the
                    // same error.
                    MSEmin = MSE;
                    threshold = i;
                }
            } // Schlife Ende des Schritt 1

            return threshold;
        }

        /// <summary>
        /// Counts how many pixels hold each of the 256 byte values. The bitmap is locked as 8bpp
        /// indexed, so each pixel is one byte; for the grayscale bitmap produced in GMMApplyInPlace
        /// that byte is the gray level.
        /// </summary>
        public static int[] HistogramCalculator(Bitmap image)
        {
            // Create als Array
            // Lockbits erzeugt elegant den bytepointer auf die erste Pixelzeile
            // stride gibt Zahl an Bytes einer Pixelzeile an.
            int[] histogram = new int[256];
            // Starting at null lets the finally block tell whether LockBits succeeded before it
            // tries to unlock.
            BitmapData istData = null;
            try
            {
                istData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);

                unsafe
                {
                    // Scan0 is the first byte of the top row; rows can be padded, so addressing
                    // has to go through Stride rather than Width.
                    byte* IstPointer = (byte*)istData.Scan0.ToPointer();
                    byte* tempP = null;
                    for (int a = 0; a < image.Width; a++)
                    {
                        for (int b = 0; b < image.Height; b++)
                        {
                            //... und inkrementieren...
                            tempP = IstPointer + (b * istData.Stride + a);
                            // The address b*Stride + a is column a of row b; e.g. with stride 644,
                            // pixel (3,2) is byte 1291.
                            histogram[*tempP]++;

                        }
                    }
                }
            }
            finally
            {

                // UnlockBits runs only when the lock was taken, including when the counting loop
                // throws.
                if (istData != null)
                {
                    image.UnlockBits(istData);//Bitmap update
                }
            }
            return histogram;
        }

        /// <summary>
        /// Loads a file and returns an independent copy, then disposes the bitmap that was read
        /// from the file; a Bitmap built straight from a file keeps that file locked while it
        /// lives, and the copy does not.
        /// </summary>
        private static Bitmap LoadBitmapUnlocked(string file_name)
        {
            using (var temp = new Bitmap(file_name))
            {
                return new Bitmap(temp);
            }
        }

        /// <summary>
        /// Same 2x2 layout and sizes as CreateImagesFrom4Images, but the four source bitmaps are
        /// released by explicit Dispose calls after drawing rather than by using blocks, so they
        /// are disposed only when drawing completes.
        /// </summary>
        public static Image CreateImagesFrom4Images_(string image1, string image2, string image3, string image4)
        {
            Bitmap bitmap = null;            

            Bitmap bitmap1 = LoadBitmapUnlocked(image1);
            Bitmap bitmap2 = LoadBitmapUnlocked(image2);
            Bitmap bitmap3 = LoadBitmapUnlocked(image3);
            Bitmap bitmap4 = LoadBitmapUnlocked(image4);

            // Canvas size is image1's width plus image3's width plus a one-pixel gap, and image1's
            // height plus image2's height plus a gap; four 100x80 images give 201x161.
            int width = bitmap1.Width + bitmap3.Width + 1;
            int height = bitmap1.Height + bitmap2.Height + 1;

            bitmap = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(bitmap))
            {

                // Clearing to black fills the gaps and any cell area that no image covers.
                g.Clear(Color.Black);
                
                // image2 fills the top-left cell at its own size.
                g.DrawImage(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));
                // image1 goes to the bottom-left cell, starting one pixel below image2, and is
                // drawn at image2's width and height, so it is scaled when the two sizes differ.
                g.DrawImage(bitmap1, new Rectangle(0, 1 + bitmap2.Height, bitmap2.Width, bitmap2.Height));

                // Right-column images start one pixel right of image1's width; image4 sits at the
                // top and image3 at the bottom, starting one pixel below image1's height.
                g.DrawImage(bitmap4, new Rectangle(1 + bitmap1.Width, 0, bitmap4.Width, bitmap4.Height));                
                g.DrawImage(bitmap3, new Rectangle(1 + bitmap1.Width, 1 + bitmap1.Height, bitmap3.Width, bitmap3.Height));              

                // The separators are drawn at x = image1 width and y = image1 height, which fall
                // in the one-pixel gaps when all images share one size.
                g.DrawLine(Pens.Black, bitmap1.Width, 0, bitmap1.Width, height);
                g.DrawLine(Pens.Black, 0, bitmap1.Height, width, bitmap1.Height);
            }
          
            bitmap1.Dispose();            
            bitmap2.Dispose();
            bitmap3.Dispose();
            bitmap4.Dispose();

            return bitmap;
        }

        /// <summary>
        /// Tiles four image files into a 2x2 grid with one-pixel black gaps: image2 top-left,
        /// image1 bottom-left, image4 top-right, image3 bottom-right. The using blocks release all
        /// four source bitmaps even if drawing throws.
        /// </summary>
        public static Image CreateImagesFrom4Images(string image1, string image2, string image3, string image4)
        {
            Bitmap bitmap = null;

            // Each file is loaded through LoadBitmapUnlocked, so none of the files stays locked
            // after this method returns.
            using (Bitmap bitmap1 = LoadBitmapUnlocked(image1))
            using (Bitmap bitmap2 = LoadBitmapUnlocked(image2))
            using (Bitmap bitmap3 = LoadBitmapUnlocked(image3))
            using (Bitmap bitmap4 = LoadBitmapUnlocked(image4))
            {
                int width = bitmap1.Width + bitmap3.Width + 1;
                int height = bitmap1.Height + bitmap2.Height + 1;

                // The canvas is created inside the using blocks, but it is not disposed there
                // because it is the return value.
                bitmap = new Bitmap(width, height);

                using (Graphics g = Graphics.FromImage(bitmap))
                {

                    g.Clear(Color.Black);

                    g.DrawImage(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));
                    g.DrawImage(bitmap1, new Rectangle(0, 1 + bitmap2.Height, bitmap2.Width, bitmap2.Height));

                    g.DrawImage(bitmap4, new Rectangle(1 + bitmap1.Width, 0, bitmap4.Width, bitmap4.Height));
                    g.DrawImage(bitmap3, new Rectangle(1 + bitmap1.Width, 1 + bitmap1.Height, bitmap3.Width, bitmap3.Height));

                    g.DrawLine(Pens.Black, bitmap1.Width, 0, bitmap1.Width, height);
                    g.DrawLine(Pens.Black, 0, bitmap1.Height, width, bitmap1.Height);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// Uses the four-image layout with the top-right cell left black; the canvas size still
        /// counts image3's width for the right column.
        /// </summary>
        public static Image CreateImagesFrom3Images(string image1, string image2, string image3)
        {
            Bitmap bitmap = null;

            Bitmap bitmap1 = LoadBitmapUnlocked(image1);
            Bitmap bitmap2 = LoadBitmapUnlocked(image2);
            Bitmap bitmap3 = LoadBitmapUnlocked(image3);
                        

            int width = bitmap1.Width + bitmap3.Width + 1;
            int height = bitmap1.Height + bitmap2.Height + 1;

            bitmap = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(bitmap))
            {

                g.Clear(Color.Black);

                g.DrawImage(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));
                g.DrawImage(bitmap1, new Rectangle(0, 1 + bitmap2.Height, bitmap2.Width, bitmap2.Height));
                // image3 takes the bottom-right cell at its own size, offset by image1's width and
                // height plus the gaps.
                g.DrawImage(bitmap3, new Rectangle(1 + bitmap1.Width, 1 + bitmap1.Height, bitmap3.Width, bitmap3.Height));
       
                g.DrawLine(Pens.Black, bitmap1.Width, 0, bitmap1.Width, height);
                g.DrawLine(Pens.Black, 0, bitmap1.Height, width, bitmap1.Height);
            }

            bitmap1.Dispose();
            // The locals are cleared after disposal, which leaves only the returned canvas
            // referenced.
            bitmap1 = null;
            bitmap2.Dispose();
            bitmap2 = null;
            bitmap3.Dispose();
            bitmap3 = null;
            
            return bitmap;
        }

        /// <summary>
        /// Builds the grid canvas from image1's size alone, twice its width plus one, and fills
        /// only the left column: image2 on top and image1 below it, drawn at image2's size; the
        /// right column stays black.
        /// </summary>
        public static Image CreateImagesFrom2Images(string image1, string image2)
        {
            Bitmap bitmap = null;

            Bitmap bitmap1 = LoadBitmapUnlocked(image1);
            Bitmap bitmap2 = LoadBitmapUnlocked(image2);
            
            // For a 100x80 image1 and an 80-pixel-high image2 the canvas is 201x161.
            int width = bitmap1.Width + bitmap1.Width + 1;
            int height = bitmap1.Height + bitmap2.Height + 1;

            bitmap = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(bitmap))
            {

                g.Clear(Color.Black);

                g.DrawImage(bitmap2, new Rectangle(0, 0, bitmap2.Width, bitmap2.Height));
                g.DrawImage(bitmap1, new Rectangle(0, 1 + bitmap2.Height, bitmap2.Width, bitmap2.Height));

                g.DrawLine(Pens.Black, bitmap1.Width, 0, bitmap1.Width, height);
                g.DrawLine(Pens.Black, 0, bitmap1.Height, width, bitmap1.Height);
            }

            bitmap1.Dispose();
            bitmap1 = null;
            bitmap2.Dispose();
            bitmap2 = null;

            return bitmap;
        }

        /// <summary>
        /// Creates a 2x2 canvas from one image's size and draws that image only into the
        /// bottom-left cell; for 100x80 the canvas is 201x161 and the image starts at (0,81), while
        /// the other three cells stay black.
        /// </summary>
        public static Image CreateImagesFrom1Images(string image1)
        {
            Bitmap bitmap = null;

            Bitmap bitmap1 = LoadBitmapUnlocked(image1);
            
            int width = bitmap1.Width + bitmap1.Width + 1;
            int height = bitmap1.Height + bitmap1.Height + 1;

            bitmap = new Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(bitmap))
            {

                g.Clear(Color.Black);

                // The image is drawn one pixel below its own height so it sits below the
                // horizontal gap.
                g.DrawImage(bitmap1, new Rectangle(0, 1 + bitmap1.Height, bitmap1.Width, bitmap1.Height));

                g.DrawLine(Pens.Black, bitmap1.Width, 0, bitmap1.Width, height);
                g.DrawLine(Pens.Black, 0, bitmap1.Height, width, bitmap1.Height);
            }

            bitmap1.Dispose();
            bitmap1 = null;

            return bitmap;
        }

        /// <summary>
        /// Scales the image by whichever ratio is smaller so it fits inside size while keeping its
        /// aspect ratio; 800x600 into 400x400 gives ratios 0.5 and about 0.667, so 0.5 is used and
        /// the result is 400x300.
        /// </summary>
        public static Image resizeImage(Image imgToResize, System.Drawing.Size size)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)size.Width / (float)sourceWidth);
            nPercentH = ((float)size.Height / (float)sourceHeight);
            // Taking the smaller ratio keeps both output dimensions within size; the other
            // dimension may come out smaller than requested, and no padding is added.
            if (nPercentH < nPercentW)
                nPercent = nPercentH;
            else
                nPercent = nPercentW;

            // The casts truncate toward zero, e.g. 333 * 0.5 gives 166.
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap b = new Bitmap(destWidth, destHeight);
            // The Graphics object is disposed explicitly right after the single draw call.
            Graphics g = Graphics.FromImage((Image)b);
            // High-quality bicubic interpolation applies to the one DrawImage call below.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();

            return (Image)b;
        }

        /// <summary>
        /// Runs the same steps as ContrastRed: keeps reddish pixels with RED, converts the mask to
        /// grayscale, and returns ContrastFast's gradient sum over every row, using thresholds 0
        /// and 255 and maxThreshold -1.
        /// </summary>
        public static int Binarize(Bitmap bitmap)
        {
            System.Drawing.Bitmap redbitmap = RED(bitmap);
            Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
            System.Drawing.Bitmap grayBitmap = filter.Apply(redbitmap);
            // The color mask is released once the grayscale copy exists; the grayscale bitmap is
            // disposed by the using statement after the score is computed.
            redbitmap.Dispose();

            using (grayBitmap)
                return Contrast(grayBitmap, 1, 0, 255, -1, false);

        }

        /// <summary>
        /// Scores the RED mask: non-reddish pixels are white, so the sum grows with the edges of
        /// and inside the reddish areas.
        /// </summary>
        public static int ContrastRed(Bitmap bitmap)
        {
            System.Drawing.Bitmap redbitmap = RED(bitmap);
            Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
            System.Drawing.Bitmap grayBitmap = filter.Apply(redbitmap);
            redbitmap.Dispose();

            using (grayBitmap)
                return Contrast(grayBitmap, 1, 0, 255, -1, false);

        }

        /// <summary>
        /// Like ContrastRed, but the mask comes from REDNeigh: factor1 is the red factor in percent
        /// (110 means 1.1), and factor2 is the red value above which a pixel is always made white.
        /// </summary>
        public static int ContrastRed2(Bitmap bitmap, int factor1, int factor2)
        {
            System.Drawing.Bitmap redbitmap = REDNeigh(bitmap, factor1, factor2);
            Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
            System.Drawing.Bitmap grayBitmap = filter.Apply(redbitmap);
            redbitmap.Dispose();

            using (grayBitmap)
                return Contrast(grayBitmap, 1, 0, 255, -1, false);

        }

        /// <summary>
        /// Scores the BLUE mask with the same grayscale and ContrastFast steps as the red variants.
        /// </summary>
        public static int ContrastBlue(Bitmap bitmap)
        {
            System.Drawing.Bitmap bluebitmap = BLUE(bitmap);
            Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
            System.Drawing.Bitmap grayBitmap = filter.Apply(bluebitmap);
            bluebitmap.Dispose();

            using (grayBitmap)
                return Contrast(grayBitmap, 1, 0, 255, -1, false);

        }

        /// <summary>
        /// Scores the BLUENeigh mask, which also keeps pixels that have a bluish neighbor.
        /// </summary>
        public static int ContrastBlue2(Bitmap bitmap)
        {
            System.Drawing.Bitmap bluebitmap = BLUENeigh(bitmap);
            Grayscale filter = new Grayscale(0.2125, 0.7154, 0.0721);
            System.Drawing.Bitmap grayBitmap = filter.Apply(bluebitmap);
            bluebitmap.Dispose();
         
            using (grayBitmap)
                return Contrast(grayBitmap, 1, 0, 255, -1, false);           

        }

        /// <summary>
        /// Sums absolute R-channel differences between horizontally adjacent pixels on rows
        /// 50..Height-51, then between vertically adjacent pixels on columns 50..Width-51, stepping
        /// scanLines rows or columns at a time. scanLines must be positive, because a value of 0
        /// would never advance the inner loops.
        /// </summary>
        public static int Contrast1(Bitmap bitmap, int scanLines)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            UnmanagedImage image = new UnmanagedImage(data);

            int contrast = 0;

            // x starts at 1 so that x-1 is always a valid column.
            for (int x = 1; x < bitmap.Width; x++)
            {
                for (int y = 50; y < bitmap.Height-50; y += scanLines)
                {
                    // figure out pixel's greyscale value
                    int p = Math.Abs(image.GetPixel(x, y).R - image.GetPixel(x - 1, y).R);
                    contrast += p;
                }
            }

            // Here x runs over rows and y over columns, so GetPixel(y, x) compares each pixel with
            // the one above it.
            for (int x = 1; x < bitmap.Height; x++)
            {
                for (int y = 50; y < bitmap.Width - 50; y += scanLines)
                {
                    // figure out pixel's greyscale value
                    int p = Math.Abs(image.GetPixel(y, x).R - image.GetPixel(y, x - 1).R);
                    contrast += p;
                }
            }

            bitmap.UnlockBits(data);

            return contrast;
        }

        /// <summary>
        /// Chooses ContrastFast when no marking is wanted, and ContrastMarked when the differences
        /// should also be painted onto the bitmap.
        /// </summary>
        public static int Contrast(Bitmap bitmap, int scanLines, int lowerThreshold, int upperThreshold, int maxThreshold, bool withMarks)
        {
            if (!withMarks)
                return ContrastFast(bitmap, scanLines, lowerThreshold, upperThreshold, maxThreshold);
            else
                return ContrastMarked(bitmap, scanLines, lowerThreshold, upperThreshold, maxThreshold);
        }


        /// <summary>
        /// For each column 2..Width-3 and every scanLines-th row from 2 to Height-3, adds |pixel -
        /// left neighbor| plus |pixel - pixel above| on the R channel; for a pixel of 120 with 100
        /// to its left and 130 above it, 30 is added.
        /// </summary>
        public static int ContrastFast(Bitmap bitmap, int scanLines, int lowerThreshold, int upperThreshold, int maxThreshold)
        {
            // The bitmap is locked read-only in its own format, and UnmanagedImage reads pixels
            // directly from the locked memory.
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            UnmanagedImage image = new UnmanagedImage(data);

            int contrast = 0;
            int pA; int pB;

            byte cPixel;
            byte cPixelLeft;
            byte cPixelAbove;


            // The two-pixel margin keeps both neighbor reads inside the image.
            for (int x = 2; x < bitmap.Width - 2; x++)
            {
                for (int y = 2; y < bitmap.Height-2; y += scanLines)
                {

                    cPixel = image.GetPixel(x, y).R;
                    cPixelLeft = image.GetPixel(x - 1, y).R;
                    cPixelAbove = image.GetPixel(x, y - 1).R;

                    pA = Math.Abs(cPixel - cPixelLeft);
                    contrast += pA;

                    pB = Math.Abs(cPixel - cPixelAbove);
                    contrast += pB;

                }
            }


            bitmap.UnlockBits(data);

            return contrast;
        }

        /// <summary>
        /// Runs a horizontal pass comparing each pixel with its left neighbor on every scanLines-th
        /// row, then a vertical pass comparing each pixel with the one above on every scanLines-th
        /// column, and adds a difference when both pixels satisfy the lower/upper test written in
        /// the condition.
        /// </summary>
        public static int ContrastFastAlt(Bitmap bitmap, int scanLines, int lowerThreshold, int upperThreshold, int maxThreshold)
        {
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            UnmanagedImage image = new UnmanagedImage(data);

            int contrast = 0;
            int p;

            byte cPixel;
            byte cPixelLeft;


            for (int x = 1; x < bitmap.Width; x++)
            {
                for (int y = 2; y < bitmap.Height - 2; y += scanLines)
                {
                    cPixel = image.GetPixel(x, y).R;
                    cPixelLeft = image.GetPixel(x - 1, y).R;

                    p = Math.Abs(cPixel - cPixelLeft);

                    if (((cPixel > lowerThreshold) || (cPixel < upperThreshold)) && ((cPixelLeft > lowerThreshold) || (cPixelLeft < upperThreshold)))
                        contrast += p;

                }
            }

            // In this pass the neighbor is the pixel above, even though it is stored in
            // cPixelLeft.
            for (int y = 1; y < bitmap.Height; y++)
            {
                for (int x = 2; x < bitmap.Width - 2; x += scanLines)
                {
                    cPixel = image.GetPixel(x, y).R;
                    cPixelLeft = image.GetPixel(x, y - 1).R;

                    p = Math.Abs(cPixel - cPixelLeft);

                    if (((cPixel > lowerThreshold) || (cPixel < upperThreshold)) && ((cPixelLeft > lowerThreshold) || (cPixelLeft < upperThreshold)))
                        contrast += p;

                }
            }

            bitmap.UnlockBits(data);

            return contrast;
        }



        /// <summary>
        /// Reads gray values from a BT709 grayscale copy and paints marks onto the original bitmap.
        /// Orange marks a step smaller than maxThreshold, and yellow marks the earlier pixel of a
        /// pair when either pixel lies within lowerThreshold..upperThreshold. Each step can add its
        /// difference twice.
        /// </summary>
        public static int ContrastMarked(Bitmap bitmap, int scanLines, int lowerThreshold, int upperThreshold, int maxThreshold)
        {
            // The gray copy is a separate bitmap, so the marks written to the original do not
            // change the values being measured; it is disposed at the end.
            System.Drawing.Bitmap grayBitmap = Grayscale.CommonAlgorithms.BT709.Apply(bitmap);

            BitmapData dataGray = grayBitmap.LockBits(new Rectangle(0, 0, grayBitmap.Width, grayBitmap.Height), ImageLockMode.ReadOnly, grayBitmap.PixelFormat);
            // The original is locked for writing because the marks are stored in it in place.
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);

            UnmanagedImage image = new UnmanagedImage(dataGray);
            UnmanagedImage output = new UnmanagedImage(data);

            int contrast = 0;
            int value;

            byte prevPx;
            byte val;

            for (int x = 1; x < bitmap.Width - 1; x++)
            {
                // figure out pixel's greyscale value
                prevPx = image.GetPixel(x, 1).R;

                for (int y = 2; y < bitmap.Height - 2; y += scanLines)
                {
                    val = image.GetPixel(x, y).R;

                    value = Math.Abs(prevPx - val);

                    // A step at or above maxThreshold counts; with maxThreshold -1, as the
                    // wrappers pass, every step counts and no orange marks appear.
                    if (value >= maxThreshold)
                        contrast += value;
                    else
                        output.SetPixel(x, y, System.Drawing.Color.Orange);


                    // Both pixels must lie outside the band for the difference to count a second
                    // time; e.g. with band 20..230 and maxThreshold 10, a step from 10 to 250 adds
                    // 240 twice, for 480 in total.
                    if (((prevPx < lowerThreshold) || (prevPx > upperThreshold)) && ((val < lowerThreshold) || (val > upperThreshold)))
                        contrast += value;
                    else
                    {
                        output.SetPixel(x, y - 1, System.Drawing.Color.Yellow);
                    }


                    prevPx = val;
                }
            }

            for (int y = 1; y < bitmap.Height-1; y++)
            {
                // figure out pixel's greyscale value
                prevPx = image.GetPixel(1, y).R;

                for (int x = 2; x < bitmap.Width - 2; x += scanLines)
                {
                    // figure out pixel's greyscale value
                    val = image.GetPixel(x, y).R;

                    value = Math.Abs(prevPx - val);

                    if (value >= maxThreshold)
                        contrast += value;
                    else
                        output.SetPixel(x, y, System.Drawing.Color.Orange);

                    if (((prevPx < lowerThreshold) || (prevPx > upperThreshold)) && ((val < lowerThreshold) || (val > upperThreshold)))
                        contrast += value;
                    else
                    {
                        output.SetPixel(x - 1, y, System.Drawing.Color.Yellow);
                    }

                    prevPx = val;
                }
            }


            // Both locks are released before the gray copy is disposed.
            bitmap.UnlockBits(data);
            grayBitmap.UnlockBits(dataGray);
            grayBitmap.Dispose();

            return contrast;
        }



        /// <summary>
        /// Builds one image from a stack of same-sized layers. For each interior pixel it takes the
        /// gray value from the layer whose pixel differs most from its four neighbors, measured as
        /// the sum of the absolute differences. Border pixels keep stack[0]'s colors, and an empty
        /// array fails at stack[0].
        /// </summary>
        public static Bitmap StackResult(Bitmap[] stack)
        {
            Bitmap bitmap = new Bitmap(stack[0]);

            int ct = stack.Length;
            BitmapData[] data = new BitmapData[ct];
            UnmanagedImage[] image = new UnmanagedImage[ct];


            for (int i = 0; i < ct; i++)
            {
                // Every layer stays locked until the end, because each pixel is compared across
                // all layers.
                data[i] = stack[i].LockBits(new Rectangle(0, 0, stack[i].Width, stack[i].Height), ImageLockMode.ReadOnly, stack[i].PixelFormat);
                image[i] = new UnmanagedImage(data[i]);
            }




            for (int x = 1; x < stack[0].Width - 1; x++)
                for (int y = 1; y < stack[0].Height-1; y++)
                {
                    // Starting at int.MinValue makes the first layer always write its value; later
                    // layers overwrite it only when their difference sum is strictly larger, so
                    // ties go to the earlier layer.
                    int maxPxDif = int.MinValue;
                    int maxPxIndex = 0;
                    for (int index = 0; index < ct; index++)
                    {

                        int val = image[index].GetPixel(x, y).R;

                        int valRight = image[index].GetPixel(x + 1, y).R;
                        int valBelow = image[index].GetPixel(x, y + 1).R;
                        int valLeft = image[index].GetPixel(x - 1, y).R;
                        int valAbove = image[index].GetPixel(x, y-1).R;

                        int dRight = Math.Abs(val - valRight);
                        int dBelow = Math.Abs(val - valBelow);
                        int dLeft = Math.Abs(val - valLeft);
                        int dAbove = Math.Abs(val - valAbove);                        

                        // Local sharpness score; a pixel of 100 with neighbors 90, 110, 100 and
                        // 100 scores 10+10+0+0 = 20.
                        int allDif = dRight + dBelow + dLeft + dAbove;

                        if (allDif > maxPxDif)
                        {
                            // The chosen layer's R value is written as gray into all three
                            // channels of the output.
                            bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(val, val, val));
                            maxPxDif = allDif;
                            maxPxIndex = index;
                        }

                    }

                }

            // Layers are unlocked in the same order they were locked; the output bitmap was never
            // locked.
            for (int i = 0; i < ct; i++)
                stack[i].UnlockBits(data[i]);

            return bitmap;
        }

        /// <summary>
        /// Returns a copy in which a pixel keeps its color when its red value exceeds 1.1 times the
        /// integer mean of green and blue, and is set to white otherwise; R=120 with G=B=100 is
        /// kept, while R=110 is not, because 110 is not greater than 110.
        /// </summary>
        public static Bitmap RED(Bitmap bitmap)
        {

            // The output starts as a full copy, so the last column and row, which the loops do not
            // reach, keep their original colors.
            Bitmap outputimage = new Bitmap(bitmap);

            BitmapData dataout = outputimage.LockBits(new Rectangle(0, 0,
            outputimage.Width, outputimage.Height),
            ImageLockMode.ReadWrite,
           outputimage.PixelFormat);

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0,
            bitmap.Width, bitmap.Height),
            ImageLockMode.ReadOnly,
            bitmap.PixelFormat);

            UnmanagedImage image = new UnmanagedImage(data);
            UnmanagedImage imageout = new UnmanagedImage(dataout);
            byte RedPixel, GreenPixel, BluePixel;


            for (int x = 0; x < bitmap.Width - 1; x++)
            {
                for (int y = 0; y < bitmap.Height - 1; y++)
                {

                    RedPixel = image.GetPixel(x, y).R;
                    GreenPixel = image.GetPixel(x, y).G;
                    BluePixel = image.GetPixel(x, y).B;

                    // Integer division rounds the mean down, e.g. G=101 and B=100 give 100.
                    int meanGreenBlue = (GreenPixel + BluePixel) / 2;

                    if (RedPixel > 1.1 * meanGreenBlue)
                        imageout.SetPixel(x, y, System.Drawing.Color.FromArgb(RedPixel, GreenPixel, BluePixel));
                    else
                        imageout.SetPixel(x, y, System.Drawing.Color.FromArgb(255, 255, 255));

                }
            }



            bitmap.UnlockBits(data);
            outputimage.UnlockBits(dataout);

            return outputimage;
        }

        /// <summary>
        /// Blue counterpart of RED: a pixel stays when blue exceeds 1.1 times the integer mean of
        /// green and red, and is set to white otherwise; it writes through Bitmap.SetPixel on the
        /// copy, which is not locked.
        /// </summary>
        public static Bitmap BLUE(Bitmap bitmap)
        {

            Bitmap outputimage = new Bitmap(bitmap);

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0,
            bitmap.Width, bitmap.Height),
            ImageLockMode.ReadOnly,
            bitmap.PixelFormat);

            UnmanagedImage image = new UnmanagedImage(data);
           
            byte RedPixel, GreenPixel, BluePixel;


            for (int x = 0; x < bitmap.Width - 1; x++)
            {
                for (int y = 0; y < bitmap.Height - 1; y++)
                {
                    RedPixel = image.GetPixel(x, y).R;
                    GreenPixel = image.GetPixel(x, y).G;
                    BluePixel = image.GetPixel(x, y).B;

                    int meanGreenRed = (GreenPixel + RedPixel) / 2;

                    if (BluePixel > 1.1 * meanGreenRed)
                        outputimage.SetPixel(x, y, System.Drawing.Color.FromArgb(RedPixel, GreenPixel, BluePixel));
                    else
                        outputimage.SetPixel(x, y, System.Drawing.Color.FromArgb(255, 255, 255));

                }
            }


            bitmap.UnlockBits(data);

            return outputimage;
        }

        /// <summary>
        /// Keeps a pixel's own color when it or any of its eight neighbors counts as reddish under
        /// factor1, unless its own red exceeds factor2, and sets it to white otherwise. All
        /// channels are first copied into arrays so the neighbor tests read plain arrays instead of
        /// calling GetPixel repeatedly.
        /// </summary>
        public static Bitmap REDNeigh(Bitmap bitmap, int factor1, int factor2)
        {

            Bitmap outputimage = new Bitmap(bitmap);
            

            BitmapData istData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
             BitmapData outData = outputimage.LockBits(new Rectangle(0, 0, outputimage.Width, outputimage.Height), ImageLockMode.ReadWrite, outputimage.PixelFormat); 
        
            UnmanagedImage image = new UnmanagedImage(istData);
            UnmanagedImage imageout = new UnmanagedImage(outData);


            DateTime start = DateTime.Now;

            bool isBlue = false;

            // factor1 is in percent; 110 gives 1.1.
            double dFactor = (double)factor1 / (double)100.0;

            // The arrays are indexed [x, y] and sized to the full image; the copy loop fills
            // columns 0..Width-2 and rows 0..Height-2, and the neighbor loop reads only inside
            // that range.
            byte[,] arrR = new byte[bitmap.Width, bitmap.Height];
            byte[,] arrG = new byte[bitmap.Width, bitmap.Height];
            byte[,] arrB = new byte[bitmap.Width, bitmap.Height];

            Color pixel;
            for (int x = 0; x < bitmap.Width - 1; x++)
            {
                for (int y = 0; y < bitmap.Height - 1; y++)
                {
                    pixel = image.GetPixel(x, y);
                    arrR[x, y] = pixel.R;
                    arrG[x, y] = pixel.G;
                    arrB[x, y] = pixel.B;
                }
            }

            int meanGreenBlue;
            int w = bitmap.Width;
            int h = bitmap.Height;


            // Interior pixels from 1 to w-3 and 1 to h-3 are tested, so every neighbor index stays
            // within the filled part of the arrays.
            for (int x = 1; x < w-2; x++)
            {
                for (int y = 1; y < h-2; y++)
                {
                    isBlue = false;
                    // 2R is compared with dFactor times (G+B), which equals comparing R with
                    // dFactor times their mean without rounding; with dFactor 1.1, R=120 and
                    // G=B=100 give 240 > 220.
                    meanGreenBlue = arrG[x, y] + arrB[x, y];
                    if (arrR[x, y] + arrR[x, y] > dFactor * meanGreenBlue)
                       isBlue = true;
                    else
                    {
                        // The neighbors are checked in order left, right, the three above, then
                        // the three below, and the chain stops at the first match.
                        meanGreenBlue = arrG[x-1, y] + arrB[x-1, y];
                        if (arrR[x-1, y] + arrR[x-1, y] > dFactor * meanGreenBlue)
                            isBlue = true;
                        else
                        {
                            meanGreenBlue = arrG[x+1, y] + arrB[x+1, y];
                            if (arrR[x + 1, y] + arrR[x + 1, y] > dFactor * meanGreenBlue)
                                isBlue = true;
                            else
                            {
                                meanGreenBlue = arrG[x-1, y-1] + arrB[x-1, y-1];
                                if (arrR[x-1, y-1] + arrR[x-1, y-1] > dFactor * meanGreenBlue)
                                    isBlue = true;
                                else
                                {
                                    meanGreenBlue = arrG[x, y-1] + arrB[x, y-1];
                                    if (arrR[x, y-1] + arrR[x, y-1] > dFactor * meanGreenBlue)
                                        isBlue = true;
                                    else
                                    {
                                        meanGreenBlue = arrG[x + 1, y - 1] + arrB[x + 1, y - 1];
                                        if (arrR[x + 1, y - 1] + arrR[x + 1, y - 1] > dFactor * meanGreenBlue)
                                            isBlue = true;
                                        else
                                        {
                                            meanGreenBlue = arrG[x-1, y+1] + arrB[x-1, y+1];
                                            if (arrR[x-1, y+1] + arrR[x-1, y+1] > dFactor * meanGreenBlue)
                                                isBlue = true;
                                            else
                                            {
                                                meanGreenBlue = arrG[x, y + 1] + arrB[x, y + 1];
                                                if (arrR[x, y + 1] + arrR[x, y + 1] > dFactor * meanGreenBlue)
                                                    isBlue = true;
                                                else
                                                {
                                                    meanGreenBlue = arrG[x + 1, y + 1] + arrB[x + 1, y + 1];
                                                    if (arrR[x + 1, y + 1] + arrR[x + 1, y + 1] > dFactor * meanGreenBlue)
                                                        isBlue = true;
                                                }
                                            }                                               
                                        }                                    
                                    }                                
                                }                            
                            }                        
                        }
                    }

                    // The red cap overrides every neighbor match; with factor2 200, a pixel whose
                    // own red is 210 becomes white.
                    if (arrR[x, y] > factor2)
                        isBlue = false;

                    // A kept pixel always gets its own color, not the color of the neighbor that
                    // matched.
                    if (isBlue)                    
                        imageout.SetPixel(x, y, System.Drawing.Color.FromArgb(arrR[x, y], arrG[x, y], arrB[x, y]));                    
                    else                    
                        imageout.SetPixel(x, y, System.Drawing.Color.FromArgb(255, 255, 255));               
                }
            }


            bitmap.UnlockBits(istData);
            outputimage.UnlockBits(outData);

            TimeSpan d = DateTime.Now.Subtract(start);

            return outputimage;
        }

        /// <summary>
        /// Fixed-factor neighborhood mask: a pixel that is reddish by 1.1 times the integer mean of
        /// green and blue keeps its color. Otherwise its eight neighbors are searched, and on a
        /// match the pixel takes the matching neighbor's color; with no match it becomes white.
        /// </summary>
        public static Bitmap REDNeighWorking(Bitmap bitmap)
        {

            Bitmap outputimage = new Bitmap(bitmap);

            BitmapData istData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            BitmapData outData = outputimage.LockBits(new Rectangle(0, 0, outputimage.Width, outputimage.Height), ImageLockMode.ReadOnly, outputimage.PixelFormat);

            UnmanagedImage image = new UnmanagedImage(istData);
            UnmanagedImage imageout = new UnmanagedImage(outData);

            DateTime start = DateTime.Now;

            double calcFactor = 1.1;

            for (int x = 1; x < bitmap.Width - 2; x++)
            {
                for (int y = 1; y < bitmap.Height - 2; y++)
                {
                    byte Red = image.GetPixel(x, y).R;
                    byte Green = image.GetPixel(x, y).G;
                    byte Blue = image.GetPixel(x, y).B;

                    int MeanGreenBlue = (Green + Blue) / 2;

                    // The literal 1.1 has the same value as calcFactor, which the neighbor tests
                    // use.
                    if (Red > 1.1 * MeanGreenBlue)
                        imageout.SetPixel(x, y, System.Drawing.Color.FromArgb(Red, Green, Blue));
                    else
                    {
                        bool found = false;
                        // Red, Green and Blue are overwritten with each neighbor's channels, so
                        // after a match they hold that neighbor's values.
                        Red = image.GetPixel(x - 1, y).R;
                        Green = image.GetPixel(x - 1, y).G;
                        Blue = image.GetPixel(x - 1, y).B;
                        MeanGreenBlue = (Green + Blue) / 2;
                        if (Red > calcFactor * MeanGreenBlue)
                            found = true;
                        else
                        {
                            Red = image.GetPixel(x + 1, y).R;
                            Green = image.GetPixel(x + 1, y).G;
                            Blue = image.GetPixel(x + 1, y).B;
                            MeanGreenBlue = (Green + Blue) / 2;
                            if (Red > calcFactor * MeanGreenBlue)
                                found = true;
                            else 
                            {
                                Red = image.GetPixel(x - 1, y - 1).R;
                                Green = image.GetPixel(x - 1, y - 1).G;
                                Blue = image.GetPixel(x - 1, y - 1).B;
                                MeanGreenBlue = (Green + Blue) / 2;
                                if (Red > calcFactor * MeanGreenBlue)
                                    found = true;
                                else
                                {
                                    Red = image.GetPixel(x, y - 1).R;
                                    Green = image.GetPixel(x, y - 1).G;
                                    Blue = image.GetPixel(x, y - 1).B;
                                    MeanGreenBlue = (Green + Blue) / 2;
                                    if (Red > calcFactor * MeanGreenBlue)
                                        found = true;
                                    else
                                    {
                                        Red = image.GetPixel(x + 1, y - 1).R;
                                        Green = image.GetPixel(x + 1, y - 1).G;
                                        Blue = image.GetPixel(x + 1, y - 1).B;
                                        MeanGreenBlue = (Green + Blue) / 2;
                                        if (Red > calcFactor * MeanGreenBlue)
                                            found = true;
                                        else
                                        {
                                            Red = image.GetPixel(x - 1, y + 1).R;
                                            Green = image.GetPixel(x - 1, y + 1).G;
                                            Blue = image.GetPixel(x - 1, y + 1).B;
                                            MeanGreenBlue = (Green + Blue) / 2;
                                            if (Red > calcFactor * MeanGreenBlue)
                                                found = true;
                                            else
                                            {
                                                Red = image.GetPixel(x, y + 1).R;
                                                Green = image.GetPixel(x, y + 1).G;
                                                Blue = image.GetPixel(x, y + 1).B;
                                                MeanGreenBlue = (Green + Blue) / 2;
                                                if (Red > calcFactor * MeanGreenBlue)
                                                    found = true;
                                                else
                                                {
                                                    Red = image.GetPixel(x + 1, y + 1).R;
                                                    Green = image.GetPixel(x + 1, y + 1).G;
                                                    Blue = image.GetPixel(x + 1, y + 1).B;
                                                    MeanGreenBlue = (Green + Blue) / 2;
                                                    if (Red > calcFactor * MeanGreenBlue)
                                                        found = true;
                                                }
                                            }   
                                        }
                                    }

                                }

                            }
                        }
                        

                        // The color written is the last one read, which is the matching neighbor's
                        // color on a match.
                        if (found)
                            imageout.SetPixel(x, y, System.Drawing.Color.FromArgb(Red, Green, Blue));
                        else
                            imageout.SetPixel(x, y, System.Drawing.Color.FromArgb(255, 255, 255));
                    }
                    
                }
            }



            bitmap.UnlockBits(istData);
            outputimage.UnlockBits(outData);

            TimeSpan d = DateTime.Now.Subtract(start);

            return outputimage;
        }



        /// <summary>
        /// Blue counterpart of REDNeighWorking: blue is compared with 1.1 times the integer mean of
        /// green and red, a pixel without a bluish match becomes white, and a neighbor match copies
        /// that neighbor's color; writes go through Bitmap.SetPixel on the unlocked copy.
        /// </summary>
        public static Bitmap BLUENeigh(Bitmap bitmap)
        {

            Bitmap outputimage = new Bitmap(bitmap);

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);

            UnmanagedImage image = new UnmanagedImage(data);

            byte RedPixel, GreenPixel, BluePixel;

            double calcFactor = 1.1;

            // Only interior pixels from 1 to Width-3 and 1 to Height-3 are processed, so the
            // neighbor reads stay inside the image; the remaining border keeps the copy's original
            // colors.
            for (int x = 1; x < bitmap.Width-2; x++)
            {
                for (int y = 1; y < bitmap.Height-2; y++)
                {
                    RedPixel = image.GetPixel(x, y).R;
                    GreenPixel = image.GetPixel(x, y).G;
                    BluePixel = image.GetPixel(x, y).B;

                    int MeanGreenRed = (GreenPixel + RedPixel) / 2;

                    if (BluePixel > 1.1 * MeanGreenRed)
                        outputimage.SetPixel(x, y, System.Drawing.Color.FromArgb(RedPixel, GreenPixel, BluePixel));
                    else
                    {
                        // On a match found is set and the channel variables keep the neighbor's
                        // values, which are written below.
                        bool found = false;
                        RedPixel = image.GetPixel(x-1, y).R;
                        GreenPixel = image.GetPixel(x-1, y).G;
                        BluePixel = image.GetPixel(x-1, y).B;
                        MeanGreenRed = (GreenPixel + RedPixel) / 2;
                        if (BluePixel > calcFactor * MeanGreenRed)
                            found = true;
                        else
                        {
                            RedPixel = image.GetPixel(x+1, y).R;
                            GreenPixel = image.GetPixel(x+1, y).G;
                            BluePixel = image.GetPixel(x+1, y).B;
                            MeanGreenRed = (GreenPixel + RedPixel) / 2;
                            if (BluePixel > calcFactor * MeanGreenRed)
                                found = true;
                            else
                            {
                                RedPixel = image.GetPixel(x - 1, y-1).R;
                                GreenPixel = image.GetPixel(x - 1, y-1).G;
                                BluePixel = image.GetPixel(x - 1, y-1).B;
                                MeanGreenRed = (GreenPixel + RedPixel) / 2;
                                if (BluePixel > calcFactor * MeanGreenRed)
                                    found = true;
                                else
                                {
                                    RedPixel = image.GetPixel(x, y - 1).R;
                                    GreenPixel = image.GetPixel(x, y - 1).G;
                                    BluePixel = image.GetPixel(x, y - 1).B;
                                    MeanGreenRed = (GreenPixel + RedPixel) / 2;
                                    if (BluePixel > calcFactor * MeanGreenRed)
                                        found = true;
                                    else
                                    {
                                        RedPixel = image.GetPixel(x + 1, y - 1).R;
                                        GreenPixel = image.GetPixel(x + 1, y - 1).G;
                                        BluePixel = image.GetPixel(x + 1, y - 1).B;
                                        MeanGreenRed = (GreenPixel + RedPixel) / 2;
                                        if (BluePixel > calcFactor * MeanGreenRed)
                                            found = true;
                                        else
                                        {
                                            RedPixel = image.GetPixel(x - 1, y + 1).R;
                                            GreenPixel = image.GetPixel(x - 1, y + 1).G;
                                            BluePixel = image.GetPixel(x - 1, y + 1).B;
                                            MeanGreenRed = (GreenPixel + RedPixel) / 2;
                                            if (BluePixel > calcFactor * MeanGreenRed)
                                                found = true;
                                            else
                                            {
                                                RedPixel = image.GetPixel(x, y + 1).R;
                                                GreenPixel = image.GetPixel(x, y + 1).G;
                                                BluePixel = image.GetPixel(x, y + 1).B;
                                                MeanGreenRed = (GreenPixel + RedPixel) / 2;
                                                if (BluePixel > calcFactor * MeanGreenRed)
                                                    found = true;
                                                else
                                                {
                                                    RedPixel = image.GetPixel(x + 1, y + 1).R;
                                                    GreenPixel = image.GetPixel(x + 1, y + 1).G;
                                                    BluePixel = image.GetPixel(x + 1, y + 1).B;
                                                    MeanGreenRed = (GreenPixel + RedPixel) / 2;
                                                    if (BluePixel > calcFactor * MeanGreenRed)
                                                        found = true;
                                                }
                                            }
                                        }

                                    }

                                }
                            }
                        }


                        if (found)
                            outputimage.SetPixel(x, y, System.Drawing.Color.FromArgb(RedPixel, GreenPixel, BluePixel));
                        else
                            outputimage.SetPixel(x, y, System.Drawing.Color.FromArgb(255, 255, 255));


                    }
                    
                }
            }


            bitmap.UnlockBits(data);

            return outputimage;
        }

        /// <summary>
        /// Returns the new image that AForge's ExtractBiggestBlob filter produces for the largest
        /// blob it finds in the input.
        /// </summary>
        public static System.Drawing.Bitmap BiggestBlob(System.Drawing.Bitmap image)
        {
            ExtractBiggestBlob filter = new ExtractBiggestBlob();
            return filter.Apply(image);
        }

       
    }
}
