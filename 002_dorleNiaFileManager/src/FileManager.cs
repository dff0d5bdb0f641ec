/*
 * Saves, names, renames, archives and deletes image files in a folder tree of root, eight-digit
 * date, processTyp, slideTyp and name, and reads per-image counts back from CSV result files. An
 * instance fixes its date folder when it is constructed and its leaf folder on each NewSlide call,
 * and SaveImage writes into that leaf under a name of the form "image (a, b, c, d, e)", with an
 * optional sixth text field. The static Extract and Get methods read those fields back by
 * splitting on brackets, commas and spaces, and ChangeLaneAndFrame and GetResultArrayOfSlide build
 * on them. The static useJPGFormat flag is shared by every instance and static helper and picks
 * JPEG or PNG throughout. Many file operations catch failures and either show a message box or
 * ignore them, so callers often get no exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows;

namespace dorleNia.FileManager
{
    public class FileManager
    {
        /// <summary>
        /// Static, so every instance and every static helper share one value, and each constructor
        /// call overwrites it; the most recently constructed instance decides the format for all of
        /// them. True selects JPEG at quality 90, false selects PNG with a magnification entry in
        /// its metadata.
        /// </summary>
        public static bool useJPGFormat = false;

        /// <summary>
        /// Captured once at construction and used only for the date folder name, so a later
        /// NewSlide call still files images under the construction day.
        /// </summary>
        private DateTime date;
        private string name;
        private string slideTyp;
        private string processTyp;
        /// <summary>
        /// baseDirectory is root plus the date folder and stays fixed for the instance;
        /// imageDirectory is the current slide's leaf under it and is replaced by each NewSlide
        /// call.
        /// </summary>
        private string rootDirectory;
        private string baseDirectory;
        private string imageDirectory;

        #region Import
        /// <summary>
        /// Frees the GDI bitmap handle that Bitmap.GetHbitmap creates in
        /// CreateBitmapSourceFromBitmap.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject([In] IntPtr hObject);

        #endregion

        /// <summary>
        /// Creates rootDirectory and its date folder on disk at once, but no slide folder, so
        /// GetPath returns null and SaveImage has no target until NewSlide runs.
        /// </summary>
        public FileManager(string rootDirectory, bool _useJPGFormat)
        {
            // The date must be set before createBaseDirectories, which formats it into the folder
            // name.
            date = DateTime.Now;
            this.rootDirectory = rootDirectory;
            baseDirectory = createBaseDirectories();
            useJPGFormat = _useJPGFormat;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, because NewSlide builds its folders under
        /// the baseDirectory that constructor sets.
        /// </summary>
        public FileManager(string rootDirectory, string name, string slideTyp, string processTyp, bool useJPGFormat) : this(rootDirectory, useJPGFormat)
        {
            NewSlide(name, slideTyp, processTyp);
        }

        /// <summary>
        /// The three values must be stored before createDirectories, which reads them to build
        /// baseDirectory\processTyp\slideTyp\name. Existing folders are reused, so calling it again
        /// with the same values targets the same leaf, and files already there stay.
        /// </summary>
        public void NewSlide(string name, string slideTyp, string processTyp)
        {
            this.name = name;
            this.slideTyp = slideTyp;
            this.processTyp = processTyp;
            imageDirectory = createDirectories();
        }

        public static string ExtractFilename(string fileWithPath)
        {
            return Path.GetFileName(fileWithPath);
        }

        public static string ExtractFilePath(string fileWithPath)
        {
            return Path.GetDirectoryName(fileWithPath);
        }

        /// <summary>
        /// Searches only the top folder and only the extension chosen by useJPGFormat, so images in
        /// the other format are left out.
        /// </summary>
        private static string[] GetImageFiles(string path)
        {
            string[] imgFiles;

            if (useJPGFormat)
            {
                imgFiles = Directory.GetFiles(path, "*.jpg");
            }
            else
            {
                imgFiles = Directory.GetFiles(path, "*.png");
            }
            return imgFiles;
        }

        /// <summary>
        /// Every Extract and Get method splits the whole string on '(', ',', ')' and space,
        /// dropping empty pieces. For C:\data\image (002, 005, 01234, 0500, 0100).png the tokens
        /// are C:\data\image, 002, 005, 01234, 0500, 0100 and .png, so index 1 gives 002. A space
        /// or bracket earlier in the path adds tokens and shifts every index. A missing index is
        /// caught and the default "-1" is returned.
        /// </summary>
        public static string ExtractLane(string filename)
        {
            string lane = "-1";

            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                lane = strings[1];
            }
            catch { }
            return lane;
        }

        /// <summary>
        /// Index 2, 005 in the example above; the text keeps its zero padding.
        /// </summary>
        public static string ExtractFrame(string filename)
        {
            string frame = "-1";
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                frame = strings[2];
            }
            catch { }

            return frame;
        }

        /// <summary>
        /// Index 3, 01234 in the example above.
        /// </summary>
        public static string ExtractFocus(string filename)
        {
            string focus = "-1";
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                focus = strings[3];
            }
            catch { }
            return focus;
        }

        /// <summary>
        /// Index 4, 0500 in the example above.
        /// </summary>
        public static string ExtractContrast(string filename)
        {
            string entrance = "-1";
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                entrance = strings[4];
            }
            catch { }
            return entrance;
        }

        /// <summary>
        /// Index 5. A name with only four fields puts the extension at this index, so .png or .jpg
        /// there also becomes "-1".
        /// </summary>
        public static string ExtractContrastRed(string filename)
        {
            string entrance = "-1";
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                entrance = strings[5];
                if (entrance == ".png" || entrance == ".jpg") entrance = "-1";
            }
            catch { }

            return entrance;
        }

        public static string ExtractFileNameImport(string filename)
        {
            string entrance = string.Empty;
            try
            {
                // Index 6 is the original file name embedded by SaveImage. For a name without
                // it, this slot holds the extension token.
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                entrance = strings[6];
                if (entrance == ".png" || entrance == ".jpg") entrance = string.Empty;
            }
            catch { }

            return entrance;
        }

        /// <summary>
        /// Same token as ExtractLane, but converted to int: "002" gives 2 and "-0001" gives -1. A
        /// missing index or a token that is not a number ends in -1 through the empty catch, so a
        /// returned -1 does not distinguish a parse failure from a stored -1.
        /// </summary>
        public static int GetLane(string filename)
        {
            int lane = -1;
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                lane = Convert.ToInt32(strings[1]);
            }
            catch { }
            return lane;
        }

        /// <summary>
        /// Index 2 as an int, -1 on any failure.
        /// </summary>
        public static int GetFrame(string filename)
        {
            int frame = -1;
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                frame = Convert.ToInt32(strings[2]);
            }
            catch { }
            return frame;
        }

        public static int GetFocus(string filename)
        {
            int entrance = -1;
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                entrance = Convert.ToInt32(strings[3]);
            }
            catch { }
            return entrance;
        }

        public static int GetContrast(string filename)
        {
            int exit = -1;
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                exit = Convert.ToInt32(strings[4]);
            }
            catch { }
            return exit;
        }

        public static int GetContrastRed(string filename)
        {
            int exit = -1;
            try
            {
                string[] strings = filename.Split(new char[] { '(', ',', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // For a four-field name index 5 is the extension, which does not parse, so the
                // result is -1.
                exit = Convert.ToInt32(strings[5]);
            }
            catch { }
            return exit;
        }

        /// <summary>
        /// Splits on backslash and the platform separator, without dropping empty pieces. These
        /// four methods expect R\D\P\S\N with no trailing separator and give N, S, P and D for the
        /// last, second, third and fourth piece from the end. A trailing separator makes the last
        /// piece empty and shifts them all.
        /// </summary>
        public static string GetNameFromDirectory(string directory)
        {
            string[] parts = directory.Split( new char[]{'\\', Path.DirectorySeparatorChar}, StringSplitOptions.None);
            return parts[parts.Length - 1];
        }

        /// <summary>
        /// Second piece from the end; a path with fewer pieces throws IndexOutOfRangeException.
        /// </summary>
        public static string GetSlideFromDirectory(string directory)
        {
            string[] parts = directory.Split(new char[] { '\\', Path.DirectorySeparatorChar }, StringSplitOptions.None);
            return parts[parts.Length - 2];
        }

        /// <summary>
        /// Third piece from the end, the processTyp level.
        /// </summary>
        public static string GetProcessFromDirectory(string directory)
        {
            string[] parts = directory.Split(new char[] { '\\', Path.DirectorySeparatorChar }, StringSplitOptions.None);
            return parts[parts.Length - 3];
        }

        /// <summary>
        /// Fourth piece from the end, the date level.
        /// </summary>
        public static string GetDateFromDirectory(string directory)
        {
            string[] parts = directory.Split(new char[] { '\\', Path.DirectorySeparatorChar }, StringSplitOptions.None);
            return parts[parts.Length - 4];
        }

        /// <summary>
        /// Unlike the methods above, this reads the second to fifth pieces from the end, so it
        /// expects a trailing separator: R\D\P\S\N\ splits into R, D, P, S, N and an empty last
        /// piece, giving D_P_S_N.csv. This is the name GetResultArrayOfSlide opens. A folder that
        /// does not exist gives an empty string before any splitting.
        /// </summary>
        public static string CreateResultFilenameFromDirectory(string directory)
        {
            if (!Directory.Exists(directory)) return string.Empty;
            string[] parts = directory.Split(new char[] { '\\', Path.DirectorySeparatorChar }, StringSplitOptions.None);
            string date = parts[parts.Length - 5];
            string process = parts[parts.Length - 4];
            string slide = parts[parts.Length - 3];
            string name = parts[parts.Length - 2];
            return date + "_" + process + "_" + slide + "_" + name + ".csv";
        }

        /// <summary>
        /// Swaps the first two bracket fields of every image in the folder. Running it twice
        /// restores the original order. The path must end in a separator, because it is
        /// concatenated directly. Every file is first moved to its new name plus ".tmp", then
        /// all of them to their new names, so a new name may be an old name of another file.
        /// </summary>
        public static void ChangeLaneAndFrame(string path)
        {
            string[] imgFiles = GetImageFiles(path);

            int n = imgFiles.Length;
            List<string> newFilenames = new List<string>(n);
            try
            {
                foreach (string file in imgFiles)
                {
                    // The extracted values are reused as text, so zero padding is kept, and a
                    // field that cannot be read is written back as -1.
                    string lane = ExtractLane(file);
                    string frame = ExtractFrame(file);
                    string contrast = ExtractContrast(file);
                    string focus = ExtractFocus(file);
                    string contrastRed = ExtractContrastRed(file);

                    string newFilename;

                    if (useJPGFormat)
                    {
                        newFilename = path + "image (" + frame + ", " + lane + ", " + focus + ", " + contrast + ", " + contrastRed + ").jpg";
                    }
                    else
                    {
                        newFilename = path + "image (" + frame + ", " + lane + ", " + focus + ", " + contrast + ", " + contrastRed + ").png";
                    }

                    // Example: with image (001, 002, ...) and image (002, 001, ...) both present,
                    // a direct move of the first to its swapped name would hit the second, which
                    // has not been renamed yet.
                    File.Move(file, newFilename + ".tmp");
                    newFilenames.Add(newFilename);
                }
                foreach (string newFilename in newFilenames)
                    File.Move(newFilename + ".tmp", newFilename);

            }
            catch
            {
                // A failure in either loop lands here, so files moved so far may remain under
                // their .tmp names.
                MessageBox.Show("Information: I0002");
            }
        }

        /// <summary>
        /// Converts every top-level PNG in the folder into a JPEG of the same base name at quality
        /// 90 and then deletes the PNG. The path is concatenated with the file name, so it must end
        /// with a separator.
        /// </summary>
        public static void ChangeToJPG(string path)
        {
            string[] imgFiles = Directory.GetFiles(path, "*.png");

            int n = imgFiles.Length;
            try
            {
                foreach (string file in imgFiles)
                {
                    string newFilename = Path.GetFileNameWithoutExtension(file);

                    // The using block disposes the image before File.Delete, because
                    // Image.FromFile keeps the source file locked while the image lives. Replace
                    // maps backslashes to the platform separator and changes nothing on Windows.
                    using (System.Drawing.Image image = System.Drawing.Image.FromFile(file.Replace('\\', Path.DirectorySeparatorChar)))
                    {
                        ImageCodecInfo jpgEncoder = GetEncoder(ImageFormat.Jpeg);

                        Encoder myEncoder = Encoder.Quality;
                        EncoderParameters myEncoderParameters = new EncoderParameters(1);
                        EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 90L);
                        myEncoderParameters.Param[0] = myEncoderParameter;

                        Bitmap bitmap = (Bitmap)image;
                        bitmap.Save((path + newFilename + ".jpg").Replace('\\', Path.DirectorySeparatorChar), jpgEncoder, myEncoderParameters);
                    }
                    File.Delete(file);
                }
            }
            catch
            {
                // The first failure ends the loop: PNGs handled before it are already replaced,
                // and the rest stay as PNG.
                MessageBox.Show("Error converting image", "Attention", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Null until NewSlide has run.
        /// </summary>
        public string GetPath()
        {
            return imageDirectory;
        }

        /// <summary>
        /// Formats the date field as a four-digit year followed by a two-digit month and day, so
        /// the folder name has eight digits, and creates root and root\date only if they are
        /// missing.
        /// </summary>
        private string createBaseDirectories()
        {
            string directory;

            string dateString = date.Year.ToString("0000");
            dateString += date.Month.ToString("00");
            dateString += date.Day.ToString("00");

            directory = rootDirectory;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            directory = directory + "\\" + dateString;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// Appends processTyp, slideTyp and name in that order, the same order the
        /// Get…FromDirectory methods read back from the end.
        /// </summary>
        private string createDirectories()
        {
            string directory;

            directory = baseDirectory;

            directory = directory + "\\" + processTyp;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            directory = directory + "\\" + slideTyp;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            directory = directory + "\\" + name;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// Pads lane and frame to three digits, focus to five and both contrasts to four; larger
        /// values widen the field and are not cut. Lane 3, frame 12, focus 250, contrast 80, red 5
        /// and png give imageDirectory\image (003, 012, 00250, 0080, 0005).png. A negative value
        /// such as -1 becomes -0001.
        /// </summary>
        private string constructFilename(int laneNumber, int frameNumber, int focus, int contrast, int redContrast, string extension)
        {
            string filename;

            filename = imageDirectory + "\\image (";
            filename = filename + laneNumber.ToString("000") + ", " + frameNumber.ToString("000") + ", ";
            filename = filename + focus.ToString("00000") + ", " + contrast.ToString("0000") + ", " + redContrast.ToString("0000");
            filename = filename + ")." + extension;

            return filename;
        }

        /// <summary>
        /// Returns the codec whose FormatID equals the format's Guid, or null when none matches;
        /// every JPEG save passes this result straight to Bitmap.Save.
        /// </summary>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes one image into imageDirectory under the five-field name. The JPEG branch has no
        /// try, so its exceptions reach the caller, and it stores no magnification. For PNG,
        /// withoutSimulation true saves the given bitmap; false does not use the image and copies
        /// automatic.png from the application folder instead. The cast to Bitmap throws
        /// InvalidCastException for an Image that is not a Bitmap.
        /// </summary>
        public void SaveImage(System.Drawing.Image image, int laneNumber, int frameNumber, int focus, int contrast, int redContrast, bool withoutSimulation, double magnification)
        {
            if (useJPGFormat)
            {
                string filename = constructFilename(laneNumber, frameNumber, focus, contrast, redContrast, "jpg");

                ImageCodecInfo jpgEncoder = GetEncoder(ImageFormat.Jpeg);

                Encoder myEncoder = Encoder.Quality;
                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 90L);
                myEncoderParameters.Param[0] = myEncoderParameter;
                Bitmap bitmap = (Bitmap)image;
                bitmap.Save(filename.Replace('\\', Path.DirectorySeparatorChar), jpgEncoder, myEncoderParameters);
            }
            else
            {
                string filename = constructFilename(laneNumber, frameNumber, focus, contrast, redContrast, "png");

                if (withoutSimulation)
                {
                    try
                    {
                        Bitmap bitmap = (Bitmap)image;
                        bitmap.Save(filename.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Png);
                    }
                    catch
                    {
                        MessageBox.Show("Information: I0003");
                    }
                }
                else
                {
                    // Rebuilt with focus 99999 and contrast 9999, so the copied file is told apart
                    // from saved ones by its name. File.Copy does not overwrite, so copying a
                    // second time to the same name fails into the message box.
                    filename = constructFilename(laneNumber, frameNumber, 99999, 9999, redContrast, "png");
                    try
                    {
                        string source = Application.StartupPath + "\\automatic.png";
                        File.Copy(source, filename);
                    }
                    catch
                    {
                        MessageBox.Show("Information: I0004");
                    }
                }
                // Runs after both PNG branches, even when the save or copy failed; the file is
                // then missing, FileStream throws, and the empty catch ignores it.
                try
                {
                    writeMagnification(filename, magnification);
                }
                catch { }
            }
        }

        /// <summary>
        /// The PNG is reopened through WPF so magnification can be written into its metadata
        /// without re-encoding the pixels. Kept apart from SaveImage, so that where WPF cannot be
        /// loaded only this step fails and the saved image stays.
        /// </summary>
        private static void writeMagnification(string filename, double magnification)
        {
            // FileShare.ReadWrite lets other handles read and write the file while this stream
            // holds it open.
            Stream imageStreamSource = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                // Only frame 0 is read and given the metadata.
                PngBitmapDecoder decoder = new PngBitmapDecoder(imageStreamSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                BitmapFrame bitmapFrame = decoder.Frames[0];
                // The value is stored as the text of magnification.ToString(), which follows the
                // current culture, so 1.5 may be written as 1,5.
                InPlaceBitmapMetadataWriter inPlaceBitmapMetadataWriter = bitmapFrame.CreateInPlaceBitmapMetadataWriter();
                // The magnification query is set first, then TrySave writes it into the file
                // if the in-place writer can update it. A failure leaves the image saved
                // without it, and the stream is closed in any case.
                inPlaceBitmapMetadataWriter.SetQuery("/Text/Magnification", magnification.ToString());
                inPlaceBitmapMetadataWriter.TrySave();
            }
            finally
            {
                imageStreamSource.Close();
            }
        }

        /// <summary>
        /// Writes a six-field name whose last field is originalFilename. The parameter written
        /// first is named frameNumber and the second laneNumber, the reverse of the other overload,
        /// yet both overloads put the caller's first integer argument into the first field, so
        /// ImportFromFolder gets the same order either way. For PNG the save and the magnification
        /// share one try, so any failure is dropped silently; JPEG failures reach the caller, and
        /// JPEG gets no magnification.
        /// </summary>
        public void SaveImage(System.Drawing.Image image, int frameNumber, int laneNumber, int focus, int contrast, int redContrast, string originalFilename, double magnification)
        {
            string filename = imageDirectory + "\\image (" + frameNumber.ToString("000") + ", " +
                              laneNumber.ToString("000") + ", " + focus.ToString("00000") + ", " +
                              contrast.ToString("0000") + ", " + redContrast.ToString("0000") + ", " +
                              originalFilename + ")";
            if (useJPGFormat)
            {
                filename += ".jpg";
                ImageCodecInfo jpgEncoder = GetEncoder(ImageFormat.Jpeg);

                Encoder myEncoder = Encoder.Quality;
                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 90L);
                myEncoderParameters.Param[0] = myEncoderParameter;
                Bitmap bitmap = (Bitmap)image;
                bitmap.Save(filename.Replace('\\', Path.DirectorySeparatorChar), jpgEncoder, myEncoderParameters);
            }
            else
            {
                try
                {
                    filename += ".png";
                    Bitmap bitmap = (Bitmap)image;
                    bitmap.Save(filename.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Png);
                    writeMagnification(filename, magnification);
                }
                catch { }
            }
        }

        /// <summary>
        /// Used on embedded names, because a space would split a name into several tokens and
        /// ExtractFileNameImport would return only the part before the first space.
        /// </summary>
        public static string ChangeSpaceToUnderScore(string inputString)
        {
            return inputString.Replace(' ', '_');
        }

        /// <summary>
        /// Copies every top-level .tif, .jpg and .png of a folder into the current slide folder,
        /// TIFFs first, then JPEGs, then PNGs, re-encoded in the format useJPGFormat selects. Each
        /// image gets a lane and frame number, with focus and contrast 0 and red contrast and
        /// magnification -1. NewSlide must have run, because SaveImage writes into imageDirectory.
        /// </summary>
        public void ImportFromFolder(string folderPath, bool embedOriginalFilename)
        {
            System.Drawing.Image image;
            string[] tifFiles = Directory.GetFiles(folderPath, "*.tif");
            string[] jpgFiles = Directory.GetFiles(folderPath, "*.jpg");
            string[] pngFiles = Directory.GetFiles(folderPath, "*.png");

            List<string> imageList = new List<string>(tifFiles.Length + jpgFiles.Length + pngFiles.Length);
            imageList.AddRange(tifFiles);
            imageList.AddRange(jpgFiles);
            imageList.AddRange(pngFiles);
            string[] imageFiles = imageList.ToArray();

            int laneNumber, frameNumber;

            laneNumber = 1;
            frameNumber = 1;

            foreach (string file in imageFiles)
            {
                string filename;

                filename = Path.GetFileNameWithoutExtension(file);

                // FromFile keeps the source locked until the image is disposed after saving.
                image = System.Drawing.Image.FromFile(file, true);

                if (embedOriginalFilename)
                    SaveImage(image, laneNumber, frameNumber, 0, 0, -1, ChangeSpaceToUnderScore(filename), -1);
                else
                    SaveImage(image, laneNumber, frameNumber, 0, 0, -1, true, -1);
                image.Dispose();

                // Lane 1 takes frames 1 to 64; the 65th image resets to frame 1 of lane 2 and,
                // without an embedded name, is saved as image (002, 001, 00000, 0000, -0001).png.
                frameNumber += 1;
                if (frameNumber > 64)
                {
                    frameNumber = 1;
                    laneNumber += 1;
                }
            }
        }

        //################Archive#################

        private static int getArchiveNumber()
        {
            // Returns 1 on every call; ArchiveToFolder writes this value to archive.txt.
            int archiveNumber = 1;
            return archiveNumber;
        }

        /// <summary>
        /// Sums the byte lengths of the files directly in the folder. Subfolders are not included,
        /// and *.* takes every file, not only images.
        /// </summary>
        public static long GetDirectorySize(string path)
        {
            string[] imgFiles = Directory.GetFiles(path, "*.*");
            long size = 0;
            
            foreach (string file in imgFiles)
            {
                FileInfo fi = new FileInfo(file);
                size += fi.Length;
            }

            return size;
        }

        /// <summary>
        /// Reads back the number ArchiveToFolder wrote to archive.txt, and gives 0 when the file is
        /// missing. Convert.ToInt32 accepts the trailing newline that WriteLine left, but other
        /// text throws FormatException.
        /// </summary>
        public static int GetArchiveNumber(string filename)
        {
            if (!File.Exists(filename)) return 0;

            string countStr = File.ReadAllText(filename);
            return Convert.ToInt32(countStr);
        }

        /// <summary>
        /// Parses count.txt the same way; that file holds the number of files an archive run moved.
        /// </summary>
        public static int GetImageCount(string filename)
        {
            if (!File.Exists(filename)) return 0;

            string countStr = File.ReadAllText(filename);
            return Convert.ToInt32(countStr);
        }

        /// <summary>
        /// Derives date, process, slide and name from the source path and then archives. sourcePath
        /// is expected to end with a separator: for R\D\P\S\N\ Path.GetDirectoryName returns
        /// R\D\P\S\N, whose last four pieces are N, S, P and D.
        /// </summary>
        public static void ArchiveToFolder(string sourcePath, string archivePath)
        {
            if (!Directory.Exists(sourcePath)) return;

            string directory = Path.GetDirectoryName(sourcePath);
            string date = GetDateFromDirectory(directory);
            string processName = GetProcessFromDirectory(directory);
            string slideType = GetSlideFromDirectory(directory);
            string name = GetNameFromDirectory(directory);
            ArchiveToFolder(sourcePath, archivePath, date, processName, slideType, name);
        }

        /// <summary>
        /// Moves every top-level file of sourcePath into archivePath\date\process\slide\name under
        /// its own name and leaves archive.txt and count.txt in the source folder. It does nothing
        /// when either folder is missing or the source already holds archive.txt, so a folder is
        /// archived only once. File.Move fails when a file of the same name already exists at the
        /// destination; that exception reaches the caller, and files moved before it stay moved.
        /// </summary>
        public static void ArchiveToFolder(string sourcePath, string archivePath, string date, string processName, string slideType, string name)
        {
            if (!Directory.Exists(sourcePath)) return;
            if (!Directory.Exists(archivePath)) return;

            if (File.Exists(sourcePath + "\\archive.txt")) return;


            string directory = archivePath + "\\" + date;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            directory = directory + "\\" + processName;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            directory = directory + "\\" + slideType;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            directory = directory + "\\" + name;
            if (!Directory.Exists(directory)) Directory.CreateDirectory(directory);
            string destinationPath = archivePath + "\\" + date + "\\" + processName + "\\" + slideType + "\\" + name + "\\";
            string[] files = Directory.GetFiles(sourcePath);
            // Taken before the move, so count.txt records how many files went to the archive while
            // the source keeps only the two marker files.
            int n = files.Length;

            //Move Files
            foreach (string file in files)
                File.Move(file, destinationPath + Path.GetFileName(file));

            //create archive number
            int archiveNumber = getArchiveNumber();
            // sourcePath and the file name are joined without a separator, so the trailing
            // separator expected above is what places both files inside the source folder.
            using (StreamWriter sw = File.CreateText(sourcePath + "archive.txt"))
            {
                sw.WriteLine(archiveNumber.ToString());
            }
            
            using (StreamWriter sw = File.CreateText(sourcePath + "count.txt"))
            {
                sw.WriteLine(n.ToString());
            }
        }


        /// <summary>
        /// Deletes every file directly in root\date\process\slide\name\ and then prunes folders
        /// that became empty. Directory.GetFiles runs before the try, so a missing folder throws
        /// DirectoryNotFoundException to the caller; a failure while deleting stops the loop and
        /// skips pruning without any report.
        /// </summary>
        public void DeleteSlide(string date, string processType, string slideType, string name)
        {
            string directory = rootDirectory + "\\" + date + "\\" + processType + "\\" + slideType + "\\" + name + "\\";

            string[] imgFiles = Directory.GetFiles(directory);
            int n = imgFiles.Length;
            try
            {
                foreach (string file in imgFiles)
                    File.Delete(file);
                deleteEmptyDirectories(date, processType, slideType, name);
            }
            catch
            { }

        }

        /// <summary>
        /// Same as DeleteSlide but removes only .bmp files, so any other file keeps the folder from
        /// being pruned.
        /// </summary>
        public void DeleteSlideForCleaning(string date, string processType, string slideType, string name)
        {
            string directory = rootDirectory + "\\" + date + "\\" + processType + "\\" + slideType + "\\" + name + "\\";

            string[] imgFiles = Directory.GetFiles(directory, "*.bmp");
            int n = imgFiles.Length;
            try
            {
                foreach (string file in imgFiles)
                    File.Delete(file);
                deleteEmptyDirectories(date, processType, slideType, name);
            }
            catch
            { }
        }

        /// <summary>
        /// Removes .bmp files anywhere under rootDirectory, across every date and slide; the
        /// arguments only choose which folder chain is then pruned.
        /// </summary>
        public void DeleteSlideForCleaningAll(string date, string processType, string slideType, string name)
        {
            string directory = rootDirectory;

            string[] imgFiles = Directory.GetFiles(directory, "*.bmp", SearchOption.AllDirectories);
            int n = imgFiles.Length;
            try
            {
                foreach (string file in imgFiles)
                    File.Delete(file);
                deleteEmptyDirectories(date, processType, slideType, name);
            }
            catch
            { }
        }

        /// <summary>
        /// Walks upward from the slide folder and removes each level that has no files and no
        /// subfolders, stopping at the first level that still has content. At most the name, slide,
        /// process and date folders go; rootDirectory is never among them.
        /// </summary>
        private void deleteEmptyDirectories(string date, string processType, string slideType, string name)
        {
            string directory;

            directory = rootDirectory + "\\" + date + "\\" + processType + "\\" + slideType + "\\" + name + "\\";
            if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0)
                Directory.Delete(directory);
            else return;

            directory = rootDirectory + "\\" + date + "\\" + processType + "\\" + slideType + "\\";
            if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0)
                Directory.Delete(directory);
            else return;

            directory = rootDirectory + "\\" + date + "\\" + processType + "\\";
            if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0)
                Directory.Delete(directory);
            else return;

            directory = rootDirectory + "\\" + date + "\\";
            if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0)
                Directory.Delete(directory);
            else return;
        }

        /// <summary>
        /// Counts every file in the slide folder whatever its extension, including archive.txt and
        /// count.txt when present.
        /// </summary>
        public int NumberOfImagesInDirectory(string date, string processType, string slideType, string name)
        {
            string directory = rootDirectory + "\\" + date + "\\" + processType + "\\" + slideType + "\\" + name + "\\";
            return Directory.GetFiles(directory).Length;
        }

        /// <summary>
        /// Counts only .bmp files, the same set DeleteSlideForCleaning removes.
        /// </summary>
        public int NumberOfImagesInDirectoryForCleaning(string date, string processType, string slideType, string name)
        {
            string directory = rootDirectory + "\\" + date + "\\" + processType + "\\" + slideType + "\\" + name + "\\";
            return Directory.GetFiles(directory, "*.bmp").Length;
        }

        /// <summary>
        /// Counts .bmp files in the whole tree under rootDirectory, the same set
        /// DeleteSlideForCleaningAll deletes.
        /// </summary>
        public int NumberOfImagesInDirectoryForCleaningAll(string date, string processType, string slideType, string name)
        {
            string directory = rootDirectory;
            return Directory.GetFiles(directory, "*.bmp", SearchOption.AllDirectories).Length;
        }


        /// <summary>
        /// Matches date_process_slide_name followed by any text and .csv at the top of resultPath,
        /// so a suffixed result such as D_P_S_N_2.csv also counts. A missing resultPath gives false
        /// without searching.
        /// </summary>
        public static bool ResultFileExists(string resultPath, string date, string processType, string slideType, string name)
        {
            string filename = date + "_" + processType + "_" + slideType + "_" + name + "*.csv";

            if (!Directory.Exists(resultPath)) return false;

            string[] resultFiles = Directory.GetFiles(resultPath, filename, SearchOption.TopDirectoryOnly);
            if (resultFiles.Length != 0) return true;
            return false;
        }

        #region Import from Anaglyph-camera

        /// <summary>
        /// Converts a GDI+ Bitmap into a WPF BitmapSource through an HBITMAP. GetHbitmap creates a
        /// new GDI object on each call, and the finally passes it to DeleteObject even when the
        /// conversion throws, so handles do not pile up. The lock keeps two threads from converting
        /// the same Bitmap object at once.
        /// </summary>
        public static BitmapSource CreateBitmapSourceFromBitmap(Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");
            lock (bitmap)
            {
                IntPtr hBitmap = bitmap.GetHbitmap();
                try
                {
                    return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
            }
        }

        /// <summary>
        /// Returns 0, matching the grid from GetResultArrayOfSlide, which also starts at index 0.
        /// </summary>
        public int GetMinLane()
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Counts, per image, the CSV rows whose fourth field starts with an upper-case letter, and
        /// returns a lane-by-frame grid of those counts with -1 in every cell no image reached. The
        /// file is resultPath\date_process_slide_name.csv, the name
        /// CreateResultFilenameFromDirectory builds. The StreamReader is created before the try, so
        /// a missing file throws to the caller.
        /// </summary>
        public static int[,] GetResultArrayOfSlide(string resultPath, string date, string processType, string slideType, string name)
        {

            int[,] resultArray = new int[1, 1];

            //count for every existing image
            Dictionary<string, int> countDictionary = new Dictionary<string, int>();

            string filename = resultPath + "\\" + date + "_" + processType + "_" + slideType + "_" + name + ".csv";

            //Read from file
            string line;
            StreamReader file = new StreamReader(filename);
            try
            {
                // The first line is read and dropped as a header; an empty file leaves the
                // dictionary empty.
                if ((line = file.ReadLine()) != null)
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        string[] linedata = line.Split(new char[] { ';' });
                        // Fields are split on semicolons. A row with fewer than four fields, or an
                        // empty fourth field, throws out of the method after the finally closes
                        // the reader.
                        string sign = linedata[3];
                        char privacyLabel = sign[0];
                        if (char.IsUpper(privacyLabel))
                        {
                            string imageFilename = linedata[0];
                            int n;
                            // Remove then Add replaces the entry with its count plus one. Keys
                            // compare exactly, case included, so only identical first fields are
                            // counted together.
                            bool contained = countDictionary.TryGetValue(imageFilename, out n);
                            if (contained)
                            {
                                countDictionary.Remove(imageFilename);
                                countDictionary.Add(imageFilename, ++n);
                            }
                            else
                            {
                                countDictionary.Add(imageFilename, 1);
                            }
                        }
                    }
                }
            }
            finally
            {
                file.Close();
            }

            List<string> imageList = new List<string>(countDictionary.Keys);

            // The minimum values are collected but not used. The grid always starts at index 0.
            // The maximums start at -1, so a file without counted rows gives an empty grid.
            int minLane = int.MaxValue, maxLane = -1;
            int minFrame = int.MaxValue, maxFrame = -1;

            foreach (string name1 in imageList)
            {
                int lane = GetLane(name1);
                int frame = GetFrame(name1);
                if (lane < minLane) minLane = lane;
                if (lane > maxLane) maxLane = lane;
                if (frame < minFrame) minFrame = frame;
                if (frame > maxFrame) maxFrame = frame;
            }

            // Example: counted rows whose first field is image (001, 002, 00000, 0000, 0000).png
            // twice and image (000, 000, 00000, 0000, 0000).png once give maxLane 1 and maxFrame
            // 2, so the grid is 2 by 3, with [1,2] = 2, [0,0] = 1 and -1 elsewhere.
            resultArray = new int[maxLane + 1, maxFrame + 1];

            //initialize
            for (int i = 0; i < maxLane + 1; i++)
            {
                for (int j = 0; j < maxFrame + 1; j++)
                    resultArray[i, j] = -1;
            }

            foreach (string name2 in imageList)
            {
                int lane = GetLane(name2);
                int frame = GetFrame(name2);
                int count = 0;

                bool contains = countDictionary.TryGetValue(name2, out count);
                // Every key came from countDictionary, so TryGetValue finds it and count is that
                // image's row count; the parsed lane and frame are used directly as indices.
                resultArray[lane, frame] = count;
            }

            return resultArray;
        }

        
    }
}
