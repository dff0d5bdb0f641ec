/*
 * Exercises MPOImage through real files: each test instance creates its own temporary folder,
 * writes JPEG or PNG inputs there, loads them with MPOImage, and samples pixels of the left, right
 * and side-by-side stereo images. Helpers build two-coloured bitmaps and JPEG bytes. Colours are
 * compared with a tolerance where JPEG encoding may shift them, and compared exactly where the
 * inputs are PNG. Pair writes .jpl/.jpr files beside a .mpo name that is never created. Dispose
 * removes the folder after each test.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using dorleNia.ImageProcessing.MPOImage;
using Xunit;

namespace dorleNia.Tests
{
    public class MPOImageTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so every test class instance (xUnit
        /// creates one per test) gets a separate folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "mpo" + Guid.NewGuid().ToString("N"));

        public MPOImageTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Recursive deletion also removes every file the tests wrote.
            Directory.Delete(dir, true);
        }

        /// <summary>An image whose left half has one colour and right half another.</summary>
        static Bitmap Halves(int width, int height, Color left, Color right)
        {
            var bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(bitmap))
            {
                // The whole bitmap is cleared to the right colour, then the left half is painted
                // over; for width 40 the left colour covers x 0 to 19, so x=5 reads left and x=35
                // reads right.
                g.Clear(right);
                using (var brush = new SolidBrush(left)) g.FillRectangle(brush, 0, 0, width / 2, height);
            }
            return bitmap;
        }

        static byte[] Jpeg(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        static bool Near(Color expected, Color actual)
        {
            // A difference below 40 on each channel absorbs JPEG loss; for example red decoded as
            // 250,10,5 still matches 255,0,0.
            return Math.Abs(expected.R - actual.R) < 40 && Math.Abs(expected.G - actual.G) < 40 && Math.Abs(expected.B - actual.B) < 40;
        }

        static Color At(Image image, int x, int y)
        {
            // The cast throws InvalidCastException if the image is not a Bitmap.
            return ((Bitmap)image).GetPixel(x, y);
        }

        /// <summary>A .jpl/.jpr pair (PNG content, for exact colours) beside name.mpo.</summary>
        string Pair(string name, Bitmap left, Bitmap right)
        {
            // Save writes the requested format whatever the extension, so these .jpl/.jpr files
            // hold lossless PNG data.
            left.Save(Path.Combine(dir, name + ".jpl"), ImageFormat.Png);
            right.Save(Path.Combine(dir, name + ".jpr"), ImageFormat.Png);
            return Path.Combine(dir, name + ".mpo");
        }

        [Fact]
        public void StereoImagesAreReadFromMpoSideBySideAndPairFiles()
        {
            string mpo = Path.Combine(dir, "camera.mpo");
            // Two JPEG-encoded 40x30 frames, red and blue, are written one after the other into a
            // single file.
            byte[] left = Jpeg(new Bitmap(40, 30).Fill(Color.Red)), right = Jpeg(new Bitmap(40, 30).Fill(Color.Blue));
            using (var stream = File.Create(mpo))
            {
                stream.Write(left, 0, left.Length);
                stream.Write(right, 0, right.Length);
            }

            var image = new MPOImage(mpo);
            Assert.Equal(2, image.NumberOfImages());
            Assert.Equal(40, image.Width());
            Assert.Equal(30, image.Height());
            // The stereo image puts the halves side by side: 40 + 40 gives width 80.
            Assert.Equal(new Size(80, 30), image.stereoImage.Size);
            // x=10 falls in the left half and x=70 in the right half, which spans x 40 to 79.
            Assert.True(Near(Color.Red, At(image.stereoImage, 10, 10)) && Near(Color.Blue, At(image.stereoImage, 70, 10)));

            // The flag is set before Read, and the expected colours come out reversed.
            var crossEyed = new MPOImage { swapLeftAndRight = true };
            Assert.True(crossEyed.Read(mpo));
            Assert.True(Near(Color.Blue, At(crossEyed.stereoImage, 10, 10)) && Near(Color.Red, At(crossEyed.stereoImage, 70, 10)));

            Assert.True(Near(Color.Red, At(MPOImage.GetPreviewImage(mpo), 5, 5)));
            // A size of 20 yields 20x15, keeping the 40:30 aspect ratio.
            Assert.Equal(new Size(20, 15), MPOImage.GetPreviewImage(mpo, 20).Size);

            // A plain photo serves as both halves; a file that cannot be decoded is handed on as an error.
            string photo = Path.Combine(dir, "photo.jpg"), broken = Path.Combine(dir, "broken.mpo");
            File.WriteAllBytes(photo, left);
            // The bytes open like a JPEG start-of-image and APP0 marker but stop after three more
            // bytes, so decoding cannot succeed.
            File.WriteAllBytes(broken, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
            using (FileManagerGUITests.Answer(FileManagerGUITests.Press("OK")))
            {
                var single = new MPOImage(photo);
                Assert.Equal(1, single.NumberOfImages());
                Assert.True(Near(Color.Red, At(single.rightImage, 5, 5)));
                // With one frame the stereo image stays 40x30 instead of doubling in width.
                Assert.Equal(new Size(40, 30), single.stereoImage.Size);
            }
            using (FileManagerGUITests.Answer(FileManagerGUITests.Press("OK")))
                Assert.ThrowsAny<ArgumentException>(() => new MPOImage().Read(broken));

            // The copy is independent of the original.
            var copy = new MPOImage(image);
            copy.flipHorizontal();
            Assert.False(image.swapLeftAndRight);
            Assert.True(Near(Color.Red, At(image.stereoImage, 10, 10)));

            string sbs = Path.Combine(dir, "sbs.png");
            // An 80x30 PNG with lime on the left and yellow on the right; x=20 is the middle of
            // each 40-pixel half after splitting.
            Halves(80, 30, Color.Lime, Color.Yellow).Save(sbs, ImageFormat.Png);
            var sideBySide = new MPOImage();
            sideBySide.ReadAsSBS(sbs);
            Assert.Equal(2, sideBySide.NumberOfImages());
            Assert.Equal(40, sideBySide.Width());
            Assert.Equal(Color.Lime.ToArgb(), At(sideBySide.leftImage, 20, 10).ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), At(sideBySide.rightImage, 20, 10).ToArgb());

            // A .jpl/.jpr pair beside the named file takes priority.
            string pair = Pair("camera", Halves(40, 30, Color.Lime, Color.Lime), Halves(40, 30, Color.Yellow, Color.Yellow));
            var fromPair = new MPOImage();
            Assert.False(fromPair.Read(pair));
            Assert.Equal(Color.Lime.ToArgb(), At(fromPair.stereoImage, 10, 10).ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), At(fromPair.stereoImage, 70, 10).ToArgb());
        }

        [Fact]
        public void SavedPairIsReadBack()
        {
            var image = new MPOImage(Pair("in", Halves(40, 30, Color.Red, Color.Red), Halves(40, 30, Color.Blue, Color.Blue)));
            // SaveImageSet derives out.jpl and out.jpr from this name, as the next assertion
            // checks.
            image.filename = Path.Combine(dir, "out.mpo");
            image.SaveImageSet();
            Assert.True(File.Exists(Path.Combine(dir, "out.jpl")) && File.Exists(Path.Combine(dir, "out.jpr")));

            var back = new MPOImage(Path.Combine(dir, "out.mpo"));
            Assert.True(Near(Color.Red, At(back.leftImage, 20, 15)));
            Assert.True(Near(Color.Blue, At(back.rightImage, 20, 15)));
        }

        [Fact]
        public void EditsChangeBothHalves()
        {
            // Both images get grey (100) on the left half and light (150) on the right.
            var grey = Color.FromArgb(100, 100, 100);
            var light = Color.FromArgb(150, 150, 150);
            string file = Pair("edit", Halves(40, 30, grey, light), Halves(40, 30, grey, light));
            var image = new MPOImage(file);

            image.changeBrightness(20);
            Assert.Equal(Color.FromArgb(151, 151, 151).ToArgb(), At(image.leftImage, 5, 5).ToArgb());
            Assert.Equal(Color.FromArgb(151, 151, 151).ToArgb(), At(image.rightImage, 5, 5).ToArgb());
            image.changeBrightness(-20);
            image.changeContrast(100);
            // Contrast 100 spreads the halves apart: the 100 half must drop below 80 and the 150
            // half rise above 170.
            Assert.True(At(image.leftImage, 5, 5).R < 80 && At(image.leftImage, 35, 5).R > 170);
            image.changeContrast(-50);

            // A fresh load discards the brightness and contrast edits made above.
            image = new MPOImage(file);
            var patch = new Bitmap(4, 4).Fill(Color.FromArgb(200, 100, 50));
            var tinted = new MPOImage(Pair("tint", Halves(40, 30, Color.FromArgb(200, 100, 50), grey), Halves(40, 30, grey, grey)));
            // The patch colour equals the tinted image's left-half colour, so after balancing on
            // it that area should come out near white.
            tinted.changeWhiteBalance(patch);
            Assert.True(Near(Color.White, At(tinted.leftImage, 5, 5)), At(tinted.leftImage, 5, 5).ToString());

            image.flipHorizontal();
            // Flipping horizontally also toggles swapLeftAndRight; x=5 now shows the light colour
            // that was on the right.
            Assert.True(image.swapLeftAndRight);
            Assert.Equal(light.ToArgb(), At(image.leftImage, 5, 5).ToArgb());
            Assert.Equal(light.ToArgb(), At(image.stereoImage, 5, 5).ToArgb());
            image.flipHorizontal();

            // 30x40 images whose top 20 rows are light and bottom rows grey; after flipVertical
            // y=5 reads grey and y=35 light.
            var top = new MPOImage(Pair("top", Halves(30, 40, grey, grey).WithTopHalf(light), Halves(30, 40, grey, grey).WithTopHalf(light)));
            top.flipVertical();
            Assert.Equal(grey.ToArgb(), At(top.leftImage, 5, 5).ToArgb());
            Assert.Equal(light.ToArgb(), At(top.leftImage, 5, 35).ToArgb());

            image.rotate(180);
            Assert.Equal(new Size(40, 30), image.leftImage.Size);
            // After 180 degrees the light half moves to the left and grey to the right, while the
            // size stays 40x30.
            Assert.True(Near(light, At(image.leftImage, 5, 15)) && Near(grey, At(image.rightImage, 35, 15)));

            image.rotateWithoutCropping(30);
            Assert.Equal(new Size(40, 30), image.leftImage.Size);
            // Rotating by 30 degrees keeps the size, and the uncovered corners are filled with
            // white.
            Assert.Equal(Color.White.ToArgb(), At(image.leftImage, 0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), At(image.rightImage, 39, 29).ToArgb());

            image = new MPOImage(file);
            image.addText(new Rectangle(5, 5, 30, 20), "W", Color.Black, 6);
            int leftMost = FirstDark(image.leftImage), rightMost = FirstDark(image.rightImage);
            // FirstDark finds the leftmost column with R below 50, which only the black text
            // reaches; the left image's text starts 6 pixels right of the right image's, matching
            // the last argument.
            Assert.Equal(6, leftMost - rightMost);

            // Each half gets its own 20x10 crop rectangle, so the stereo image becomes 40x10.
            image.CropImages(new Rectangle(0, 0, 20, 10), new Rectangle(10, 10, 20, 10));
            Assert.Equal(new Size(20, 10), image.leftImage.Size);
            Assert.Equal(new Size(40, 10), image.stereoImage.Size);

            image.ResizeImages();
            Assert.Equal(10, image.Width());
            Assert.Equal(new Size(10, 10), image.leftImage.Size);
            // After ResizeImages each half is 10x10 and the stereo image 20x10.
            Assert.Equal(new Size(20, 10), image.stereoImage.Size);
        }

        static int FirstDark(Image image)
        {
            // Columns are scanned outermost, so the first hit is the smallest x; -1 means no dark
            // pixel.
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (At(image, x, y).R < 50) return x;
            return -1;
        }
    }

    static class BitmapFill
    {
        public static Bitmap Fill(this Bitmap bitmap, Color colour)
        {
            // The same bitmap is returned so that creation and filling chain in one expression.
            using (var g = Graphics.FromImage(bitmap)) g.Clear(colour);
            return bitmap;
        }

        public static Bitmap WithTopHalf(this Bitmap bitmap, Color colour)
        {
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(colour))
                g.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height / 2);
            return bitmap;
        }
    }
}
