/*
 * Tests the pollen image-processing helpers on synthetic 24 bpp pictures of discs on a plain
 * ground, so expected outlines, colours and counts follow from known geometry. Picture builds
 * every input, and Distance checks that found points lie on a ring around a known centre. The
 * tests cover the ray-based outline search with its GMM and Hough variants, the line and centre
 * helpers, colour contrast scores and masks, and histogram splitting with binarisation. They also
 * cover overview composites, circular crops, focus stacking and extraction of the largest blob.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using dorleNia.ImageProcessing;
using Xunit;

namespace dorleNia.Tests
{
    public class ImageProcessingTests
    {
        /// <summary>
        /// Hides Color.DarkRed inside this class behind a lighter red whose components (150, 40,
        /// 40) the light and mask assertions rely on.
        /// </summary>
        static readonly Color DarkRed = Color.FromArgb(150, 40, 40);

        /// <summary>A 24 bpp picture (as a JPEG photo loads) filled with background and the given discs.</summary>
        internal static Bitmap Picture(int width, int height, Color background, Color disc, int radius, params Point[] centres)
        {
            // 24 bpp has no alpha channel, so every pixel stays opaque.
            var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(disc))
            {
                g.Clear(background);
                // Discs are filled in the order given, later ones over earlier ones, and with no
                // centres only the background remains.
                foreach (var c in centres) g.FillEllipse(brush, c.X - radius, c.Y - radius, 2 * radius, 2 * radius);
            }
            return bitmap;
        }

        static double Distance(Point a, Point b)
        {
            // Euclidean distance in pixels, used to check that points lie within a band around a
            // disc centre.
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        static int CountPixels(Bitmap bitmap, Func<Color, bool> test)
        {
            int n = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (test(bitmap.GetPixel(x, y))) n++;
            return n;
        }

        [Fact]
        public void RayBurnerDrawsTheOutlineAroundTheCentreDisc()
        {
            var centre = new Point(80, 80);
            var burner = new RayBurner(20, 100);
            var result = burner.DoIt(Picture(160, 160, Color.White, DarkRed, 35, centre), out double averageLight);

            // Each pixel's grey is truncated before averaging: (150 + 40 + 40) / 3 gives 76.
            Assert.Equal(76, averageLight);
            // The next image's centre is too bright to search, and its own light is reported.
            burner.DoIt(Picture(160, 160, Color.White, Color.White, 0), out double nextLight);
            // The burner is reused, yet the first image's 76 does not carry into this value.
            Assert.Equal(255, nextLight);
            // The outline pen is (0, 14, 255): bluish pixels appear only where it was drawn, on the rim.
            int outline = 0;
            for (int x = 0; x < result.Width; x++)
                for (int y = 0; y < result.Height; y++)
                {
                    Color c = result.GetPixel(x, y);
                    // Blue above 200 with red below 100 matches the pen but not the white ground
                    // (red 255) or the disc (blue 40).
                    if (c.B > 200 && c.R < 100)
                    {
                        outline++;
                        // The disc radius is 35, so the band from 25 to 45 allows ten pixels
                        // either side of the rim.
                        Assert.InRange(Distance(new Point(x, y), centre), 25, 45);
                    }
                }
            // A circle of radius 35 is about 220 pixels round, so more than 50 rules out a few
            // stray marks.
            Assert.True(outline > 50, "outline pixels: " + outline);
        }

        [Fact]
        public void GmmFallbackFindsTheRimAndTooBrightCentresAreSkipped()
        {
            var centre = new Point(80, 80);
            var burner = new RayBurner(20, 100);
            var contours = burner.SearchContourWithUnknownCenter(Picture(160, 160, Color.White, DarkRed, 35, centre), 35, 0.7, 25, 50, 40, false, false, true);
            // One disc gives exactly one contour.
            Assert.Single(contours);
            Assert.True(contours[0].Count > 5);
            // Edges beyond the split radius that GaussMixture finds are pulled in to it.
            Assert.All(contours[0], p => Assert.InRange(Distance(p, centre), 24, 37));

            // A centre brighter than limitLight is not searched.
            var light = Picture(160, 160, Color.White, Color.FromArgb(200, 150, 150), 35, centre);
            Assert.Empty(burner.SearchContourWithUnknownCenter(light, 35, 0.7, 25, 50, 40, false, true, true));
        }

        [Fact]
        public void HoughCentresGiveOneOutlineEachAndAreMarked()
        {
            var left = new Point(75, 80);
            var right = new Point(225, 80);
            // The centres are 150 apart, far more than 35 + 5, so they are not merged into one.
            var picture = Picture(300, 160, Color.White, DarkRed, 35, left, right);
            var contours = new RayBurner(20, 100).SearchContourWithUnknownCenter_Original(picture, 35, 0.7, 25, 50, 40, false, true, true);

            Assert.Equal(2, contours.Count);
            foreach (var contour in contours)
            {
                var mean = new Point((int)contour.Average(p => p.X), (int)contour.Average(p => p.Y));
                // Each contour's mean point must lie within 6 pixels of one of the two discs.
                Assert.True(Distance(mean, left) < 6 || Distance(mean, right) < 6, "contour centre " + mean);
            }

            // DrawPollenMiddlePoint reads from a path, so the picture is written to a temporary
            // file first.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            picture.Save(file, ImageFormat.Png);
            try
            {
                var marked = DrawHelper.Instance.DrawPollenMiddlePoint(file, new List<Point> { left, right });
                // The marked centre pixel is pure red (255, 0, 0).
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), marked.GetPixel(left.X, left.Y).ToArgb());
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), marked.GetPixel(right.X, right.Y).ToArgb());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void HelpersKeepTheirRules()
        {
            // Bresenham returns only the first edge pixel on the way.
            var edges = Picture(20, 20, Color.Black, Color.White, 0);
            // Two edge pixels lie on row 2, at x = 5 and x = 9.
            edges.SetPixel(5, 2, Color.White);
            edges.SetPixel(9, 2, Color.White);
            Assert.Equal(new[] { new Point(5, 2) }, AlgorithmsHelper.Instance.BresenhamLine(edges, new Point(1, 2), new Point(15, 2)));
            // Row 8 has no edge pixel, so the result is empty.
            Assert.Empty(AlgorithmsHelper.Instance.BresenhamLine(edges, new Point(1, 8), new Point(15, 8)));

            // Centres closer than radius + 5 are merged into the first one.
            var circles = new[] { new AForge.Imaging.HoughCircle(10, 10), new AForge.Imaging.HoughCircle(49, 10), new AForge.Imaging.HoughCircle(50, 10) };
            // The point (49, 10) is 39 from (10, 10), under 35 + 5 = 40, so it is merged; (50, 10)
            // is exactly 40 away and is kept, which shows the limit is strict.
            Assert.Equal(new[] { new Point(10, 10), new Point(50, 10) }, AlgorithmsHelper.Instance.SearchMiddlePoints(35, circles));

            // A point that leaves the ring is dropped, the last one too; two points make no triple.
            var ring = new[] { new Point(130, 100), new Point(121, 121), new Point(100, 130), new Point(79, 121), new Point(70, 100), new Point(79, 79), new Point(100, 70) };
            // The ring points lie about 30 from (100, 100), while (157, 43) lies about 81 away.
            var pruned = AlgorithmsHelper.Instance.OutlierDelete(new HashSet<Point>(ring.Concat(new[] { new Point(157, 43) })));
            Assert.Equal(ring, pruned);
            // Two points are returned unchanged.
            Assert.Equal(2, AlgorithmsHelper.Instance.OutlierDelete(new HashSet<Point>(ring.Take(2))).Count);
        }

        [Fact]
        public void ContrastScoresFollowTheirColour()
        {
            var red = Picture(120, 120, Color.White, Color.FromArgb(180, 40, 40), 30, new Point(60, 60));
            var blue = Picture(120, 120, Color.White, Color.FromArgb(40, 40, 180), 30, new Point(60, 60));
            var white = Picture(120, 120, Color.White, Color.White, 0);

            Assert.True(BitmapOperations.ContrastRed(red) > 0);
            Assert.Equal(0, BitmapOperations.ContrastRed(blue));
            // The disc's red of 180 is below the bound of 200, so it is kept and scored.
            Assert.True(BitmapOperations.ContrastRed2(red, 110, 200) > 0);
            // Red above factor2 is whitened, so nothing is left to score.
            Assert.Equal(0, BitmapOperations.ContrastRed2(red, 110, 150));
            Assert.True(BitmapOperations.ContrastBlue(blue) > 0);
            Assert.Equal(0, BitmapOperations.ContrastBlue(red));
            Assert.True(BitmapOperations.ContrastBlue2(blue) > 0);
            // On the same picture, Binarize gives the same score as ContrastRed.
            Assert.Equal(BitmapOperations.ContrastRed(red), BitmapOperations.Binarize(red));

            Assert.True(BitmapOperations.Contrast1(red, 1) > 0);
            // A uniform picture has no steps between pixels, so its score is 0.
            Assert.Equal(0, BitmapOperations.Contrast1(white, 1));
            Assert.True(BitmapOperations.ContrastFastAlt(red, 1, 0, 255, -1) > 0);
            Assert.True(BitmapOperations.Contrast(red, 1, 0, 255, -1, false) > 0);
            Assert.Equal(0, BitmapOperations.Contrast(white, 1, 0, 255, -1, false));

            // The marked score paints orange where a step stays below maxThreshold, yellow where a
            // pixel falls within lower..upper.
            BitmapOperations.Contrast(white, 1, 0, -1, 1, true);
            // On the uniform picture every step is zero, so the tested ground pixel is painted
            // orange in place.
            Assert.Equal(Color.Orange.ToArgb(), white.GetPixel(30, 30).ToArgb());
            // This runs on the picture already painted orange, and with the range 0 to 255 any
            // pixel value falls inside, so the pixel is repainted yellow.
            BitmapOperations.Contrast(white, 1, 0, 255, 0, true);
            Assert.Equal(Color.Yellow.ToArgb(), white.GetPixel(30, 30).ToArgb());
        }

        [Fact]
        public void ColourMasksKeepTheirColourAndWhitenTheRest()
        {
            var grey = Color.FromArgb(100, 100, 100);
            var red = Color.FromArgb(180, 40, 40);
            var blue = Color.FromArgb(40, 40, 180);
            // Every pixel starts as grey 100, apart from the two set just after.
            var picture = Picture(20, 20, grey, grey, 0);
            picture.SetPixel(5, 5, red);
            picture.SetPixel(12, 12, blue);

            var masked = BitmapOperations.RED(picture);
            Assert.Equal(red.ToArgb(), masked.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), masked.GetPixel(12, 12).ToArgb());

            masked = BitmapOperations.BLUE(picture);
            Assert.Equal(blue.ToArgb(), masked.GetPixel(12, 12).ToArgb());
            Assert.Equal(Color.White.ToArgb(), masked.GetPixel(5, 5).ToArgb());

            // The neighbour rules keep the pixels next to a matching one.
            masked = BitmapOperations.REDNeigh(picture, 110, 200);
            Assert.Equal(red.ToArgb(), masked.GetPixel(5, 5).ToArgb());
            // The diagonal neighbour (6, 6) keeps its grey, while (8, 8), three pixels away, is
            // whitened.
            Assert.Equal(grey.ToArgb(), masked.GetPixel(6, 6).ToArgb());
            Assert.Equal(Color.White.ToArgb(), masked.GetPixel(8, 8).ToArgb());
            // A bound of 150 is below the pixel's red of 180, so even the red pixel is whitened.
            Assert.Equal(Color.White.ToArgb(), BitmapOperations.REDNeigh(picture, 110, 150).GetPixel(5, 5).ToArgb());

            masked = BitmapOperations.BLUENeigh(picture);
            Assert.Equal(blue.ToArgb(), masked.GetPixel(12, 12).ToArgb());
            // The neighbour (11, 11) comes back blue even though it was grey in the input.
            Assert.Equal(blue.ToArgb(), masked.GetPixel(11, 11).ToArgb());
            Assert.Equal(Color.White.ToArgb(), masked.GetPixel(5, 5).ToArgb());

            // The pollen search's own mask, on the same 24 bpp input.
            masked = CalculationHelper.REDNeigh(picture, 105, 200);
            Assert.Equal(red.ToArgb(), masked.GetPixel(5, 5).ToArgb());
            Assert.Equal(Color.White.ToArgb(), masked.GetPixel(8, 8).ToArgb());
        }

        [Fact]
        public void GmmBinarisesAndSplitsTheHistogram()
        {
            // A grey disc on a lighter ground, both above 128 and each spread over five levels: the
            // split of the two peaks, not a fixed level, decides.
            var picture = new Bitmap(40, 40, PixelFormat.Format24bppRgb);
            int disc = 0;
            for (int x = 0; x < 40; x++)
                for (int y = 0; y < 40; y++)
                {
                    // A disc of radius 10; pixels exactly on the circle count as ground.
                    bool inside = (x - 20) * (x - 20) + (y - 20) * (y - 20) < 100;
                    if (inside) disc++;
                    // (x + y) % 5 - 2 spreads each tone over five levels, 148 to 152 inside and
                    // 228 to 232 outside.
                    int grey = (inside ? 150 : 230) + (x + y) % 5 - 2;
                    picture.SetPixel(x, y, Color.FromArgb(grey, grey, grey));
                }
            // The result is an 8 bpp indexed picture in which the disc becomes 0 and the ground
            // 255.
            var binary = BitmapOperations.GMMApplyInPlace(picture);
            Assert.Equal(PixelFormat.Format8bppIndexed, binary.PixelFormat);

            int[] histogram = BitmapOperations.HistogramCalculator(binary);
            Assert.Equal(40 * 40, histogram.Sum());
            Assert.Equal(disc, histogram[0]);
            Assert.Equal(40 * 40 - disc, histogram[255]);
            // Both histogram implementations agree on the binary picture.
            Assert.Equal(histogram, CalculationHelper.Instance.HistogramCalculator(binary));

            // A sub-rectangle binarises its own rows and leaves the others as they were.
            var ramp = Picture(256, 10, Color.FromArgb(100, 100, 100), Color.FromArgb(100, 100, 100), 0);
            using (var g = Graphics.FromImage(ramp)) g.FillRectangle(new SolidBrush(Color.FromArgb(200, 200, 200)), 128, 0, 128, 10);
            // The coefficients sum to 1, so the grey halves stay 100 and 200 in the 8 bpp result.
            ramp = new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721).Apply(ramp);
            // A static setting, so it stays in effect for later calls in the same run.
            BitmapOperations.GMMThreshold = 128;
            // The rectangle covers rows 2 to 5 only.
            BitmapOperations.GMMApplyInPlace(ramp, new Rectangle(0, 2, 256, 4));
            var data = ramp.LockBits(new Rectangle(0, 0, 256, 10), ImageLockMode.ReadOnly, ramp.PixelFormat);
            var bytes = new byte[data.Stride * 10];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            ramp.UnlockBits(data);
            // For 8 bpp data the byte for (x, y) sits at y × stride + x, so offsets 10 and 200
            // sample each half; rows 1 and 6 keep 100 and 200, and rows 2 and 5 become 0 and 255.
            Assert.Equal(new[] { 100, 200, 0, 255, 0, 255, 100, 200 },
                new[] { 1, 2, 5, 6 }.SelectMany(y => new[] { bytes[y * data.Stride + 10], bytes[y * data.Stride + 200] }).Select(v => (int)v));

            var twoPeaks = new int[20];
            twoPeaks[3] = 10; twoPeaks[4] = 20; twoPeaks[5] = 10;
            twoPeaks[14] = 10; twoPeaks[15] = 20; twoPeaks[16] = 10;
            // The peaks sit at levels 4 and 15, so the split must fall between them.
            Assert.InRange(BitmapOperations.GaussMixture(twoPeaks), 5, 13);
            Assert.InRange(CalculationHelper.Instance.GaussMixture(twoPeaks), 5, 13);
            // A three-bin histogram is rejected with ArgumentException by both implementations.
            Assert.Throws<ArgumentException>(() => BitmapOperations.GaussMixture(new int[3]));
            Assert.Throws<ArgumentException>(() => CalculationHelper.Instance.GaussMixture(new int[3]));
        }

        [Fact]
        public void OverviewCompositesPlaceTheImages()
        {
            var colours = new[] { Color.Red, Color.Lime, Color.Blue, Color.Yellow };
            var files = colours.Select(c =>
            {
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
                Picture(40, 30, c, c, 0).Save(file, ImageFormat.Png);
                return file;
            }).ToArray();
            try
            {
                // Reads one pixel from a composite as ARGB, casting it to Bitmap.
                Func<Image, int, int, int> at = (image, x, y) => ((Bitmap)image).GetPixel(x, y).ToArgb();
                var four = BitmapOperations.CreateImagesFrom4Images(files[0], files[1], files[2], files[3]);
                // Two 40×30 images per side plus one pixel gives 81×61.
                Assert.Equal(new Size(81, 61), four.Size);
                // The second file goes top-left, the first bottom-left, the fourth top-right and
                // the third bottom-right.
                Assert.Equal(new[] { Color.Lime, Color.Red, Color.Yellow, Color.Blue }.Select(c => c.ToArgb()),
                    new[] { at(four, 10, 10), at(four, 10, 50), at(four, 60, 10), at(four, 60, 50) });
                // The underscore variant must place the images in the same quadrants.
                var fourOld = BitmapOperations.CreateImagesFrom4Images_(files[0], files[1], files[2], files[3]);
                Assert.Equal(new[] { at(four, 10, 10), at(four, 10, 50), at(four, 60, 10), at(four, 60, 50) },
                    new[] { at(fourOld, 10, 10), at(fourOld, 10, 50), at(fourOld, 60, 10), at(fourOld, 60, 50) });

                var three = BitmapOperations.CreateImagesFrom3Images(files[0], files[1], files[2]);
                Assert.Equal(Color.Blue.ToArgb(), at(three, 60, 50));
                // With three images the top-right quadrant is left black.
                Assert.Equal(Color.Black.ToArgb(), at(three, 60, 10));
                var two = BitmapOperations.CreateImagesFrom2Images(files[0], files[1]);
                Assert.Equal(new[] { Color.Lime.ToArgb(), Color.Red.ToArgb() }, new[] { at(two, 10, 10), at(two, 10, 50) });
                var one = BitmapOperations.CreateImagesFrom1Images(files[0]);
                // A single image still gets the full 81×61 canvas and sits bottom-left.
                Assert.Equal(new Size(81, 61), one.Size);
                Assert.Equal(Color.Red.ToArgb(), at(one, 10, 50));

                // 800×600 fitted into 400×400 keeps its 4:3 ratio, giving 400×300.
                Assert.Equal(new Size(400, 300), BitmapOperations.resizeImage(new Bitmap(800, 600), new Size(400, 400)).Size);
            }
            finally
            {
                foreach (var file in files) File.Delete(file);
            }
        }

        [Fact]
        public void CropImageCutsACircleAndAveragesItsColour()
        {
            var colour = Color.FromArgb(200, 100, 50);
            var cropped = BitmapOperations.CropImage(Picture(100, 60, colour, colour, 0), 50, out Color average);
            // Asking for 50 on a 100×60 picture gives 60×60, the full height of the picture.
            Assert.Equal(new Size(60, 60), cropped.Size);
            Assert.Equal(colour.ToArgb(), average.ToArgb());
            // The corner lies outside the circle and is fully transparent.
            Assert.Equal(0, ((Bitmap)cropped).GetPixel(0, 0).A);
        }

        [Fact]
        public void StackResultTakesTheSharpestFrame()
        {
            var flat = Picture(10, 10, Color.Gray, Color.Gray, 0);
            var sharp = Picture(10, 10, Color.Gray, Color.Gray, 0);
            for (int x = 0; x < 10; x++)
                for (int y = 0; y < 10; y++)
                    if ((x + y) % 2 == 0) sharp.SetPixel(x, y, Color.White);

            var result = BitmapOperations.StackResult(new[] { flat, sharp });
            // Where (x + y) is even the sharp frame is white, so (4, 4) is taken from it and (4,
            // 5) stays grey.
            Assert.Equal(Color.White.ToArgb(), result.GetPixel(4, 4).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), result.GetPixel(4, 5).ToArgb());
            // (0, 0) is white in the sharp frame yet comes out grey, so this border pixel is not
            // taken from the sharp frame.
            Assert.Equal(Color.Gray.ToArgb(), result.GetPixel(0, 0).ToArgb());

            // The step above is taken straight up, not from the diagonal.
            var above = Picture(5, 5, Color.FromArgb(100, 100, 100), Color.Black, 0);
            above.SetPixel(2, 1, Color.FromArgb(200, 200, 200));
            var diagonal = Picture(5, 5, Color.FromArgb(50, 50, 50), Color.Black, 0);
            diagonal.SetPixel(1, 1, Color.FromArgb(250, 250, 250));
            // At (2, 2) the step straight up is 100 in the above frame and 0 in the diagonal
            // frame, whose 200 step lies on the diagonal, so the pixel comes from above with red
            // 100.
            Assert.Equal(100, BitmapOperations.StackResult(new[] { above, diagonal }).GetPixel(2, 2).R);
        }

        [Fact]
        public void BiggestBlobIsCutOut()
        {
            var picture = Picture(50, 50, Color.Black, Color.Black, 0);
            using (var g = Graphics.FromImage(picture))
            {
                g.FillRectangle(Brushes.White, 5, 5, 12, 10);
                g.FillRectangle(Brushes.White, 30, 30, 3, 3);
            }
            var blob = BitmapOperations.BiggestBlob(picture);
            // The 12×10 rectangle outweighs the 3×3 square, and the cut-out matches its size.
            Assert.Equal(new Size(12, 10), blob.Size);
            Assert.Equal(Color.White.ToArgb(), blob.GetPixel(6, 5).ToArgb());
        }
    }
}
