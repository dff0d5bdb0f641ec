/*
 * Finds the outline of a pollen grain by casting rays from a centre point. The colour image is
 * reduced to red-dominant pixels, turned grey, binarised with Otsu's threshold and run through
 * Canny. For each centre that passes a brightness test, a ray every stepSize degrees between
 * minRadius and maxRadius yields its first edge hit. A common radius comes from the hits, either
 * their mean or a two-Gaussian split of their distance histogram, and misses and hits beyond it
 * are moved onto that circle. The points are optionally thinned, and DoIt draws them onto the
 * image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AForge.Imaging;
using AForge.Imaging.Filters;

namespace dorleNia.ImageProcessing
{
    public class RayBurner
    {
        /// <summary>
        /// The constructor fixes these search settings; DoIt passes them on as arguments, with
        /// radii in pixels.
        /// </summary>
        private byte minRadius;
        private byte maxRadius;
        private byte circleRadius;
        private double relativeIntensity;
        private bool max2Min;
        private bool meanDistance;
        /// <summary>
        /// limitDark and limitLight serve twice: as Canny's low and high thresholds, and as the
        /// open brightness window of isDarkEnough.
        /// </summary>
        private int limitDark, limitLight;
        private bool outlierDelete;

        /// <summary>
        /// Written by isDarkEnough for each centre it can measure and read back by DoIt. With
        /// several centres the last measured one wins, and the field keeps its old value when
        /// nothing is measured.
        /// </summary>
        private double averageLight;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="limitDark">Parameter für Kantendetektion</param>
        /// <param name="limitLight">Obere Grenze für Kantendetektion und Helligkeit</param>
        public RayBurner(int limitDark, int limitLight)
        {
            minRadius = 25;
            maxRadius = 50;
            circleRadius = 35;
            relativeIntensity = 0.7;
            max2Min = false;
            meanDistance = true;
            outlierDelete = true;

            this.limitDark = limitDark;
            this.limitLight = limitLight;
        }

        /// <summary>
        /// Einstiegsmethode, führt Berechnung durch
        /// </summary>
        /// <param name="bitmap">das zu analysierende Bild</param>
        /// <param name="averageLight">Rückgabewert für durchschnittliche Lichtstärke auf den zentralen Bildpixeln</param>
        /// <returns>Bild</returns>
        public Bitmap DoIt(Bitmap bitmap, out double averageLight)
        {
            // With stepSize 40 the rays run at 0, 40, ..., 320 degrees, nine in all, each from
            // radius 25 to 50. meanDistance true selects SearchContourMean.
            var pollenPoints = SearchContourWithUnknownCenter(bitmap, cirlceRadius: circleRadius, relativeIntensity: relativeIntensity, minRadius: minRadius, maxRadius: maxRadius, stepSize: 40, max2min: max2Min, meanDist: meanDistance, outlierDelete: outlierDelete);

            // DrawPollen disposes the bitmap passed in, so the caller's input is no longer usable
            // after DoIt.
            bitmap = DrawHelper.Instance.DrawPollen(bitmap, pollenPoints);

            averageLight = this.averageLight;

            //Nur Clonen wenn man auf die Variable auch zugreifen will
            return (Bitmap)bitmap.Clone();
        }

        //------------------------------------------------------------

        #region Sternkonturensuche innere Kontur

        public List<HashSet<Point>> SearchContourWithUnknownCenter(Bitmap image, byte cirlceRadius, double relativeIntensity, byte minRadius, byte maxRadius, byte stepSize, bool max2min, bool meanDist, bool outlierDelete)
        {
            // The arguments 105 and 200 keep a pixel when it or a neighbour has doubled red above
            // 1.05 times green plus blue, unless its own red exceeds 200; everything else turns
            // white.
            var averageImage = CalculationHelper.REDNeigh(image, 105, 200);

            #region Graustufen + Schwellwertoperation/Binarisierung + Keantendetektion
            // The weighted grey conversion creates a new image, so the filtered colour copy can be
            // disposed at once.
            var grey =
                new Grayscale(0.299, 0.587, 0.114).Apply(averageImage);
            averageImage.Dispose();

            new OtsuThreshold().ApplyInPlace(grey);

            // The byte casts wrap limit values outside 0–255. BresenhamLine later treats a pixel
            // of this edge map as an edge when its blue value is at least 230.
            new CannyEdgeDetector((byte)limitDark, (byte)limitLight, 1.35).ApplyInPlace(grey);
            #endregion

            #region Kreiszentrum
            //Bildmitte als Zentrum
            var middlePoints = new List<Point>();
            // Only the image centre is searched, found by integer division; for example, 641x480
            // gives (320, 240).
            var middlePoint = new Point(image.Width / 2, image.Height / 2);
            middlePoints.Add(middlePoint);
            #endregion

            // grey is disposed only after the search returns, since both search methods read it
            // through BresenhamLine.
            var pollenPoints = meanDist ? SearchContourMean(image, grey, middlePoints, minRadius, maxRadius, stepSize, max2min, outlierDelete) : SearchContourGMM(image, grey, middlePoints, minRadius, maxRadius, stepSize, max2min, outlierDelete);
            grey.Dispose();

            return pollenPoints;
        }

        /// <summary>
        /// Same pipeline as SearchContourWithUnknownCenter, but the centres come from a Hough
        /// transform for circles of radius cirlceRadius, filtered by relativeIntensity, instead of
        /// from the image centre.
        /// </summary>
        public List<HashSet<Point>> SearchContourWithUnknownCenter_Original(Bitmap image, byte cirlceRadius, double relativeIntensity, byte minRadius, byte maxRadius, byte stepSize, bool max2min, bool meanDist, bool outlierDelete)
        {
            var averageImage = CalculationHelper.REDNeigh(image, 105, 200);

            #region Graustufen + Schwellwertoperation/Binarisierung + Keantendetektion
            var grey =
                new Grayscale(0.299, 0.587, 0.114).Apply(averageImage);
            averageImage.Dispose();

            new OtsuThreshold().ApplyInPlace(grey);

            new CannyEdgeDetector((byte)limitDark, (byte)limitLight, 1.35).ApplyInPlace(grey);
            #endregion

            #region Kreistransformation
            var circleTransform = new HoughCircleTransformation(cirlceRadius);
            circleTransform.ProcessImage(grey);
            #endregion

            #region Kreiszentren
            var houghCircles = circleTransform.GetCirclesByRelativeIntensity(relativeIntensity);

            // Centres closer than cirlceRadius + 5 to an earlier one are dropped, so each circle
            // yields one search.
            var middlePoints = AlgorithmsHelper.Instance.SearchMiddlePoints(cirlceRadius, houghCircles);
            #endregion

            var pollenPoints = meanDist ? SearchContourMean(image, grey, middlePoints, minRadius, maxRadius, stepSize, max2min, outlierDelete) : SearchContourGMM(image, grey, middlePoints, minRadius, maxRadius, stepSize, max2min, outlierDelete);
            grey.Dispose();

            return pollenPoints;
        }

        /// <summary>
        /// Averages the grey level over the 11x11 window around middle, clipped to the image, and
        /// stores it in averageLight. It passes only when the average lies strictly between the
        /// limits.
        /// </summary>
        private bool isDarkEnough(Bitmap bitmap, int lowLimit, int highLimit, Point middle)
        {
            var ret = false;
            int value = 0;
            int pixel = 0;

            //Area of 11x11 Pixel
            for (int x = middle.X - 5; x <= middle.X + 5; x++)
            {
                // Columns left of 0 are skipped, and the loop stops at the right edge because x
                // only grows; rows are clipped the same way.
                if (x < 0)
                    continue;

                if (x >= bitmap.Width)
                    break;

                for (int y = middle.Y - 5; y <= middle.Y + 5; y++)
                {
                    if (y < 0)
                        continue;

                    if (y >= bitmap.Height)
                        break;

                    var color = bitmap.GetPixel(x, y);
                    // Brightness is the truncated mean of R, G and B, read from the colour image
                    // rather than the edge map.
                    value += (int)((color.R + color.G + color.B) / 3.0);
                    pixel++;
                }
            }

            // pixel is 0 only when the whole window lies outside the image; then averageLight
            // keeps its earlier value and the test fails.
            if (pixel != 0)
            {
                var average = (double)value / pixel;
                averageLight = average;
                if (average < highLimit && average > lowLimit)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds one contour per centre that passed isDarkEnough and had at least one ray hit;
        /// other centres add no set. contours maps each ray angle in degrees to its hit, with (0,0)
        /// standing for a ray that found no edge.
        /// </summary>
        private List<HashSet<Point>> SearchContourMean(Bitmap colorImage, Bitmap cannyImg, List<Point> middlePoints, byte minRadius, byte maxRadius, byte stepSize, bool max2min, bool outlierDelete)
        {
            Point point = new Point();
            Point outerPoint = new Point();

            var contourList = new List<HashSet<Point>>();

            foreach (var middlePoint in middlePoints)
            {
                if (!isDarkEnough(colorImage, limitDark, limitLight, middlePoint))
                    continue;

                //Bereich von 0 - 360 Grad in Schritten von stepSize
                int counter1 = 0;
                double phi = 0;
                var contours = new Dictionary<int, Point>();

                int i = 0;
                int distance = 0;
                while (counter1 < 360)
                {
                    // point is the inner end of the ray at minRadius and outerPoint the outer end
                    // at maxRadius; the int casts truncate toward zero.
                    point.X = (int)(middlePoint.X + minRadius * (Math.Cos(phi)));
                    point.Y = (int)(middlePoint.Y + minRadius * (Math.Sin(phi)));

                    outerPoint.X = (int)(middlePoint.X + maxRadius * Math.Cos(phi));
                    outerPoint.Y = (int)(middlePoint.Y + maxRadius * Math.Sin(phi));

                    //Die äußeren Punkte müssen innerhalb unserer Canny-Bitmap liegen
                    if (outerPoint.X >= (cannyImg.Width) || outerPoint.Y > (cannyImg.Height - 1) || outerPoint.X < 0 || outerPoint.Y < 0)
                    {
                        // Only the outer end is checked. A ray whose outer end leaves the image
                        // records nothing, so that angle gets no contour point. Multiplying by
                        // 0.017453292519943295 turns the degree count into radians for Math.Cos
                        // and Math.Sin.
                        counter1 += stepSize;
                        phi = counter1 * 0.017453292519943295;
                        continue;
                    }

                    //Liste der Punkte die durch den Bresenhammer-Algo gefunden werden
                    var farList = max2min ? AlgorithmsHelper.Instance.BresenhamLine(cannyImg, outerPoint, point) : AlgorithmsHelper.Instance.BresenhamLine(cannyImg, point, outerPoint);
                    // With max2min the scan runs from the outer end inward and returns the
                    // outermost edge on the ray; otherwise it returns the innermost edge from
                    // minRadius outward.
                    if (farList.Count == 0)
                    {
                        contours.Add(counter1, new Point(0, 0));
                    }
                    else
                    {
                        //Suchradius
                        foreach (var goodPoint in farList)
                        {
                            contours.Add(counter1, goodPoint);
                            // distance sums the truncated centre-to-hit lengths, and i counts rays
                            // with a hit; together they give the mean below.
                            distance += (int)Math.Sqrt((middlePoint.X - goodPoint.X) * (middlePoint.X - goodPoint.X) +
                                                (middlePoint.Y - goodPoint.Y) * (middlePoint.Y - goodPoint.Y));
                        }
                        i++;
                    }

                    counter1 += stepSize;
                    phi = counter1 * 0.017453292519943295;
                }

                //Wenn es keine gültigen Kantenfindungen gab
                if (i == 0)
                {
                    //weiter in der äußeren Schleife
                    continue;
                }
                // Integer division truncates the mean. Example: hits at 30, 34 and 40 pixels give
                // 104 / 3 = 34.
                distance /= i;

                var contour = new HashSet<Point>();
                foreach (var cont in contours)
                {
                    // Rays with no edge are placed on the mean circle at their own angle.
                    if (cont.Value.X == 0 && cont.Value.Y == 0)
                    {
                        contour.Add(new Point(
                            (int)(middlePoint.X + distance * Math.Cos(cont.Key * 0.017453292519943295)),
                            (int)(middlePoint.Y + distance * Math.Sin(cont.Key * 0.017453292519943295))));
                        continue;
                    }

                    //Wenn der Punkt innerhalb der Mean-Circle-Distance ist -> als Kontur nehmen
                    if ((int)Math.Sqrt((middlePoint.X - cont.Value.X) * (middlePoint.X - cont.Value.X) +
                        (middlePoint.Y - cont.Value.Y) * (middlePoint.Y - cont.Value.Y)) > distance)
                    {
                        // A hit farther out than the mean is pulled in to the mean radius on the
                        // same angle. In the example, the 40-pixel hit becomes a point 34 pixels
                        // out, while the 30 and 34 hits stay as found.
                        contour.Add(new Point(
                            (int)(middlePoint.X + distance * Math.Cos(cont.Key * 0.017453292519943295)),
                            (int)(middlePoint.Y + distance * Math.Sin(cont.Key * 0.017453292519943295))));
                    }
                    else
                    {
                        //Anker für Zeichnung
                        contour.Add(cont.Value);
                    }
                }
                // With outlierDelete the set is thinned by the triangle test before it is added.
                if (outlierDelete) contour = AlgorithmsHelper.Instance.OutlierDelete(contour);
                contourList.Add(contour);
            }
            return contourList;
        }

        /// <summary>
        /// Same ray casting as SearchContourMean, but the common radius comes from GaussMixture
        /// over a histogram of hit distances instead of from their mean.
        /// </summary>
        private List<HashSet<Point>> SearchContourGMM(Bitmap colorImage, Bitmap cannyImg, List<Point> middlePoints, byte minRadius, byte maxRadius, byte stepSize, bool max2min, bool outlierDelete)
        {
            Point point = new Point();
            Point outerPoint = new Point();

            var contourList = new List<HashSet<Point>>();

            foreach (var middlePoint in middlePoints)
            {
                if (!isDarkEnough(colorImage, limitDark, limitLight, middlePoint))
                    continue;

                //Bereich von 0 - 360 Grad in Schritten von stepSize
                int currentStepStep = 0;
                double phi = 0;
                var contours = new Dictionary<int, Point>();

                int distanceAmount = 0;
                int passAmount = 0;

                // There is one bin per whole radius from minRadius to maxRadius, 26 bins for
                // 25..50. GaussMixture needs more than 3 bins, so maxRadius must exceed minRadius
                // by at least 3.
                var gaussFunc = new int[maxRadius - minRadius + 1];
                while (currentStepStep < 360)
                {
                    point.X = (int)(middlePoint.X + minRadius * (Math.Cos(phi)));
                    point.Y = (int)(middlePoint.Y + minRadius * (Math.Sin(phi)));

                    outerPoint.X = (int)(middlePoint.X + maxRadius * Math.Cos(phi));
                    outerPoint.Y = (int)(middlePoint.Y + maxRadius * Math.Sin(phi));

                    //Die äußeren Punkte müssen innerhalb unserer Canny-Bitmap liegen
                    if (outerPoint.X >= (cannyImg.Width) || outerPoint.Y > (cannyImg.Height - 1) || outerPoint.X < 0 || outerPoint.Y < 0)
                    {
                        //Ohne diese Anpassung kamen Fehler, sollte aber kaum vorkommen
                        currentStepStep += stepSize;
                        phi = currentStepStep * 0.017453292519943295;
                        continue;
                    }

                    //Liste der Punkte die durch den Bresenhammer-Algo gefunden werden
                    var farList = max2min ? AlgorithmsHelper.Instance.BresenhamLine(cannyImg, outerPoint, point) : AlgorithmsHelper.Instance.BresenhamLine(cannyImg, point, outerPoint);
                    if (farList.Count == 0)
                    {
                        contours.Add(currentStepStep, new Point(0, 0));
                    }
                    else
                    {
                        foreach (var goodPoint in farList)
                        {
                            contours.Add(currentStepStep, goodPoint);
                            //Ermittle Distanz für die Gauss-Kurve -> Index im Array steht für den Radius
                            var edgeDistance = (int)Math.Sqrt((middlePoint.X - goodPoint.X) * (middlePoint.X - goodPoint.X) +
                                (middlePoint.Y - goodPoint.Y) * (middlePoint.Y - goodPoint.Y));

                            // Truncated distances can fall just outside the ray range, so they are
                            // clamped into the first or last bin.
                            if (edgeDistance < minRadius) edgeDistance = minRadius;
                            if (edgeDistance > maxRadius) edgeDistance = maxRadius;

                            gaussFunc[edgeDistance - minRadius] += 1;
                        }
                        passAmount++;
                    }

                    currentStepStep += stepSize;
                    phi = currentStepStep * 0.017453292519943295;
                }

                //Wenn es keine gültigen Kantenfindungen gab
                if (passAmount == 0)
                {
                    //weiter in der äußeren Schleife
                    continue;
                }

                //Gaußsche Summe bilden
                var distance = CalculationHelper.Instance.GaussMixture(gaussFunc) + minRadius;

                // distance is GaussMixture's split index shifted back to a radius; for example, a
                // split at bin 9 gives 25 + 9 = 34 pixels. Rays with no edge and hits beyond that
                // radius are then moved onto that circle, as in SearchContourMean.
                var contour = new HashSet<Point>();
                foreach (var cont in contours)
                {
                    if (cont.Value.X == 0 && cont.Value.Y == 0)
                    {
                        contour.Add(new Point(
                            (int)(middlePoint.X + distance * Math.Cos(cont.Key * 0.017453292519943295)),
                            (int)(middlePoint.Y + distance * Math.Sin(cont.Key * 0.017453292519943295))));
                        continue;
                    }

                    //Wenn der Punkt innerhalb der Gauss-Distance ist -> als Kontur nehmen
                    contour.Add((int)Math.Sqrt((middlePoint.X - cont.Value.X) * (middlePoint.X - cont.Value.X) +
                        (middlePoint.Y - cont.Value.Y) * (middlePoint.Y - cont.Value.Y)) > distance ?
                        new Point(
                        (int)(middlePoint.X + distance * Math.Cos(cont.Key * 0.017453292519943295)),
                        (int)(middlePoint.Y + distance * Math.Sin(cont.Key * 0.017453292519943295))) : cont.Value);
                }
                if (outlierDelete) contour = AlgorithmsHelper.Instance.OutlierDelete(contour);
                contourList.Add(contour);
            }
            return contourList;
        }
        #endregion
    }
}
