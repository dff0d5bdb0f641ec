/*
 * Exercises the image-storage class inside a temporary root folder that is unique to each test and
 * that Dispose deletes with all its contents. The tests create slide folders laid out as root,
 * date, process, slide and name. They save bitmaps whose file names encode lane, frame, focus,
 * contrast and red contrast, then read those fields and folder parts back with the static readers.
 * They also swap lane and frame across a folder and count result rows per image from a
 * semicolon-separated CSV file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Xunit;

// FileManager.useJPGFormat is static and the window tests share one roaming folder setting.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dorleNia.Tests
{
    using FileManager = dorleNia.FileManager.FileManager;

    public class FileManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own GUID folder and
        /// Dispose removes only that folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "fm" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Formatted as yyyyMMdd, the form the date folder and result file names are expected to
        /// take.
        /// </summary>
        readonly string today = DateTime.Now.ToString("yyyyMMdd");

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        /// <summary>
        /// A 32×24 white picture with one dark red disc of radius 8 centred at (16, 12), so the
        /// pixel at (16, 12) is known to be dark red after saving; other test classes reuse it.
        /// </summary>
        internal static Bitmap Capture()
        {
            return ImageProcessingTests.Picture(32, 24, Color.White, Color.DarkRed, 8, new Point(16, 12));
        }

        /// <summary>
        /// Sorted so that the asserted name arrays do not depend on the order of the directory
        /// listing.
        /// </summary>
        static string[] Names(string directory)
        {
            return Directory.GetFiles(directory).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void CapturedImagesAreSavedIntoDateProcessSlideName()
        {
            // The last argument false gives .png names below, while a later instance built with
            // true switches saving to .jpg.
            var fm = new FileManager(root, "P1", "glass", "pollen", false);
            string slide = Path.Combine(root, today, "pollen", "glass", "P1");
            Assert.True(Directory.Exists(slide));
            // GetPath joins its parts with backslashes, so the expected string is built by hand
            // rather than with Path.Combine.
            Assert.Equal(root + "\\" + today + "\\pollen\\glass\\P1", fm.GetPath());

            // Lane and frame are padded to three digits, focus to five, and both contrasts to
            // four, giving image (007, 012, 00350, 0021, 0005).png.
            fm.SaveImage(Capture(), 7, 12, 350, 21, 5, true, 1.5);
            // The simulated image is a copy of automatic.png from the program's folder, here the test host's.
            string automatic = Path.Combine(System.Windows.Forms.Application.StartupPath, "automatic.png");
            // The copy is made only when the file is absent, so an automatic.png already in the
            // startup folder is neither overwritten nor removed by the finally block.
            bool placed = !File.Exists(automatic);
            if (placed) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "automatic.png"), automatic);
            try
            {
                // With false in the sixth position the saved file is the simulated image, and its
                // name carries 99999, 9999, 0000 instead of the zeros passed in.
                fm.SaveImage(Capture(), 7, 13, 0, 0, 0, false, 1.5);
            }
            finally
            {
                if (placed) File.Delete(automatic);
            }
            // A string in the sixth position is appended to the name as a sixth field.
            fm.SaveImage(Capture(), 2, 3, 100, 20, 4, "orig_name", 1.5);
            Assert.Equal(new[] { "image (002, 003, 00100, 0020, 0004, orig_name).png", "image (007, 012, 00350, 0021, 0005).png", "image (007, 013, 99999, 9999, 0000).png" }, Names(slide));
            using (var saved = new Bitmap(Path.Combine(slide, "image (007, 012, 00350, 0021, 0005).png")))
                Assert.Equal(Color.DarkRed.ToArgb(), saved.GetPixel(16, 12).ToArgb());
            // Byte-for-byte equality shows the simulated file is written as is, without being
            // re-encoded.
            Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "automatic.png")), File.ReadAllBytes(Path.Combine(slide, "image (007, 013, 99999, 9999, 0000).png")));

            fm.NewSlide("P2", "glass", "pollen");
            // This second instance is built with true, and afterwards fm's own save also lands as
            // .jpg, because the format flag is shared by all instances.
            new FileManager(root, "P2", "glass", "pollen", true).SaveImage(Capture(), 1, 1, 10, 2, 3, true, 1.5);
            fm.SaveImage(Capture(), 1, 2, 10, 2, 3, "x", 1.5);
            string jpg = Path.Combine(root, today, "pollen", "glass", "P2");
            Assert.Equal(new[] { "image (001, 001, 00010, 0002, 0003).jpg", "image (001, 002, 00010, 0002, 0003, x).jpg" }, Names(jpg));
            // RawFormat checks the actual encoding, not only the extension.
            using (var saved = Image.FromFile(Path.Combine(jpg, "image (001, 001, 00010, 0002, 0003).jpg")))
                Assert.Equal(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
        }

        [Fact]
        public void ImageNamesAndFoldersAreRead()
        {
            const string name = "image (007, 012, 00350, 0021, 0005).png";
            // The Extract readers return the padded text of each field, and the missing
            // imported-name field gives an empty string.
            Assert.Equal(new[] { "007", "012", "00350", "0021", "0005", "" },
                new[] { FileManager.ExtractLane(name), FileManager.ExtractFrame(name), FileManager.ExtractFocus(name), FileManager.ExtractContrast(name), FileManager.ExtractContrastRed(name), FileManager.ExtractFileNameImport(name) });
            Assert.Equal(new[] { 7, 12, 350, 21, 5 },
                new[] { FileManager.GetLane(name), FileManager.GetFrame(name), FileManager.GetFocus(name), FileManager.GetContrast(name), FileManager.GetContrastRed(name) });
            // The imported name is read from the sixth field whatever the red-contrast field
            // holds, even a negative one.
            Assert.Equal("my_photo", FileManager.ExtractFileNameImport("image (001, 002, 00000, 0000, -0001, my_photo).jpg"));
            // A four-field name has no red contrast, and an unreadable one gives -1 everywhere.
            Assert.Equal("-1", FileManager.ExtractContrastRed("image (001, 002, 00003, 0004).jpg"));
            Assert.Equal(string.Empty, FileManager.ExtractFileNameImport("image (001, 002, 00003, 0004).jpg"));
            Assert.Equal("-1", FileManager.ExtractLane("image.png"));
            Assert.Equal(-1, FileManager.GetFocus("image (a, b, c).png"));

            // Backslash and forward-slash paths both split into date, process, slide and name in
            // that order.
            foreach (string folder in new[] { "c:\\img\\20260101\\pollen\\glass\\P1", "/img/20260101/pollen/glass/P1" })
                Assert.Equal(new[] { "20260101", "pollen", "glass", "P1" },
                    new[] { FileManager.GetDateFromDirectory(folder), FileManager.GetProcessFromDirectory(folder), FileManager.GetSlideFromDirectory(folder), FileManager.GetNameFromDirectory(folder) });

            // Creates the folder so the next call finds an existing directory; for a folder that
            // does not exist the call returns an empty string.
            new FileManager(root, "P1", "glass", "pollen", false);
            Assert.Equal(today + "_pollen_glass_P1.csv", FileManager.CreateResultFilenameFromDirectory(root + "\\" + today + "\\pollen\\glass\\P1\\"));
            Assert.Equal(string.Empty, FileManager.CreateResultFilenameFromDirectory(root + "\\missing\\a\\b\\c\\"));

            string results = Path.Combine(root, "Results");
            // A missing Results folder gives false rather than an exception.
            Assert.False(FileManager.ResultFileExists(results, today, "pollen", "glass", "P1"));
            Directory.CreateDirectory(results);
            // The suffixed name _v2 still counts as a match for P1, but not for P2.
            File.WriteAllText(Path.Combine(results, today + "_pollen_glass_P1_v2.csv"), "");
            Assert.True(FileManager.ResultFileExists(results, today, "pollen", "glass", "P1"));
            Assert.False(FileManager.ResultFileExists(results, today, "pollen", "glass", "P2"));
        }

        [Fact]
        public void LaneAndFrameAreSwappedInAFolder()
        {
            var fm = new FileManager(root, "P1", "glass", "pollen", false);
            // The all-blue picture at lane 1, frame 2 lets the test follow its content through the
            // swap.
            fm.SaveImage(ImageProcessingTests.Picture(32, 24, Color.Blue, Color.Blue, 0), 1, 2, 350, 21, 5, true, 1);
            fm.SaveImage(Capture(), 2, 1, 350, 21, 5, true, 1);
            fm.SaveImage(Capture(), 3, 4, 360, 22, 6, true, 1);
            string slide = fm.GetPath() + "\\";

            // The swapped name of one image is the name of another; a failed move would show a message.
            using (FileManagerGUITests.Answer(FileManagerGUITests.Press("OK")))
                FileManager.ChangeLaneAndFrame(slide);
            // The two colliding files have exchanged names, and lane 3, frame 4 has become 004,
            // 003.
            Assert.Equal(new[] { "image (001, 002, 00350, 0021, 0005).png", "image (002, 001, 00350, 0021, 0005).png", "image (004, 003, 00360, 0022, 0006).png" }, Names(slide));
            using (var moved = new Bitmap(Path.Combine(root, today, "pollen", "glass", "P1", "image (002, 001, 00350, 0021, 0005).png")))
                Assert.Equal(Color.Blue.ToArgb(), moved.GetPixel(0, 0).ToArgb());
            // A second swap gives back the original set of names.
            FileManager.ChangeLaneAndFrame(slide);
            Assert.Equal(new[] { "image (001, 002, 00350, 0021, 0005).png", "image (002, 001, 00350, 0021, 0005).png", "image (003, 004, 00360, 0022, 0006).png" }, Names(slide));
        }

        [Fact]
        public void ResultGridCountsTheMarkedRowsPerImage()
        {
            Directory.CreateDirectory(root);
            File.WriteAllLines(Path.Combine(root, "20260101_pollen_glass_P1.csv"), new[] {
                "Image;X;Y;Type",
                "image (001, 002, 00350, 0021, 0005).png;1;2;Betula",
                "image (001, 002, 00350, 0021, 0005).png;3;4;Alnus",
                "image (001, 002, 00350, 0021, 0005).png;5;6;unknown",
                "image (002, 001, 00350, 0021, 0005).png;5;6;Poaceae" });

            // The grid is indexed [lane, frame] and sized one past the largest lane and frame in
            // the file, so lanes and frames up to 2 give a 3×3 grid.
            int[,] grid = FileManager.GetResultArrayOfSlide(root, "20260101", "pollen", "glass", "P1");
            Assert.Equal(3, grid.GetLength(0));
            Assert.Equal(3, grid.GetLength(1));
            // Image 001, 002 has three rows but counts 2, because its unknown row is not counted.
            Assert.Equal(2, grid[1, 2]);
            Assert.Equal(1, grid[2, 1]);
            // A cell with no image in the file holds -1.
            Assert.Equal(-1, grid[1, 1]);
            Assert.Throws<FileNotFoundException>(() => FileManager.GetResultArrayOfSlide(root, "20260101", "pollen", "glass", "P2"));
            File.WriteAllLines(Path.Combine(root, "20260101_pollen_glass_P3.csv"), new[] { "Image;X;Y;Type" });
            // A file that holds only its header gives an empty grid.
            Assert.Empty(FileManager.GetResultArrayOfSlide(root, "20260101", "pollen", "glass", "P3"));
        }
    }
}
