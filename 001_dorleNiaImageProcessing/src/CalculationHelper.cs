/*
 * Holds the numeric steps of the pollen detection: a colour filter, a 256-bin histogram count over
 * an 8-bit image, and a fit of two Gaussian curves to a histogram that returns the best split
 * index. The filter whites out every pixel whose 3x3 neighbourhood shows no red dominance, or
 * whose own red is too high. REDNeigh is static and works on its own copy of the image. The other
 * two methods are called through the lazily created single instance and keep no state between
 * calls.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using AForge.Imaging;

namespace dorleNia.ImageProcessing
{
    public class CalculationHelper
    {
        private static CalculationHelper _instance = null;

        private CalculationHelper() { }

        public static CalculationHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CalculationHelper();
                }
                return _instance;
            }
        }

        //------------------------------------------------------------

        #region Pollenerkennung

        public static Bitmap REDNeigh(Bitmap bitmap, int factor1, int factor2)
        {
            // A new bitmap is returned and the input only read. Edge pixels that the filter loop
            // never reaches keep the colour copied here.
            var bitmapInPL = new Bitmap(bitmap);

            var bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            var bitmapInPLData = bitmapInPL.LockBits(new Rectangle(0, 0, bitmapInPL.Width, bitmapInPL.Height), ImageLockMode.ReadWrite, bitmapInPL.PixelFormat);

            // The input is locked ReadOnly, the copy ReadWrite: SetPixel on the copy writes
            // straight into the locked memory, which is copied back on UnlockBits.
            var unBitmapData = new UnmanagedImage(bitmapData);
            var unBitmapInPLData = new UnmanagedImage(bitmapInPLData);

            var time = DateTime.Now;

            var found = false;

            // Channels are copied into [x, y] byte arrays so the neighbourhood test reads plain
            // arrays. The copy stops one short of the last column and row; those entries stay 0
            // but are never read, since the filter reaches at most index width - 2 and height - 2.
            var redData = new byte[bitmap.Width, bitmap.Height];
            var greenData = new byte[bitmap.Width, bitmap.Height];
            var blueData = new byte[bitmap.Width, bitmap.Height];

            //Daten in die RGB-Arrays ziehen
            for (int x = 0; x < bitmap.Width - 1; x++)
            {
                for (int y = 0; y < bitmap.Height - 1; y++)
                {
                    var color = unBitmapData.GetPixel(x, y);
                    redData[x, y] = color.R;
                    greenData[x, y] = color.G;
                    blueData[x, y] = color.B;
                }
            }

            //Zielwert ist abhängig von factor1
            double target = (factor1 / 100.0);

            int grau;
            int width = bitmap.Width;
            int height = bitmap.Height;
            // A pixel counts when it or any of its 8 neighbours has twice its red above target
            // times the sum of its green and blue; the else chain stops at the first match.
            // Example: factor1 105 gives target 1.05, and R 120, G 100, B 110 yield 240 > 220.5,
            // so the pixel counts.
            for (int w = 1; w < width - 2; w++)
            {
                for (int h = 1; h < height - 2; h++)
                {
                    found = false;

                    grau = greenData[w, h] + blueData[w, h];
                    if (redData[w, h] + redData[w, h] > target * grau)
                        found = true;
                    else
                    {
                        grau = greenData[w - 1, h] + blueData[w - 1, h];
                        if (redData[w - 1, h] + redData[w - 1, h] > target * grau)
                            found = true;
                        else
                        {
                            grau = greenData[w + 1, h] + blueData[w + 1, h];
                            if (redData[w + 1, h] + redData[w + 1, h] > target * grau)
                                found = true;
                            else
                            {
                                grau = greenData[w - 1, h - 1] + blueData[w - 1, h - 1];
                                if (redData[w - 1, h - 1] + redData[w - 1, h - 1] > target * grau)
                                    found = true;
                                else
                                {
                                    grau = greenData[w, h - 1] + blueData[w, h - 1];
                                    if (redData[w, h - 1] + redData[w, h - 1] > target * grau)
                                        found = true;
                                    else
                                    {
                                        grau = greenData[w + 1, h - 1] + blueData[w + 1, h - 1];
                                        if (redData[w + 1, h - 1] + redData[w + 1, h - 1] > target * grau)
                                            found = true;
                                        else
                                        {
                                            grau = greenData[w - 1, h + 1] + blueData[w - 1, h + 1];
                                            if (redData[w - 1, h + 1] + redData[w - 1, h + 1] > target * grau)
                                                found = true;
                                            else
                                            {
                                                grau = greenData[w, h + 1] + blueData[w, h + 1];
                                                if (redData[w, h + 1] + redData[w, h + 1] > target * grau)
                                                    found = true;
                                                else
                                                {
                                                    grau = greenData[w + 1, h + 1] + blueData[w + 1, h + 1];
                                                    if (redData[w + 1, h + 1] + redData[w + 1, h + 1] > target * grau)
                                                        found = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Überschuss an Rot abfangen, Maximum ist factor2
                    if (redData[w, h] > factor2)
                        found = false;

                    // Pixels that pass keep their original colour and all others become opaque
                    // white, which leaves only red-dominant areas for the later grey and edge
                    // steps.
                    if (found)
                        unBitmapInPLData.SetPixel(w, h, Color.FromArgb(redData[w, h], greenData[w, h], blueData[w, h]));
                    else
                        unBitmapInPLData.SetPixel(w, h, Color.FromArgb(255, 255, 255));
                }
            }

            bitmap.UnlockBits(bitmapData);
            bitmapInPL.UnlockBits(bitmapInPLData);

            var span = DateTime.Now.Subtract(time);

            return bitmapInPL;
        }
        #endregion

        //------------------------------------------------------------

        #region Calculations

        public int GaussMixture(int[] array)
        {
            //Arraylänge muss größer als 3 sein
            if (array.Length <= 3) { throw new ArgumentException("Arrays Länge ist nicht erlaubt"); }

            //bestes K speichern
            int maxK = 0;

            //links und rechts steht für untere und obere Verteilung
            int numLeft, numRight;
            // For each split k from 1 to Length - 2, bins 0..k form the left part and k+1..end the
            // right part. Each part gets a count, a mean bin index and a standard deviation. The
            // summed squared gap between the histogram and the two scaled curves is then measured.
            // The k with the smallest gap is returned, so the result lies in 1..Length - 2; 0
            // comes back only if no gap is below Double.MaxValue.
            double muLeft, muRight, sigmaLeft, sigmaRight, gauss;

            //Differenz zwischen Orginaldaten und Gausssche Kurve
            double actualDiff = 0.0;
            //Speicher für bisher kleinste Differenz
            double minDiff = Double.MaxValue;

            //Hier findet die Approximation mit der Methode der kleinsten Quadrate statt
            //K iteriert hierbei die Länge des Arrays hoch
            for (int k = 1; k <= array.Length - 2; k++)
            {
                //Summiere Häufigkeiten bis zu K (enthalten in a[0] bis a[k]) und wertfrei des arrays (enthalten in a[k+1] bis a[end])
                numLeft = 0;
                numRight = 0;

                //Erwartungswert linke und rechte Seite
                muLeft = 0;
                muRight = 0;
                //Standartabweichung linke und rechte Seite
                sigmaLeft = 0;
                sigmaRight = 0;

                //Gewichtungen je komponente linke und rechte Seite
                for (int i = 0; i <= k; i++)
                {
                    // muLeft first sums count times index and becomes the mean after dividing by
                    // numLeft. Example: array {4,4,0,0,4,4} with k = 1 gives numLeft 8 and muLeft
                    // (0·4 + 1·4) / 8 = 0.5.
                    numLeft += array[i];

                    muLeft += array[i] * i;
                }
                // An empty side gets mean and deviation 0 instead of a division by zero.
                if (numLeft == 0)
                {
                    muLeft = 0;
                    sigmaLeft = 0;
                }
                else { muLeft /= numLeft; }
                //Falls korrekter Erwartungswert gefunden wurde -> Berechne Standartabweichung
                if (muLeft != 0)
                {
                    double stdAbweichung = 0.0;
                    for (int i = 0; i <= k; i++)
                    {
                        stdAbweichung += array[i] * Math.Pow((i - muLeft), 2);
                    }
                    stdAbweichung /= numLeft;
                    // The deviation is the square root of the count-weighted mean squared distance
                    // from muLeft; in the example it is sqrt((4·0.25 + 4·0.25) / 8) = 0.5. When
                    // muLeft is 0 this block is skipped and sigmaLeft stays 0, so the left curve
                    // is left out of the fit.
                    sigmaLeft = Math.Sqrt(stdAbweichung);
                }

                // The right side covers bins k+1 to the end. In the example, k = 1 gives numRight
                // 8, muRight (4·4 + 5·4) / 8 = 4.5 and sigmaRight 0.5.
                for (int i = k + 1; i <= array.Length - 1; i++)
                {
                    numRight += array[i];

                    muRight += array[i] * i;
                }
                if (numRight == 0)
                {
                    muRight = 0;
                    sigmaRight = 0;
                }
                else { muRight /= numRight; }
                //Falls korrekter Erwartungswert gefunden wurde -> Berechne Standartabweichung
                if (muRight != 0)
                {
                    double stdAbweichung = 0.0;
                    for (int i = k + 1; i <= array.Length - 1; i++)
                    {
                        stdAbweichung += array[i] * Math.Pow((i - muRight), 2);
                    }
                    stdAbweichung /= numRight;
                    sigmaRight = Math.Sqrt(stdAbweichung);
                }

                //Subtahierung von den beiden Funktionen um die Genauigkeit abzuschätzen
                actualDiff = 0;
                for (int i = 0; i <= array.Length - 1; i++)
                {
                    double left = 0.0, right = 0.0;

                    // A side with deviation 0 contributes nothing here, which also keeps sigma out
                    // of a zero denominator.
                    if (sigmaLeft != 0)
                    {
                        // Each curve is a normal density scaled by its side's count, so it
                        // integrates to that count and can be compared bin by bin with the raw
                        // frequencies.
                        left = numLeft / (Math.Sqrt(2 * Math.PI) * sigmaLeft) * Math.Exp(-(0.5) * Math.Pow(((i - muLeft) / sigmaLeft), 2));
                    }

                    if (sigmaRight != 0)
                    {
                        right = numRight / (Math.Sqrt(2 * Math.PI) * sigmaRight) * Math.Exp(-(0.5) * Math.Pow(((i - muRight) / sigmaRight), 2));
                    }

                    // The squared gap is summed over every bin, including bins of the other side,
                    // so a split is judged by how well both curves together reproduce the whole
                    // histogram.
                    actualDiff += Math.Pow((array[i] - (left + right)), 2);
                }

                //falls aktuelle Funktion näher an Originalfunktion ist, speichere neue beste Lösung
                if (actualDiff < minDiff)
                {
                    // The strict less-than above keeps the smallest k when two splits tie.
                    minDiff = actualDiff;
                    maxK = k;
                }
            }
            return maxK;
        }

        /// <summary>
        /// Counts how many pixels take each of the 256 byte values. The image is locked as 8 bits
        /// per pixel, so each pixel is one byte at Scan0 + row · Stride + column, with Stride
        /// covering any row padding. Reading through pointers needs unsafe compilation.
        /// </summary>
        public unsafe int[] HistogramCalculator(Bitmap image)
        {
            int[] hist = new int[256];
            BitmapData imgData = null;

            try
            {
                imgData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);

                byte* imgPtr = (byte*)imgData.Scan0.ToPointer();
                byte* currentPointer = null;

                for (int width = 0; width < image.Width; width++)
                {
                    for (int height = 0; height < image.Height; height++)
                    {
                        currentPointer = imgPtr + height * imgData.Stride + width;
                        hist[*currentPointer]++;
                    }
                }
            }
            finally
            {
                // The finally releases the lock even if reading throws. If LockBits itself failed,
                // imgData is still null and nothing is unlocked.
                if (imgData != null) { image.UnlockBits(imgData); }
            }

            return hist;
        }
        #endregion
    }
}
