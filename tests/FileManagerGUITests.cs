using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dorleNia.GUIElements;
using GraphPane = ZedGraph.GraphPane;
using ZedGraphControl = ZedGraph.ZedGraphControl;
using Xunit;

namespace dorleNia.Tests
{
    using FileManager = dorleNia.FileManager.FileManager;
    using FileManagerGUI = dorleNia.FileManager.FileManagerGUI;

    /// <summary>
    /// The file manager window as the start builds it: a form holding the control, with the
    /// roaming folder created by the host, here in a temporary folder.
    /// </summary>
    public class FileManagerGUITests : IDisposable
    {
        readonly string temp = Path.Combine(Path.GetTempPath(), "fmgui" + Guid.NewGuid().ToString("N"));
        readonly string roaming, root;
        readonly string today = DateTime.Now.ToString("yyyyMMdd");
        readonly Form form = new Form();
        readonly FileManagerGUI gui = new FileManagerGUI();

        public FileManagerGUITests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(temp, "config"));
            roaming = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dorleNia", "WorldWidePollen");
            Directory.CreateDirectory(roaming);
            root = Path.Combine(temp, "images");
            Directory.CreateDirectory(root);
            form.ClientSize = gui.Size;
            gui.Dock = DockStyle.Fill;
            form.Controls.Add(gui);
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(temp, true);
        }

        T Field<T>(string name)
        {
            return (T)typeof(FileManagerGUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gui);
        }

        void Click(string handler)
        {
            typeof(FileManagerGUI).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gui, new object[] { gui, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>Saves images into root\today\proc\glass\name, one per lane, frame and focus.</summary>
        string Slide(string name, bool jpg, params int[] laneFrameFocus)
        {
            var fm = new FileManager(root, name, "glass", "proc", jpg);
            for (int i = 0; i < laneFrameFocus.Length; i += 3)
                fm.SaveImage(FileManagerTests.Capture(), laneFrameFocus[i], laneFrameFocus[i + 1], laneFrameFocus[i + 2], 21, 5, true, 1);
            return Path.Combine(root, today, "proc", "glass", name);
        }

        /// <summary>The project directory as "Open directory" stores it.</summary>
        void Project()
        {
            File.WriteAllText(Path.Combine(roaming, "images.txt"), root + "\\");
            gui.ReadImagePath();
        }

        List<string[]> Rows()
        {
            return Field<DataGridView>("dgvFileManager").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value ?? "").ToArray()).ToList();
        }

        void Select(string name)
        {
            var grid = Field<DataGridView>("dgvFileManager");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[3].Value == name).Cells[0];
            Click("DgvFileManagerSelectionChanged");
        }

        /// <summary>Answers the next modal dialogs in turn, from the dialog's own message loop.</summary>
        internal static IDisposable Answer(params Action<Form>[] answers)
        {
            var queue = new Queue<Action<Form>>(answers);
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            Form answered = null;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f != answered);
                if (dialog == null) return;
                answered = dialog;
                queue.Dequeue()(dialog);
                if (queue.Count == 0) timer.Dispose();
            };
            timer.Start();
            return timer;
        }

        static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }

        internal static Action<Form> Press(string text)
        {
            return dialog => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>Picks a folder in the folder browser and presses OK.</summary>
        static Action<Form> Choose(string folder)
        {
            return dialog =>
            {
                TreeView tree = All(dialog).OfType<TreeView>().First();
                var browser = (FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);
                browser.SelectedPath = folder;
                Press("OK")(dialog);
            };
        }

        [Fact]
        public void OpenDirectoryStoresTheProjectAndListsItsSlides()
        {
            Slide("P1", true, 1, 1, 300);
            gui.ReadImagePath();
            Assert.Empty(Rows());

            Answer(Choose(root));
            Click("BtOpenDirectoryClick");
            Assert.Equal(root + "\\", File.ReadAllText(Path.Combine(roaming, "images.txt")));
            Assert.Equal(root, Field<Label>("lblFileManagerProjectDirectory").Text);
            Assert.Equal(new[] { today, "proc", "glass", "P1", "1", "", "" }, Rows().Single());
        }

        [Fact]
        public void SlideListShowsCountsResultsAndArchivedSlides()
        {
            Slide("P1", true, 1, 1, 300, 1, 2, 310);
            Project();
            var grid = Field<DataGridView>("dgvFileManager");
            Assert.Equal(new[] { "Date", "Process", "Slide type", "Name", "Count", "Results", "Archive" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.Equal(new[] { today, "proc", "glass", "P1", "2", "", "" }, Rows().Single());

            Directory.CreateDirectory(Path.Combine(roaming, "Results"));
            File.WriteAllText(Path.Combine(roaming, "Results", today + "_proc_glass_P1.csv"), "");
            string archived = Slide("P0", true);
            File.WriteAllText(Path.Combine(archived, "archive.txt"), "1");
            File.WriteAllText(Path.Combine(archived, "count.txt"), "12");
            gui.UpdateSlideList();
            Assert.Equal(new[] { today, "proc", "glass", "P1", "2", "done", "" }, Rows().Single());

            Field<CheckBox>("cbFileManagerIncludeArchiveData").Checked = true;
            Click("BtFileManagerUpdateFileClick");
            Assert.Contains(new[] { today, "proc", "glass", "P0", "12", "", "1" }, Rows());
            Assert.Equal(2, Rows().Count);
        }

        [Fact]
        public void SelectingASlideAndAnImageShowsItsFields()
        {
            Slide("P1", true, 2, 5, 350);
            Project();
            Select("P1");
            var list = Field<ListView>("lvFileManager");
            ListViewItem item = list.Items.Cast<ListViewItem>().Single();
            Assert.Equal(new[] { "image (002, 005, 00350, 0021, 0005).jpg", "002", "005" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
            Assert.Equal("P1", Field<Label>("lblFileManagerHeaderName").Text);

            item.Selected = true;
            Click("LvFileManagerSelectedIndexChanged");
            Assert.Equal(new Size(32, 24), Field<PictureBox>("pbFileManager").Image.Size);
            Assert.Equal(new[] { "002", "005", "00350", "0021", "0005", "" },
                new[] { "lblFileManagerHeaderImageLane", "lblFileManagerHeaderImageFrame", "lblFileManagerHeaderImageFocus", "lblFileManagerHeaderImageContrast", "lblFileManagerHeaderImageContrastRed", "lblFileManagerHeaderImageFilenameImport" }.Select(l => Field<Label>(l).Text));
            Assert.Same(Field<TabPage>("tpFileManagerSingleImage"), Field<TabControl>("tcFileManager").SelectedTab);
        }

        [Fact]
        public void MultipleImagesTabShowsTheSelectedSlide()
        {
            Slide("P1", true, 1, 1, 300, 1, 2, 310, 1, 3, 320);
            Slide("P2", true, 1, 1, 300);
            Project();
            Field<TabControl>("tcFileManager").SelectedTab = Field<TabPage>("tpFileManagerMultiImages");
            var panel = Field<DisplayPanel>("displayPanel1");

            Select("P1");
            Assert.Equal(3, All(panel).OfType<PictureBox>().Count());
            Select("P2");
            Assert.Single(All(panel).OfType<PictureBox>());
        }

        [Fact]
        public void RemoveAndCleanDeleteTheSlideFiles()
        {
            string p1 = Slide("P1", true, 1, 1, 300);
            string p2 = Slide("P2", true, 1, 1, 300);
            File.WriteAllText(Path.Combine(p1, "wrong.bmp"), "");
            File.WriteAllText(Path.Combine(p2, "wrong.bmp"), "");
            var fm = new FileManager(root + "\\", true);

            Assert.Equal(1, fm.NumberOfImagesInDirectoryForCleaning(today, "proc", "glass", "P1"));
            fm.DeleteSlideForCleaning(today, "proc", "glass", "P1");
            Assert.Equal(new[] { "image (001, 001, 00300, 0021, 0005).jpg" }, Directory.GetFiles(p1).Select(Path.GetFileName));
            Assert.True(File.Exists(Path.Combine(p2, "wrong.bmp")));

            File.WriteAllText(Path.Combine(p1, "wrong.bmp"), "");
            Assert.Equal(2, fm.NumberOfImagesInDirectoryForCleaningAll(today, "proc", "glass", "P1"));
            fm.DeleteSlideForCleaningAll(today, "proc", "glass", "P1");
            Assert.Empty(Directory.GetFiles(root, "*.bmp", SearchOption.AllDirectories));

            Assert.Equal(1, fm.NumberOfImagesInDirectory(today, "proc", "glass", "P2"));
            fm.DeleteSlide(today, "proc", "glass", "P2");
            Assert.False(Directory.Exists(p2));
            Assert.True(Directory.Exists(p1));
            fm.DeleteSlide(today, "proc", "glass", "P1");
            // Folders left empty are dropped up to the date folder; the root stays.
            Assert.Empty(Directory.GetFileSystemEntries(root));
        }

        [Fact]
        public void FocusFlowDrawsOneCurvePerLane()
        {
            Slide("P1", true, 1, 1, 300, 1, 2, 310, 2, 1, 700, 2, 2, 650);
            Project();
            Select("P1");
            Click("BtFileManagerFocusFlowClick");

            GraphPane pane = Field<ZedGraphControl>("zgcFocusFlow").GraphPane;
            Assert.Equal(new[] { "1", "2" }, pane.CurveList.Select(c => c.Label.Text));
            Assert.Equal(new[] { 60.0, 62.0 }, Enumerable.Range(0, 2).Select(i => pane.CurveList[0].Points[i].Y));
            // Each lane is shifted down by 200 per lane index.
            Assert.Equal(new[] { 100.0, 90.0 }, Enumerable.Range(0, 2).Select(i => pane.CurveList[1].Points[i].Y));
            Assert.Same(Field<TabPage>("tpFileManagerFocusFlow"), Field<TabControl>("tcFileManager").SelectedTab);
        }

        [Fact]
        public void OpenInExplorerHandsOverTheSlideFolder()
        {
            string bin = Path.Combine(temp, "bin"), handed = Path.Combine(temp, "handed.txt");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "explorer"), "#!/bin/sh\nprintf '%s' \"$1\" > " + handed + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "explorer")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Slide("P1", true, 1, 1, 300);
                Project();
                Select("P1");
                Click("BtFileManagerOpenInExplorerClick");
                for (int i = 0; i < 50 && !File.Exists(handed); i++) Thread.Sleep(100);
                Assert.Equal(root + "\\" + today + "\\proc\\glass\\P1", File.ReadAllText(handed));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void ChangeToJpgConvertsEveryPng()
        {
            string slide = Slide("P1", false, 1, 1, 300, 1, 2, 310);
            Project();
            Select("P1");
            Click("BtFileManagerChangeFileFormatToJPGClick");
            Assert.Equal(new[] { "image (001, 001, 00300, 0021, 0005).jpg", "image (001, 002, 00310, 0021, 0005).jpg" }, Directory.GetFiles(slide).Select(Path.GetFileName).OrderBy(n => n));
            using (var image = Image.FromFile(Directory.GetFiles(slide)[0]))
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            Assert.Equal(2, Field<ListView>("lvFileManager").Items.Count);
        }

        [Fact]
        public void SlidesAreArchivedSelectedOrByAge()
        {
            string archive = Path.Combine(temp, "archive");
            Directory.CreateDirectory(archive);
            string p1 = Slide("P1", true, 1, 1, 300, 1, 2, 310);
            string old = Path.Combine(root, "20200101", "proc", "glass", "OLD");
            Directory.CreateDirectory(old);
            File.Copy(Directory.GetFiles(p1)[0], Path.Combine(old, "image (001, 001, 00300, 0021, 0005).jpg"));
            Project();
            // Slides that appear after the list was filled are archived too.
            foreach (string late in new[] { "OLD2", "OLD3" })
                Directory.CreateDirectory(Path.Combine(root, "20200101", "proc", "glass", late));

            // Without an archive directory nothing is archived.
            Select("P1");
            Answer(Press("OK"));
            Click("BtFileManagerArchiveSlideClick");
            Assert.False(Directory.EnumerateFileSystemEntries(archive).Any());

            Answer(Choose(archive));
            Click("BtFileManagerArchiveChooseDirectoryClick");
            Assert.Equal(archive, Field<Label>("lblFileManagerArchiveDirectory").Text);
            Assert.EndsWith(" GB", Field<Label>("lblFileManagerArchiveSpaceOnDrive").Text);

            Field<ComboBox>("cbFileManagerArchiveOlderThan").SelectedIndex = 0;
            Click("BtFileManagerArchiveOlderThanClick");
            Assert.Single(Directory.GetFiles(Path.Combine(archive, "20200101", "proc", "glass", "OLD")));
            Assert.Equal(new[] { "archive.txt", "count.txt" }, Directory.GetFiles(old).Select(Path.GetFileName).OrderBy(n => n));
            Assert.True(File.Exists(Path.Combine(root, "20200101", "proc", "glass", "OLD3", "archive.txt")));
            Assert.Equal(2, Directory.GetFiles(p1).Length);
            Assert.Equal("P1", Rows().Single()[3]);

            Select("P1");
            Click("BtFileManagerArchiveSlideClick");
            Assert.Equal(2, Directory.GetFiles(Path.Combine(archive, today, "proc", "glass", "P1")).Length);
            Assert.Equal("2", File.ReadAllText(Path.Combine(p1, "count.txt")).Trim());
            Assert.Empty(Rows());
        }

        [Fact]
        public void ImportedImagesBecomeASlide()
        {
            string source = Path.Combine(temp, "my photos");
            Directory.CreateDirectory(source);
            FileManagerTests.Capture().Save(Path.Combine(source, "first shot.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            FileManagerTests.Capture().Save(Path.Combine(source, "second.png"), System.Drawing.Imaging.ImageFormat.Png);
            Project();

            Answer(Press("Yes"), Choose(source));
            Click("BtFileManagerImportDirectoryClick");
            Assert.Equal("my photos", Field<TextBox>("tbFileManagerImportName").Text);
            Field<TextBox>("tbFileManagerImportSlideType").Text = "wet mount";
            Field<CheckBox>("cbFileManagerEmbedFilename").Checked = true;
            Click("BtFileManagerImportClick");

            Assert.Equal(new[] { today, "import", "wet_mount", "my_photos", "2", "", "" }, Rows().Single());
            Select("my_photos");
            var names = Field<ListView>("lvFileManager").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n);
            Assert.Equal(new[] { "image (001, 001, 00000, 0000, -0001, first_shot).jpg", "image (001, 002, 00000, 0000, -0001, second).jpg" }, names);

            Field<ListView>("lvFileManager").Items.Cast<ListViewItem>().First(i => i.Text.Contains("first_shot")).Selected = true;
            Click("LvFileManagerSelectedIndexChanged");
            Assert.Equal("first_shot", Field<Label>("lblFileManagerHeaderImageFilenameImport").Text);
        }

        [Fact]
        public void AnalyseSlideHandsTheSelectedFolderToTheHost()
        {
            Slide("P1", true, 1, 1, 300);
            Project();
            string selected = null;
            gui.DirectorySelected += (s, e) => selected = ((FileManagerGUI)s).filemanagerSelectedPath;
            Select("P1");
            Click("BtFileManagerAnalyseSlideClick");
            Assert.Equal(root + "\\" + today + "\\proc\\glass\\P1\\", selected);

            // A project handed to the control without images.txt.
            File.Delete(Path.Combine(roaming, "images.txt"));
            gui.setPathToImages(root);
            Select("P1");
            Click("BtFileManagerAnalyseSlideClick");
            Assert.Equal(root + "\\" + today + "\\proc\\glass\\P1\\", selected);
        }
    }
}
