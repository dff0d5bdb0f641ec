/*
 * Loads a stereo pair from one of three sources and keeps it ready for editing and display: a
 * .jpl/.jpr file pair beside the given path, an MPO or JPEG file split at its JPEG start markers,
 * or a single side-by-side picture cut down the middle. Decoded frames live in the images list,
 * and after each load or edit leftImage and rightImage are pointed back at images[0] and
 * images[1]. Each edit replaces or changes both frames in place, then rebuilds stereoImage, which
 * places every frame next to the others. swapLeftAndRight decides whether that composite runs in
 * list order or in reverse. A read must come first, because the edits index images[0] and
 * images[1] directly.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace dorleNia.ImageProcessing.MPOImage
{
    [Serializable]
    public class MPOImage : IDisposable
    {
        /// <summary>
        /// Path of the last file read; SaveImageSet derives the .jpl/.jpr names from it.
        /// </summary>
        public string filename;
        
        /// <summary>
        /// Composite of all frames placed side by side, rebuilt by BuildRelaxed or BuildCrossEyed
        /// after every change.
        /// </summary>
        public Image stereoImage;
        /// <summary>
        /// After a read or edit this is the same object as images[0], not a copy.
        /// </summary>
        public Image leftImage;
        public Image rightImage;

        /// <summary>
        /// When true, the composite draws the frames in reverse order; flipHorizontal toggles it.
        /// </summary>
        public bool swapLeftAndRight;

        /// <summary>
        /// Every decoded frame in file order; an empty list means nothing usable was loaded.
        /// </summary>
        private List<Image> images;

        public MPOImage()
        {
            this.images = new List<Image>();
            this.swapLeftAndRight = false;
        }
        
        /// <summary>
        /// Reads at once through Read, so an exception from the MPO path reaches the caller.
        /// </summary>
        public MPOImage(string filename)
        {
            this.images = new List<Image>();
            this.swapLeftAndRight = false;
            this.Read( filename );
        }

        /// <summary>
        /// Needs other to have a filename and all three images set, or this throws
        /// NullReferenceException. Each field is cloned separately, so in the copy leftImage and
        /// rightImage are distinct objects from the cloned images[0] and images[1], unlike in a
        /// freshly read instance.
        /// </summary>
        public MPOImage( MPOImage other )
        {
            this.filename = other.filename.Clone() as String;
            this.stereoImage = other.stereoImage.Clone() as Image;
            this.leftImage = other.leftImage.Clone() as Image;
            this.rightImage = other.rightImage.Clone() as Image;
            this.swapLeftAndRight = other.swapLeftAndRight;

            this.images = new List<Image>();
            foreach( Image img in other.images ){
                this.images.Add( img.Clone() as Image );
            }
        }

        /// <summary>
        /// Every non-null field is disposed and then nulled. Because images becomes null, any later
        /// call that touches the list throws.
        /// </summary>
        public void Dispose()
        {
            if( stereoImage != null ){
                stereoImage.Dispose();
                stereoImage = null;
            }

            if( leftImage != null ){
                leftImage.Dispose();
                leftImage = null;
            }

            if( rightImage != null ){
                rightImage.Dispose();
                rightImage = null;
            }

            if( images != null ){
                foreach (Image i in images)
                {
                    i.Dispose();
                }
                images = null;
            }
        }

        /// <summary>
        /// Goes through Read, so a .jpl/.jpr pair is preferred over the file itself. The left frame
        /// is cloned before Dispose frees it.
        /// </summary>
        public static Image GetPreviewImage( String filename ) {
            MPOImage mpo = new MPOImage();
            mpo.Read(filename);

            Image image = mpo.leftImage.Clone() as Image;
            mpo.Dispose();

            return image;
        }


        /// <summary>
        /// Height keeps the aspect ratio. For example, a 4000x3000 left frame with horizontalSize
        /// 400 gives 400*3000/4000 = 300. Multiplying before dividing keeps integer precision. The
        /// Bitmap constructor draws a scaled copy, so the clone can be disposed afterwards.
        /// </summary>
        public static Image GetPreviewImage(String filename, int horizontalSize)
        {
            MPOImage mpo = new MPOImage();
            mpo.Read(filename);
            Image image = mpo.leftImage.Clone() as Image;

            Bitmap resized = new Bitmap(image, horizontalSize, horizontalSize * image.Height / image.Width);

            mpo.Dispose();
            image.Dispose();

            return resized;
        }

        /// <summary>
        /// Size of the first frame only; throws ArgumentOutOfRangeException when nothing is loaded.
        /// </summary>
        public int Height()
        {
            return this.images[0].Height;
        }

        public int Width()
        {
            return this.images[0].Width;
        }

        public int NumberOfImages()
        {
            return this.images.Count();
        }

        /// <summary>
        /// GDI+ keeps a file locked while a Bitmap loaded from it lives. Copying into a new Bitmap
        /// and disposing the original through the using block releases the file, and the copy stays
        /// valid.
        /// </summary>
        private Bitmap LoadBitmapUnlocked(string file_name)
        {
            using (Bitmap bm = new Bitmap(file_name))
            {
                return new Bitmap(bm);
            }
        }

        /// <summary>
        /// Naive left-to-right scan that returns the first match position, or -1. count is an end
        /// bound measured from index 0, not a length after startIndex. For example, with count 10
        /// and a 4-byte pattern, lastPossibleMatchPos is 7, so positions up to 6 are tried and a
        /// match at 6 ends at byte 9.
        /// </summary>
        public static int SearchBytes(byte[] bytesToSearch, byte[] matchBytes, int startIndex, int count)
        {
            int i = -1;
            int lastPossibleMatchPos = count - matchBytes.Length + 1;
            bool isMatch;

            for (int pos = startIndex; pos < lastPossibleMatchPos; pos++)
            {
                isMatch = true;
                for (int j = 0; j < matchBytes.Length; j++)
                {
                    if (bytesToSearch[pos + j] != matchBytes[j])
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch)
                {
                    i = pos;
                    break;
                }
            }

            return i;
        }

        /// <summary>
        /// ASCII encoding turns any non-ASCII character into '?' before the search.
        /// </summary>
        public static int SearchBytes(byte[] bytesToSearch, string matchStr, int startIndex, int count)
        {
            byte[] matchBytes = System.Text.Encoding.ASCII.GetBytes( matchStr );
            return SearchBytes(bytesToSearch, matchBytes, startIndex, count);
        }

        /// <summary>
        /// Returns true when all count bytes match, and also when count is zero or negative. Both
        /// indices advance together.
        /// </summary>
        public static bool MemCmp(byte[] array1, int start1, byte[] array2, int start2, int count)
        {
            bool result = true;

            for (int i = 0; i < count; i++)
            {
                if (array1[start1] != array2[start2])
                {
                    result = false;
                    break;
                }
                start1++;
                start2++;
            }

            return result;
        }

        /// <summary>
        /// The picture is cut at width/2, and both halves are width/2 wide. For example, a
        /// 1921-pixel-wide image gives two halves of 960 pixels, and column 1920 is dropped. Clone
        /// with a rectangle creates new bitmaps, so original can be disposed after both halves
        /// exist.
        /// </summary>
        public void ReadAsSBS(string filename) {
            this.filename = filename;
            this.images.Clear();

            Bitmap original = LoadBitmapUnlocked( filename );

            int width = original.Width;
            int height = original.Height;

            Rectangle destRect = new Rectangle(0, 0, width / 2, height);
            Bitmap destBitmap = original.Clone(destRect, original.PixelFormat);
            Image imgL = destBitmap as Image;
            this.images.Add( imgL );

            destRect = new Rectangle(width / 2, 0, width / 2, height);
            destBitmap = original.Clone(destRect, original.PixelFormat);
            Image imgR = destBitmap as Image;
            this.images.Add(imgR);
            original.Dispose();


            if (images.Count == 0)
            {
                this.stereoImage = null;
                this.leftImage = null;
                this.rightImage = null;
                System.Windows.Forms.MessageBox.Show("No images were found.", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                this.leftImage = images[0];
                this.rightImage = images[1];
                if (this.swapLeftAndRight) this.BuildCrossEyed(); else this.BuildRelaxed();
            }
        }

        /// <summary>
        /// Loads &lt;name&gt;.jpl as the left frame and &lt;name&gt;.jpr as the right frame from
        /// the directory of the given path. The given file's own extension and contents are
        /// ignored.
        /// </summary>
        void readAsImageSet(string filename)
        {
            this.filename = filename;
            this.images.Clear();

            String dir = Path.GetDirectoryName(filename);
            String file = Path.GetFileNameWithoutExtension(filename);

            String fileLeft = dir + Path.DirectorySeparatorChar + file + ".jpl";
            String fileRight = dir + Path.DirectorySeparatorChar + file + ".jpr";

            Bitmap bitmapL = LoadBitmapUnlocked(fileLeft);
            Bitmap bitmapR = LoadBitmapUnlocked(fileRight);

            images.Add(bitmapL as Image);
            images.Add(bitmapR as Image);

            this.leftImage = images[0];
            this.rightImage = images[1];

            if (this.swapLeftAndRight) this.BuildCrossEyed(); else this.BuildRelaxed();
        }

        /// <summary>
        /// True only when both companion files exist.
        /// </summary>
        bool imageSetPresent(string filename)
        {
            bool result = true;

            String dir = Path.GetDirectoryName(filename);
            String file = Path.GetFileNameWithoutExtension(filename);

            String fileLeft = dir + Path.DirectorySeparatorChar + file + ".jpl";
            String fileRight = dir + Path.DirectorySeparatorChar + file + ".jpr";

            if (!File.Exists(fileLeft) || !File.Exists(fileRight)) result = false;

            return result;
        }

        /// <summary>
        /// The return value tells which path ran: false for a .jpl/.jpr pair, true for MPO parsing.
        /// For example, if photo.mpo has photo.jpl and photo.jpr beside it, the pair is loaded and
        /// photo.mpo is never opened.
        /// </summary>
        public bool Read(string filename)
        {
            if (imageSetPresent(filename))
            {
                readAsImageSet(filename);
                return false;
            }
            else
            {
                this.ReadAsMPO(filename);
                return true;
            }
        }

        /// <summary>
        /// The whole file is held in memory. Frame starts are found by scanning for a JPEG
        /// start-of-image marker followed by an APP1 or APP0 marker, and each frame runs until the
        /// next start or the end of the file.
        /// </summary>
        public void ReadAsMPO( string filename)
        {
            this.filename = filename;
            this.images.Clear();

            try
            {
                // Read file into a byte array
                byte[] origBytes = new byte[100];
                using (FileStream origStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    // Convert.ToInt32 throws OverflowException for files longer than
                    // Int32.MaxValue bytes, and the catch below reports it.
                    origBytes = new byte[origStream.Length];
                    origStream.Read( origBytes, 0, Convert.ToInt32(origStream.Length));
                }

                // load the image streams

                List<int> offsets = new List<int>();
                int start_index = 0;
                int indexFound = 0;

                byte[] matchBytesMPO = new byte[] { 0xFF, 0xD8, 0xFF, 0xE1 };
                byte[] matchBytesJPG = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 };

                while (true)
                {
                    // APP0 starts are searched only when no APP1 start remains after start_index.
                    // So an APP0 start lying before a later APP1 start is not taken as a frame
                    // boundary.
                    indexFound = SearchBytes(origBytes, matchBytesMPO, start_index, origBytes.Length);

                    if( indexFound == -1)
                        indexFound = SearchBytes(origBytes, matchBytesJPG, start_index, origBytes.Length);

                    if (indexFound == -1)
                    {
                        break;
                    }

                    start_index = indexFound;
                    offsets.Add(start_index);
                    // Skipping past the four marker bytes stops the next search from finding the
                    // same start again.
                    start_index += 4;
                }

                for (int i = 0; i < offsets.Count; i++)
                {
                    int loLimit;

                    // Length of each frame slice. For example, offsets [0, 5000] in a 9000-byte
                    // file give lengths 5000 and 4000.
                    if (i < offsets.Count - 1)
                        loLimit = (offsets[i + 1] - offsets[i]);
                    else
                        loLimit = origBytes.Length - offsets[i];

                    // The stream is left open because a Bitmap built from a stream needs it for as
                    // long as the bitmap lives. Bytes that do not decode make the Bitmap
                    // constructor throw ArgumentException, which the catch reports and rethrows.
                    MemoryStream byte_stream = new MemoryStream(origBytes, offsets[i], loLimit);
                    this.images.Add(new Bitmap(byte_stream));
                }

                // When no marker is found, nothing is thrown: the fields are nulled, a message is
                // shown and the method returns.
                if (images.Count == 0)
                {
                    this.stereoImage = null;
                    this.leftImage = null;
                    this.rightImage = null;
                    System.Windows.Forms.MessageBox.Show("This does not appear to be a valid MPO file.", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // A plain photo holds a single image, which then serves as both halves.
                    this.leftImage = images[0];
                    this.rightImage = images.Count > 1 ? images[1] : images[0];
                    if (this.swapLeftAndRight) this.BuildCrossEyed(); else this.BuildRelaxed();
                }
            }
            catch( Exception ex ){
                // The error is shown and handed on, so callers do not go on without images.
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                throw;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Writes both frames as JPEG to &lt;name&gt;.jpl and &lt;name&gt;.jpr, the pair that Read
        /// prefers on the next load. A frame that is not a Bitmap throws InvalidCastException.
        /// Every error is only shown, not rethrown, so callers cannot detect a failed save.
        /// </summary>
        public void SaveImageSet() {
            try {
                String dir = Path.GetDirectoryName(filename);
                String file = Path.GetFileNameWithoutExtension(filename);

                String fileLeft = dir + Path.DirectorySeparatorChar + file + ".jpl";
                String fileRight = dir + Path.DirectorySeparatorChar + file + ".jpr";

                Bitmap bitmapL = (Bitmap)leftImage;
                Bitmap bitmapR = (Bitmap)rightImage;

                bitmapL.Save(fileLeft, ImageFormat.Jpeg);
                bitmapR.Save(fileRight, ImageFormat.Jpeg);
            } catch (Exception ex) {
                MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }

        public void Save()
        {
        }

        public void SaveLeftImage()
        {
        }

        public void SaveRightImage()
        {
        }

        public void SaveComposedImage()
        {
        }

        /// <summary>
        /// Every edit method ends here, so the composite always follows the current frames and the
        /// swap flag.
        /// </summary>
        public void buildComposedImage()
        {
            if (this.swapLeftAndRight) this.BuildCrossEyed(); else this.BuildRelaxed();
        }

        /// <summary>
        /// The composite's width is the sum of the frame widths and its height is the tallest
        /// frame. Each frame is stretched vertically to that height. For example, two 1920x1080
        /// frames give 3840x1080, with images[0] at x=0 and images[1] at x=1920. If new Bitmap
        /// throws, for example on an oversized canvas, stereoImage keeps its previous value and a
        /// message is shown.
        /// </summary>
        public void BuildRelaxed() {
            if (this.images.Count == 0)
                return;

            Int32 totalWidth = 0;
            Int32 totalHeight = 0;

            foreach (Image imgDisp in images)
            {
                totalWidth = totalWidth + imgDisp.Width;
                if (imgDisp.Height > totalHeight) totalHeight = imgDisp.Height;
            }

            try
            {

                this.stereoImage = new Bitmap(totalWidth, totalHeight);

                Graphics g = System.Drawing.Graphics.FromImage(this.stereoImage);

                Int32 iDestP = 0;

                for (Int32 i = 0; i < images.Count; i++)
                {
                    g.DrawImage(this.images[i], new Rectangle(iDestP, 0, this.images[i].Width, totalHeight), new Rectangle(0, 0, this.images[i].Width, this.images[i].Height), GraphicsUnit.Pixel);
                    iDestP += this.images[i].Width;
                }
                g.Dispose();
            }
            catch
            {
                MessageBox.Show("Error in MPOImage, BuildRelaxed. totalWidth = " + totalWidth.ToString() + " totalHeight = " + totalHeight.ToString());
            }
        }

        /// <summary>
        /// Same layout as BuildRelaxed, but drawn from the last frame to the first. For two
        /// 1920-wide frames, images[1] lands at x=0 and images[0] at x=1920.
        /// </summary>
        public void BuildCrossEyed()
        {
            if (this.images.Count == 0)
                return;

            Int32 totalWidth = 0;
            Int32 totalHeight = 0;

            foreach (Image imgDisp in images)
            {
                totalWidth = totalWidth + imgDisp.Width;
                if (imgDisp.Height > totalHeight) totalHeight = imgDisp.Height;
            }

            try
            {
                this.stereoImage = new Bitmap(totalWidth, totalHeight);

                Graphics g = System.Drawing.Graphics.FromImage(this.stereoImage);

                Int32 iDestP = 0;

                for (Int32 i = this.images.Count - 1; i >= 0; i--)
                {
                    g.DrawImage(this.images[i], new Rectangle(iDestP, 0, this.images[i].Width, totalHeight), new Rectangle(0, 0, this.images[i].Width, this.images[i].Height), GraphicsUnit.Pixel);
                    iDestP += this.images[i].Width;
                }
                g.Dispose();
            }
            catch
            {
                MessageBox.Show("Error in MPOImage, BuilCrossEyed. totalWidth = " + totalWidth.ToString() + " totalHeight = " + totalHeight.ToString());
            }
        }

        /// <summary>
        /// Scales to exactly width by height with no aspect check. SourceCopy overwrites pixels
        /// instead of blending them, and the TileFlipXY wrap mode keeps the edge pixels from fading
        /// into a transparent border during bicubic sampling.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            // libgdiplus reports 0 DPI for a bitmap made in memory, which SetResolution refuses.
            if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        /// <summary>
        /// Acts only on exactly two frames. It halves each width and keeps the height, so 1920x1080
        /// frames become 960x1080 and the composite becomes as wide as one original frame.
        /// </summary>
        public void ResizeImages()
        {
            if (this.images.Count != 2) return;

            List<Image> resizedList = new List<Image>(this.images.Count);

            foreach (Image img in this.images)
            {
                Int32 height = img.Height;
                Int32 width = img.Width;
                resizedList.Add(ResizeImage(img, width / 2, height));
            }

            this.images = resizedList;
            this.leftImage = images[0];
            this.rightImage = images[1];
            this.buildComposedImage();
        }

        /// <summary>
        /// Each new frame is a dest_rect.Width by dest_rect.Height bitmap, and source_rect is
        /// scaled into dest_rect's position in it. A dest_rect at 0,0 therefore fills the bitmap
        /// exactly. Clone is taken before b is disposed, so the stored frame survives. Needs at
        /// least two frames.
        /// </summary>
        public void CropImages(Rectangle dest_rect, Rectangle source_rect)
        {
            Bitmap b = new Bitmap(dest_rect.Width, dest_rect.Height);
            Graphics g = Graphics.FromImage(b);
            g.DrawImage(this.leftImage, dest_rect, source_rect, GraphicsUnit.Pixel);
            this.leftImage = b.Clone() as Bitmap;
            this.images[0] = this.leftImage;
            g.Dispose();
            b.Dispose();

            b = new Bitmap(dest_rect.Width, dest_rect.Height);
            g = Graphics.FromImage(b);
            g.DrawImage(this.rightImage, dest_rect, source_rect, GraphicsUnit.Pixel);
            this.rightImage = b.Clone() as Bitmap;
            this.images[1] = this.rightImage;
            g.Dispose();
            b.Dispose();

            this.buildComposedImage();
        }

        /// <summary>
        /// Zero is treated as no change. The processing call returns new bitmaps, so leftImage and
        /// rightImage must be pointed at the new list entries again.
        /// </summary>
        public void changeContrast(double value)
        {
            if (value == 0) return;
            images[0] = MPOImageProcessing.AdjustContrast((Bitmap)images[0], value);
            images[1] = MPOImageProcessing.AdjustContrast((Bitmap)images[1], value);

            this.leftImage = images[0];
            this.rightImage = images[1];

            this.buildComposedImage();
        }

        public void changeBrightness(double value)
        {
            if (value == 0) return;
            images[0] = MPOImageProcessing.AdjustBrightness((Bitmap)images[0], value);
            images[1] = MPOImageProcessing.AdjustBrightness((Bitmap)images[1], value);

            this.leftImage = images[0];
            this.rightImage = images[1];

            this.buildComposedImage();
        }

        /// <summary>
        /// The same reference bitmap corrects both frames, so both get the same balance. A null or
        /// empty reference leaves everything unchanged.
        /// </summary>
        public void changeWhiteBalance( Bitmap whiteBaseBitmap)
        {
            if (whiteBaseBitmap == null) return;
            if (whiteBaseBitmap.Height == 0 || whiteBaseBitmap.Width == 0) return;

            images[0] = MPOImageProcessing.ColorBalance((Bitmap)images[0], whiteBaseBitmap );
            images[1] = MPOImageProcessing.ColorBalance((Bitmap)images[1], whiteBaseBitmap );

            this.leftImage = images[0];
            this.rightImage = images[1];

            this.buildComposedImage();
        }

        /// <summary>
        /// Unlike contrast and brightness, zero is not skipped, so both frames are always replaced.
        /// </summary>
        public void rotate(double value)
        {
            images[0] = MPOImageProcessing.RotateImage((Bitmap)images[0], (float)value);
            images[1] = MPOImageProcessing.RotateImage((Bitmap)images[1], (float)value);

            this.leftImage = images[0];
            this.rightImage = images[1];

            this.buildComposedImage();
        }


        /// <summary>
        /// Passes false, true and white as the remaining arguments to the processing helper for
        /// both frames.
        /// </summary>
        public void rotateWithoutCropping(double value)
        {
            images[0] = MPOImageProcessing.RotateImage(images[0], (float)value, false, true, Color.White);
            images[1] = MPOImageProcessing.RotateImage(images[1], (float)value, false, true, Color.White);

            this.leftImage = images[0];
            this.rightImage = images[1];

            this.buildComposedImage();
        }

        /// <summary>
        /// The pixels are mirrored in place. Toggling the flag reverses the composite's draw order,
        /// so a second flip restores both the pixels and the order.
        /// </summary>
        public void flipHorizontal()
        {
            mirror(images[0], true);
            mirror(images[1], true);

            this.leftImage = images[0];
            this.rightImage = images[1];


            this.swapLeftAndRight = !this.swapLeftAndRight;

            this.buildComposedImage();
        }

        /// <summary>
        /// A vertical mirror leaves the left and right order unchanged, so the swap flag is not
        /// touched.
        /// </summary>
        public void flipVertical()
        {
            mirror(images[0], false);
            mirror(images[1], false);

            this.leftImage = images[0];
            this.rightImage = images[1];

            this.buildComposedImage();
        }

        /// <summary>
        /// Mirrors the image in place, left to right or top to bottom. Image.RotateFlip does this
        /// on Windows, but under libgdiplus it leaves a 32 bpp image unchanged or crashes.
        /// </summary>
        private static void mirror(Image image, bool horizontal)
        {
            Bitmap bitmap = (Bitmap)image;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // The work is done in whole bytes per pixel, using the bitmap's native pixel format as
            // locked above.
            int bytesPerPixel = Image.GetPixelFormatSize(bitmap.PixelFormat) / 8;
            // The buffer length includes any row padding that Stride adds beyond
            // Width*bytesPerPixel.
            byte[] pixels = new byte[data.Stride * data.Height];
            // A separate output buffer is needed, because copying in place would overwrite pixels
            // that have not been read yet.
            byte[] mirrored = new byte[pixels.Length];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            for (int y = 0; y < data.Height; y++)
            {
                for (int x = 0; x < data.Width; x++)
                {
                    // A horizontal flip reads the same row from column Width-1-x; with a width of
                    // 4, x=0 reads column 3. A vertical flip reads row Height-1-y at the same
                    // column.
                    int source = horizontal ? y * data.Stride + (data.Width - 1 - x) * bytesPerPixel : (data.Height - 1 - y) * data.Stride + x * bytesPerPixel;
                    Array.Copy(pixels, source, mirrored, y * data.Stride + x * bytesPerPixel, bytesPerPixel);
                }
            }
            // The result must be written back before UnlockBits, which commits the changed pixels
            // to the bitmap.
            System.Runtime.InteropServices.Marshal.Copy(mirrored, 0, data.Scan0, mirrored.Length);
            bitmap.UnlockBits(data);
        }

        /// <summary>
        /// An area of zero width or height is skipped. The left and right frames go through
        /// different helpers with the same text, color and distance.
        /// </summary>
        public void addText(Rectangle area, String text, Color color, int distance )
        {
            if (area.Width == 0) return;
            if (area.Height == 0) return;

            images[0] = MPOImageProcessing.addTextLeft((Bitmap)images[0], area, text, color, distance );
            images[1] = MPOImageProcessing.addTextRight((Bitmap)images[1], area, text, color, distance);

            this.leftImage = images[0];
            this.rightImage = images[1];

            this.buildComposedImage();
        }

    }
}
