/*
 * Lets the user browse slide image folders laid out as date, process, slide type and name below an
 * image root, and clean, delete, archive, import and inspect them. Each refresh walks that tree
 * into a semicolon-separated images.dat in the roaming folder and then reloads the grid from that
 * file, so the two calls always run as a pair. Selecting a grid row rebuilds the file list and
 * stores the slide folder in filemanagerSelectedPath. Selecting a file shows its image and the
 * values parsed from its name. Slide operations read the first four grid cells of the current row,
 * hand the file work to FileManager and then refresh the listing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;


using dorleNia.GUIElements;
using ZedGraph;

namespace dorleNia.FileManager{
	/// <summary>
	/// User control to browse, clean, archive and import slide image directories.
	/// </summary>
	public partial class FileManagerGUI : UserControl{
		/// <summary>
		/// Root folder of the four-level slide tree; every slide path is built by joining the
		/// grid's first four cells onto it.
		/// </summary>
		private string pathToImages ;
		/// <summary>
		/// Extension with its dot. It feeds the *.ext file filters and decides whether FileManager
		/// works in JPG mode, where only an exact ".jpg" counts.
		/// </summary>
		private string fileExtension;
		public delegate void FileOpenDelegate (string path);
		/// <summary>
		/// Source folder chosen in BtFileManagerImportDirectoryClick and read by
		/// BtFileManagerImportClick; it stays null until a folder is picked.
		/// </summary>
		private string filemanagerImportPath;
		/// <summary>
		/// Archive target chosen with the archive directory button; both archive handlers stop with
		/// a message while this folder does not exist.
		/// </summary>
		private string filemanagerArchivePath;
		/// <summary>
		/// Slide folder of the current grid row, ending in a backslash, or empty when no readable
		/// row is selected; it is rewritten on every grid selection change.
		/// </summary>
		public string filemanagerSelectedPath;
		
		/// <summary>
		/// Builds the controls, sets up the plot and, when the given root exists, lists its slides
		/// right away.
		/// </summary>
		public FileManagerGUI(string pathToImages){
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Must follow InitializeComponent, because it configures zgcFocusFlow, which is
			// created there.
			InitializeUserInterface();
			
			this.pathToImages = pathToImages;
			// Default extension, used until SetFileExtension is called.
			fileExtension = ".jpg";
			if (Directory.Exists(this.pathToImages)){
				string imagesDatFilename = fileManagerCreateDirectoryFile();
				fileMamagerFillDirectories(imagesDatFilename);
			}
		}
		/// <summary>
		/// An empty root fails Directory.Exists, so the grid stays empty until setPathToImages or
		/// ReadImagePath supplies a folder.
		/// </summary>
		public FileManagerGUI() : this(string.Empty){
			
		}
		
		/// <summary>
		/// Gives the focus flow plot its titles and grid lines once; BtFileManagerFocusFlowClick
		/// later replaces only the curves.
		/// </summary>
		private void InitializeUserInterface(){
			// set up plots
			GraphPane myPane;
			
			myPane = zgcFocusFlow.GraphPane;
			myPane.Title.Text = "Focus Flow";
			myPane.XAxis.Title.Text = "Frame";
			myPane.YAxis.Title.Text = "rel. Focus [µm] (each line shifted)";
			myPane.XAxis.MajorGrid.IsVisible = true;
			myPane.YAxis.MajorGrid.IsVisible = true;

		}
		
		/// <summary>
		/// Appends one line of the form timestamp::message to error.log in the roaming folder,
		/// which has to exist already.
		/// </summary>
		private void logDebug(string what){
			string k;
			string dateiname;
			k = System.DateTime.Now.ToString();
			dateiname = GetRoamingDirectory()+ "\\error.log";
			System.IO.File.AppendAllText(dateiname,k+"::"+what+Environment.NewLine);
		}
		
		/// <summary>
		/// Sets the path to images.
		/// </summary>
		/// <param name="pathToImages">Path to directory with images.</param>
		public void setPathToImages( string pathToImages){
			// Takes the new root and reloads the grid only when the folder exists; otherwise the
			// old rows remain.
			this.pathToImages = pathToImages;
			if (Directory.Exists(this.pathToImages)){
				string imagesDatFilename = fileManagerCreateDirectoryFile();
				fileMamagerFillDirectories(imagesDatFilename);
			}
		}
		
		/// <summary>
		/// Sets the extension for the image files.
		/// </summary>
		/// <param name="fileExtension">File extension with a dot e.g. ".jpg" </param>
		public void SetFileExtension(string fileExtension){
			// Takes effect at the next listing or file operation; nothing is reloaded here.
			this.fileExtension = fileExtension;
		}
		
		/// <summary>
		/// Updates the slide list.
		/// </summary>
		public void UpdateSlideList(){
			// Same refresh pair as the Update Slide List button.
			string imagesDatFilename = fileManagerCreateDirectoryFile();
			fileMamagerFillDirectories(imagesDatFilename);
		}
		
		/// <summary>
		/// Creates the directory file.
		/// </summary>
		/// <returns>The path and filename all.</returns>
		private string fileManagerCreateDirectoryFile(){
			// Read once, so archived slides are listed only if the box was checked when the
			// refresh started.
			bool includeArchive = cbFileManagerIncludeArchiveData.Checked;
			string pathAndFilenameAll = GetRoamingDirectory()+ "//images.dat";
			// CreateText replaces any earlier images.dat, so the file only ever holds the latest
			// walk.
			StreamWriter fileFilenameList = File.CreateText(pathAndFilenameAll);
			// The writer is closed in finally, on the early return and when walking the folders
			// fails, so images.dat is not left open.
			try{
				// Seven header names, which fileMamagerFillDirectories turns into the grid's seven
				// columns.
				fileFilenameList.WriteLine("Date;Process;Slide type;Name;Count;Results;Archive");
				DirectoryInfo directory = new DirectoryInfo(pathToImages);
				if (!directory.Exists){
					DialogResult result = MessageBox.Show("File system corrupt. Image directory is missing.", "Please confirm",MessageBoxButtons.OK, MessageBoxIcon.Error);
					// The header line has already been written, but callers test for this empty
					// name and skip reading the file.
					return string.Empty;
				}
				// Walks four folder levels (date, process, slide type, name) and writes one line
				// per name folder; deeper folders and loose files are not visited.
				foreach (DirectoryInfo dirDate in directory.GetDirectories()){
					string dirDateName = dirDate.Name+";";
					string dirDatePath = directory.ToString()+"//"+dirDate.Name+"//";
					DirectoryInfo directoryDate = new DirectoryInfo(dirDatePath);
					foreach (DirectoryInfo dirProcess in directoryDate.GetDirectories()){
						string dirProcessName = dirProcess.Name+";";
						string dirProcessPath = dirDatePath+dirProcess.Name+"//";
						DirectoryInfo directoryProcess = new DirectoryInfo(dirProcessPath);
						foreach (DirectoryInfo dirSlidetype in directoryProcess.GetDirectories()){
							string dirSlidetypeName = dirSlidetype.Name+";";
							string dirSlidetypePath = dirProcessPath+dirSlidetype.Name+"//";
							DirectoryInfo directorySlideType = new DirectoryInfo(dirSlidetypePath);
							foreach (DirectoryInfo dirName in directorySlideType.GetDirectories()){
								string dirNameName = dirName.Name+";";
								string dirNamePath = dirSlidetypePath+dirName.Name;
								DirectoryInfo directoryName = new DirectoryInfo(dirNamePath);
								int count=0;
								// Counts only files with the current extension, so with ".jpg" a
								// slide holding only .png files shows 0.
								count = directoryName.GetFiles("*"+fileExtension).Length;
								bool archive = File.Exists (dirNamePath+"\\archive.txt");
                                bool  resultsDone = FileManager.ResultFileExists(GetRoamingDirectory()+"\\Results", dirDate.Name, dirProcess.Name, dirSlidetype.Name, dirName.Name);
                                string resultDoneString = "";
								string archiveString = "";
								if (resultsDone) resultDoneString = "done";
								// An archive.txt marks an archived slide. Its archive number is
								// shown, and the count stored in count.txt replaces the folder
								// count, because the images are no longer in that folder.
								if (archive){
									archiveString = FileManager.GetArchiveNumber(dirNamePath+"\\archive.txt").ToString();
									count = FileManager.GetImageCount(dirNamePath+"\\count.txt");
								}
								// Keeps every unarchived slide, and archived ones only when the
								// include box is checked; an archived slide with the box cleared
								// gets no line.
								if ((archive &includeArchive) || (!archive) ){
									// Each line ends with a ';', so Split in the reader yields an
									// eighth, empty field for every data row, which the reader drops.
									fileFilenameList.WriteLine(dirDateName+dirProcessName+dirSlidetypeName+dirNameName+count +";"+resultDoneString+";"+archiveString+";" );
								}
							}
						}
					}
				}
			}finally{
				fileFilenameList.Close();
			}
			return pathAndFilenameAll;
		}
		
		/// <summary>
		/// Fills the directories.
		/// </summary>
		/// <param name="filename">The file to read.</param>
		private void fileMamagerFillDirectories(string filename){
			// Empty means the walk found no image root, so the grid is left as it was.
			if (filename == string.Empty )return;
            dgvFileManager.Rows.Clear();
            StreamReader srt = File.OpenText(filename);
			string s = srt.ReadLine();
			string[] columnarray = s.Split(';');
			// The header line decides the column count, seven for images.dat.
			dgvFileManager.ColumnCount = columnarray.Length;
			dgvFileManager.ColumnHeadersVisible = true;
			DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
			columnHeaderStyle.BackColor =Color.Aqua;
			columnHeaderStyle.Font = new Font("Verdana", 9, FontStyle.Bold);
			dgvFileManager.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
			// Column names come straight from the header fields, in file order.
			int column = 0;
			foreach (string col in columnarray){
				dgvFileManager.Columns[column].Name =col;
				column++;
			}
			// Each remaining line becomes one row in file order, which lets the archive loop match
			// grid row i with data line i.
			while(!srt.EndOfStream){
                s = srt.ReadLine();
                columnarray = s.Split(';');
                // Only as many fields as the grid has columns: the trailing ';' gives an extra one.
                Array.Resize(ref columnarray, dgvFileManager.ColumnCount);
                dgvFileManager.Rows.Add(columnarray);
			}
			srt.Close();
			// Column widths follow the longest text once all rows are in.
			dgvFileManager.AutoResizeColumns();
		}
		
		void Button1Click(object sender, EventArgs e){
			
		}
		
		/// <summary>
		/// Resets the image info field.
		/// </summary>
		private void resetFileManagerImageInfoField(){
			lblFileManagerHeaderImageContrast.Text = string.Empty;
			lblFileManagerHeaderImageContrastRed.Text = string.Empty;
			lblFileManagerHeaderImageFilename.Text = string.Empty;
			lblFileManagerHeaderImageFilenameImport.Text = string.Empty;
			lblFileManagerHeaderImageFocus.Text = string.Empty;
			lblFileManagerHeaderImageFrame.Text = string.Empty;
			lblFileManagerHeaderImageLane.Text = string.Empty;
			// The four detector labels get their caption text back instead of being blanked.
			lblFileManagerDetectRedValue.Text = "contrast red =";
			lblFileManagerDetectRed2Value.Text = "contrast red2 =";
			lblFileManagerDetectBlueValue.Text = "contrast blue =";
			lblFileManagerDetectBlue2Value.Text = "contrast blue2 =";
				
		}
		
		/// <summary>
		/// Reads/Sets the image path.
		/// </summary>
		public void ReadImagePath(){
			string pathToImages;
			// Loads the stored root from images.txt, lists its slides and shows the root in the
			// project label.
			pathToImages = fileManagerGetImagePath();
			setPathToImages(pathToImages);	
			lblFileManagerProjectDirectory.Text = pathToImages;
		}
		
		/// <summary>
		/// Gets the image path from the file.
		/// </summary>
		/// <returns>The image path</returns>
		private string fileManagerGetImagePath(){
			// Falls back to the roaming folder itself when images.txt does not exist. The path
			// stored by BtOpenDirectoryClick ends in a backslash.
			string pathDataFile = GetRoamingDirectory();
			string pathFile = GetRoamingDirectory()+ "\\images.txt";
			if (File.Exists(pathFile)){
					pathDataFile = File.ReadAllText(pathFile);
			}
			return pathDataFile;
		}
		
		/// <summary>
		/// Fills in the lists according to the choice of process et cetera.
		/// </summary>
		private string fileManagerUpdateDirectoryList(){
			// An empty string is the failure result; callers check for it before touching the
			// folder.
			string returnString = string.Empty;
			lvFileManager.Items.Clear();
			pbFileManager.Image = null;
			// Lets the cleared list and picture repaint before the folder scan, which may be slow.
			Application.DoEvents();
			DataGridViewRow row = dgvFileManager.CurrentRow;
			// No current row means no slide is selected.
			if (row == null) return returnString;
			if (row.Cells == null) return returnString;
			try{
				// The casts expect the first four cells to hold strings, as rows filled from
				// images.dat do.
				string dirDate = (string)row.Cells[0].Value;
				string dirProcess = (string)row.Cells[1].Value;
				string dirSlidetype = (string)row.Cells[2].Value;
				string dirName = (string)row.Cells[3].Value;
				
				lblFileManagerHeaderDate.Text = dirDate;
				lblFileManagerHeaderName.Text = dirName;
				lblFileManagerHeaderProcess.Text = dirProcess;
				lblFileManagerHeaderSlideType.Text = dirSlidetype;
				
				// The root's trailing backslash is trimmed first, so a stored root ending in a
				// backslash still joins with single separators; the result always ends with a
				// backslash.
				returnString = pathToImages.TrimEnd('\\')+"\\"+dirDate+"\\"+dirProcess+"\\"+dirSlidetype+
					"\\"+dirName+"\\";
				ilFileManager.Images.Clear();
				string filter = "*"+fileExtension;
				DirectoryInfo dir = new DirectoryInfo(returnString);
				// Only files with the current extension are listed.
				foreach(FileInfo file in dir.GetFiles(filter)){
					string filename = file.Name;
					string lane = FileManager.ExtractLane(filename);
					string frame = FileManager.ExtractFrame(filename);
					string contrast = FileManager.ExtractContrast(filename);
					string contrastR = FileManager.ExtractContrastRed(filename);
					// The slide folder goes along as a fourth sub item. The list has only three
					// columns, so it is not shown, but LvFileManagerSelectedIndexChanged reads it
					// back to load the image.
					string filenameTag = returnString;
					ListViewItem item1 = new ListViewItem(new string[] { 
                                                                        filename,
                                                                        lane,
                                                                        frame,
                                                                        filenameTag 
                                                                        });
					lvFileManager.Items.Add(item1);
				}
			}catch(Exception){
				// A folder that cannot be read counts as nothing selected.
				returnString = string.Empty;
			}
			return returnString;
		}
		
        /// <summary>
        /// Clears the image details, rebuilds the file list and publishes the slide folder. The
        /// Multiple Images tab is filled only when it is the open tab and the folder could be read.
        /// </summary>
        void DgvFileManagerSelectionChanged(object sender, EventArgs e){
            resetFileManagerImageInfoField();
			string fileSelection = fileManagerUpdateDirectoryList();
			filemanagerSelectedPath = fileSelection;
			if (tcFileManager.SelectedTab == tpFileManagerMultiImages){
                if (fileSelection != string.Empty){
                   displayPanel1.ShowImages(fileSelection);
                }
            }
        }
        
		void BtFileManagerUpdateFileClick(object sender, EventArgs e){
			string imagesDatFilename = fileManagerCreateDirectoryFile();
			fileMamagerFillDirectories(imagesDatFilename);
		}
		
		/// <summary>
		/// List with images has changed selection.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void LvFileManagerSelectedIndexChanged(object sender, EventArgs e){
			resetFileManagerImageInfoField();
			// Acts only when exactly one file is selected; when several files or none are
			// selected, the details stay blank.
			ListView.SelectedIndexCollection indices =  lvFileManager.SelectedIndices;
			if (indices.Count == 1 ){
				ListViewItem item = lvFileManager.Items[indices[0]];
				string filename = item.SubItems[0].Text;
				string path = item.SubItems[3].Text;
				// The stored folder ends with a backslash, so folder plus name gives the full
				// path; the backslashes then become the platform separator.
				pbFileManager.Image = Image.FromFile((path+filename).Replace('\\', Path.DirectorySeparatorChar));
				
				string nameOfImage = filename;
				string lane = FileManager.ExtractLane(filename);
				string frame = FileManager.ExtractFrame(filename);
				string contrast = FileManager.ExtractContrast(filename);
				string contrastRed = FileManager.ExtractContrastRed(filename);
				string focus = FileManager.ExtractFocus(filename);
				string filenameImport = FileManager.ExtractFileNameImport(filename);
				
				lblFileManagerHeaderImageFilename.Text = nameOfImage;
				lblFileManagerHeaderImageLane.Text = lane;
				lblFileManagerHeaderImageFrame.Text =frame;
				lblFileManagerHeaderImageContrast.Text =contrast;
				lblFileManagerHeaderImageContrastRed.Text =contrastRed;
				lblFileManagerHeaderImageFocus.Text =focus;
				lblFileManagerHeaderImageFilenameImport.Text =filenameImport;
				
				
				// Switches to the Single Image tab so the loaded picture is visible.
				tcFileManager.SelectedTab = tpFileManagerSingleImage;
			}
		}
		
		void BtFileManagerAnalyseSlideClick(object sender, EventArgs e){
			string g =filemanagerSelectedPath;
			// The event passes on the click's arguments, so handlers learn which slide is meant
			// only through filemanagerSelectedPath.
			if (DirectorySelected != null) DirectorySelected(this,e);
		}
		
		/// <summary>
		/// Removes the slide clicked on.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerRemoveSlideClick(object sender, EventArgs e){
			// Empties the file list and picture before the files they show are deleted.
			lvFileManager.Items.Clear();
			pbFileManager.Image = null;
			Application.DoEvents();
			DataGridViewRow row = dgvFileManager.CurrentRow;
			if (row == null) return;
			if (row.Cells == null) return;
			
			string dirDate = (string)row.Cells[0].Value;
			string dirProcess = (string)row.Cells[1].Value;
			string dirSlidetype = (string)row.Cells[2].Value;
			string dirName = (string)row.Cells[3].Value;
			ilFileManager.Images.Clear();
			
			// JPG mode is used only for an exact ".jpg"; ".JPG" or ".png" give false.
			bool jpg;
			if (fileExtension == ".jpg")jpg = true ;
			else jpg = false;
			FileManager fm = new FileManager(pathToImages,jpg);
			// The count is shown in the confirmation, and Cancel leaves every file in place.
			int numberImages = fm.NumberOfImagesInDirectory(dirDate,dirProcess,dirSlidetype,dirName);
			DialogResult result = MessageBox.Show("You are about to delete "+numberImages+" files!", "Please confirm",MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if (result == DialogResult.OK){
				fm.DeleteSlide(dirDate,dirProcess,dirSlidetype,dirName);
				
				// After deleting, images.dat and the grid are rebuilt so the removed slide
				// disappears, and the file list is refreshed for whatever row is then current.
				string imagesDatFilename = fileManagerCreateDirectoryFile();
				fileMamagerFillDirectories(imagesDatFilename);
				dgvFileManager.ClearSelection();
				string returnString = fileManagerUpdateDirectoryList();
			}
		}
		
		/// <summary>
		/// Clean slide button clicked.
		/// "Clear wrong images"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerCleanSlideClick(object sender, EventArgs e){
			lvFileManager.Items.Clear();
			pbFileManager.Image = null;
			Application.DoEvents();
			DataGridViewRow row = dgvFileManager.CurrentRow;
			if (row == null) return;
			if (row.Cells == null) return;
			
			string dirDate = (string)row.Cells[0].Value;
			string dirProcess = (string)row.Cells[1].Value;
			string dirSlidetype = (string)row.Cells[2].Value;
			string dirName = (string)row.Cells[3].Value;
			ilFileManager.Images.Clear();
			
			bool jpg;
			if (fileExtension == ".jpg")jpg = true ;
			else jpg = false;
			FileManager fm = new FileManager(pathToImages,jpg);
			// Uses FileManager's cleaning variants of the count and delete calls instead of the
			// whole-slide ones, so the confirmation shows how many files that cleaning would
			// remove.
			int numberImages = fm.NumberOfImagesInDirectoryForCleaning(dirDate,dirProcess,dirSlidetype,dirName);
			DialogResult result = MessageBox.Show("You are about to delete "+numberImages+" files!", "Please confirm",MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if (result == DialogResult.OK){
				fm.DeleteSlideForCleaning(dirDate,dirProcess,dirSlidetype,dirName);
				
				string imagesDatFilename = fileManagerCreateDirectoryFile();
				fileMamagerFillDirectories(imagesDatFilename);
				dgvFileManager.ClearSelection();
				string returnString = fileManagerUpdateDirectoryList();
			}
		}
		
		/// <summary>
		/// Clean all slides button has been clicked.
		/// "Clear all wrong images"
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerCleanAllSlidesClick(object sender, EventArgs e){
			lvFileManager.Items.Clear();
			pbFileManager.Image = null;
			Application.DoEvents();
			DataGridViewRow row = dgvFileManager.CurrentRow;
			if (row == null) return;
			if (row.Cells == null) return;
			
			string dirDate = (string)row.Cells[0].Value;
			string dirProcess = (string)row.Cells[1].Value;
			string dirSlidetype = (string)row.Cells[2].Value;
			string dirName = (string)row.Cells[3].Value;
			ilFileManager.Images.Clear();
			
			bool jpg;
			if (fileExtension == ".jpg")jpg = true ;
			else jpg = false;
			FileManager fm = new FileManager(pathToImages,jpg);
			// Uses the clean-all variants of the count and delete calls for the current row's
			// slide; otherwise the flow matches the single clean.
			int numberImages = fm.NumberOfImagesInDirectoryForCleaningAll(dirDate,dirProcess,dirSlidetype,dirName);
			DialogResult result = MessageBox.Show("You are about to delete "+numberImages+" files!", "Please confirm",MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
			if (result == DialogResult.OK){
				fm.DeleteSlideForCleaningAll(dirDate,dirProcess,dirSlidetype,dirName);
				
				string imagesDatFilename = fileManagerCreateDirectoryFile();
				fileMamagerFillDirectories(imagesDatFilename);
				dgvFileManager.ClearSelection();
				string returnString = fileManagerUpdateDirectoryList();
			}
		}
		
		/// <summary>
		/// Focus flow of the selected image. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerFocusFlowClick(object sender, EventArgs e){
			// Rebuilds the file list for the current row and gets its folder, stopping when the
			// result is empty.
			string path = fileManagerUpdateDirectoryList();
			if (path == string.Empty)return ;
			// The bounds start at the opposite extremes so that the first file sets each of them.
			int minLane = int.MaxValue;
			int maxLane = int.MinValue;
			int minFrame = int.MaxValue;
			int maxFrame = int.MinValue;
			int minFocus = int.MaxValue;
			int maxFocus = int.MinValue;
			DirectoryInfo directory = new DirectoryInfo(path);
			string filter = "*"+fileExtension;
			foreach(FileInfo file in directory.GetFiles(filter)){
				string filename = file.Name;
				int lane = FileManager.GetLane(filename);
				int frame = FileManager.GetFrame(filename);
				int focus = FileManager.GetFocus(filename);
				if (lane < minLane) minLane = lane;
				if (lane > maxLane) maxLane = lane;
				if (frame < minFrame) minFrame = frame;
				if (frame > maxFrame) maxFrame = frame;
				if (focus < minFocus) minFocus = focus;
				if (focus > maxFocus) maxFocus = focus;
			}
			// Lane and frame numbers are 1-based; when no file is found or a maximum is below 1,
			// there is nothing to plot.
			if (maxLane < 1 || maxFrame < 1) return;
			// Sized by the highest lane and frame seen; cells with no image keep 0.
			int[,] arrayLaneFrame = new int[maxLane,maxFrame];
			for (int i=0;i<maxLane;i++){
				for (int j=0; j < maxFrame; j++)arrayLaneFrame[i,j]=0;
			}
			foreach(FileInfo file in directory.GetFiles(filter)){
				string filename = file.Name;
				int lane = FileManager.GetLane(filename);
				int frame = FileManager.GetFrame(filename);
				int focus = FileManager.GetFocus(filename);
				// Lane 3, frame 5 lands in cell [2,4]; a later file with the same lane and frame
				// overwrites the earlier focus.
				arrayLaneFrame[lane-1,frame-1] = focus;
			}
			GraphPane myPane;
			myPane = zgcFocusFlow.GraphPane;
			myPane.Legend.FontSpec = new FontSpec("Arial",9,Color.Black,false,false,false);
			myPane.CurveList.Clear();
			// One curve per lane that has any nonzero focus, named by its 1-based lane number.
			for (int lane =0;lane < maxLane; lane++){
				// only print lane with focus data.
				bool lanehasdata = false;
				for (int fr = 0; fr < maxFrame; fr++){
					if (arrayLaneFrame[lane,fr] != 0){
						lanehasdata = true;
						break;
					}
				}
				if (lanehasdata){
					PointPairList list = new PointPairList();
					for (int fra = 0; fra < maxFrame; fra++){
						int yvalue = 0;
						// Each value is lowered by 200 times its lane index and then divided by 5.
						// For example, focus 700 in the second lane (index 1) gives (700-200)/5 =
						// 100. Frames whose lowered value is not above 0 are left out of the
						// curve.
						if (arrayLaneFrame[lane,fra] - lane*200 > 0){
							yvalue = arrayLaneFrame[lane,fra] - lane*200;
							list.Add(fra+1,(double)yvalue/(double)5);
						}
					}
					
                    // All curves share one colour; the legend tells them apart by lane number.
                    Color col = Color.Green;
                    LineItem curve1 = myPane.AddCurve((lane+1).ToString(), list, col, SymbolType.None);
					
				}
			}
			// Auto-scaling plus AxisChange fit the axis to the new curves before the redraw.
			myPane.YAxis.Scale.MinAuto = true;
			myPane.YAxis.Scale.MaxAuto = true;
			myPane.AxisChange();
			zgcFocusFlow.Refresh();
			Refresh();
			tcFileManager.SelectedTab = tpFileManagerFocusFlow;
			
		}
		
		/// <summary>
		/// Opens the direcotry in the explorer.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerOpenInExplorerClick(object sender, EventArgs e){
			string path = fileManagerUpdateDirectoryList();
			if (path == string.Empty )return;
			// Explorer gets the folder without its trailing backslash and in quotes, so a path
			// with spaces arrives as one argument.
			Process.Start("explorer", "\"" + path.TrimEnd('\\') + "\"");
		}
		
		/// <summary>
		/// Changes all images in the directory to jpg format. Overwrites files !
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerChangeFileFormatToJPGClick(object sender, EventArgs e){
			string path = fileManagerUpdateDirectoryList();
			if (path == string.Empty) return;
			// FileManager converts the folder's images, and the list is then rebuilt to show the
			// resulting files.
			FileManager.ChangeToJPG(path);
			fileManagerUpdateDirectoryList();
		}
		
		/// <summary>
		/// Chooses the archive directory.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerArchiveChooseDirectoryClick(object sender, EventArgs e){
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			// This only sets where the dialog starts; the user can pick any folder.
			folderBrowserDialog.SelectedPath = "e:\\";
			DialogResult result = folderBrowserDialog.ShowDialog();
			if (result == DialogResult.OK){
				string path = folderBrowserDialog.SelectedPath;
				filemanagerArchivePath = path;
				lblFileManagerArchiveDirectory.Text = path;
				DriveInfo infoD = new DriveInfo(filemanagerArchivePath); 
				double spaceOnDrive = (double)infoD.TotalFreeSpace;
				// Divides by 1024 × 1048576 = 2^30 to turn bytes into GB; for example, 5368709120
				// bytes shows as 5.00 GB.
				spaceOnDrive /= 1024.0*1048576.0;
				lblFileManagerArchiveSpaceOnDrive.Text = spaceOnDrive.ToString(".00")+" GB"; 
			}
		}	
       
		/// <summary>
		/// returns days to archive for the dropdown lided selection.
		/// </summary>
		/// <returns></returns>
		private int mapOlderThanIndexToDays(){
			// Index 0 gives 7 days and index 1 gives 31; any other index, including -1 when
			// nothing is selected, gives 365.
			int days = 7;
			switch(cbFileManagerArchiveOlderThan.SelectedIndex){
					case 0 : days = 7;break;
					case 1 : days = 31; break;
					default: days = 365; break;
			}
			return days;
		}
		
		/// <summary>
		/// Archive images of all slides older than selected date.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerArchiveOlderThanClick(object sender, EventArgs e){
			// A chosen archive folder is required; Directory.Exists returns false for the initial
			// null path.
			if (!Directory.Exists(filemanagerArchivePath)){
				MessageBox.Show("Please choose the archive directory first");
				return;
			}
			int days = mapOlderThanIndexToDays();
			//update images.dat
			string pathAndFilenameAll = fileManagerCreateDirectoryFile();
			// An empty name means the image folder is missing, so there is nothing to archive.
			if (pathAndFilenameAll == string.Empty) return;
			// The grid is filled from the same listing, so grid row i matches data line i below.
			fileMamagerFillDirectories(pathAndFilenameAll);
			// Reads the same images.dat back line by line, after first skipping the header.
			StreamReader fileFilenameList = File.OpenText(pathAndFilenameAll);
			string s = fileFilenameList.ReadLine();
			string[] columnarray = s.Split(';');
			int i = 0;
			long totalSize = 0;
			long slideSize = 0;
			try{
				while(!fileFilenameList.EndOfStream){
					slideSize = 0;
					// Grid row i shows data line i of images.dat, whose slide is selected while it
					// is checked.
					dgvFileManager.FirstDisplayedScrollingRowIndex = dgvFileManager.Rows[i].Index; 
					dgvFileManager.Refresh();
					dgvFileManager.CurrentCell =  dgvFileManager.Rows[i].Cells[1];
					dgvFileManager.Rows[i].Selected = true;
					Application.DoEvents();
					s = fileFilenameList.ReadLine();
					columnarray = s.Split(';');
					string entryDate = columnarray[0];
					// The date folder name must start with eight digits in year, month, day order
					// (yyyyMMdd); anything else throws here and stops the loop, and the reader is
					// closed in finally.
					int iday = Convert.ToInt32(entryDate.Substring(0,4));
					int imonth = Convert.ToInt32(entryDate.Substring(4,2));
					int iyear = Convert.ToInt32(entryDate.Substring(6,2));
					DateTime DateOfImages = new DateTime(iday,imonth,iyear);
					// Slides dated strictly before today minus the chosen days are archived. With
					// 7 days, a slide from ten days ago qualifies and one from exactly seven days
					// ago does not.
					DateTime ArchiveSince = DateTime.Today.AddDays(-days);
					int result = DateTime.Compare(DateOfImages,ArchiveSince);
					if (result < 0){
						string ast = pathToImages.TrimEnd('\\')+"\\"+columnarray[0]+"\\"+columnarray[1]+"\\"+columnarray[2]+"\\"+columnarray[3]+"\\";
						// Slide size and free space are read again for each slide, so earlier
						// archives reduce the space seen by later ones; a slide is archived only
						// if its size is below the free bytes.
						slideSize = FileManager.GetDirectorySize(ast);
						totalSize += slideSize;
						DriveInfo infoD = new DriveInfo(filemanagerArchivePath); 
						double spaceOnDrive = (double)infoD.TotalFreeSpace;
						lblFileManagerArchiveSpaceOnDrive.Text = (spaceOnDrive/(1024.0*1048576.0)).ToString(".00") +" GB";
						if (slideSize < spaceOnDrive){
							FileManager.ArchiveToFolder(ast, filemanagerArchivePath,columnarray[0],columnarray[1],columnarray[2],columnarray[3]);
						}
					}
					i++;
				}
			}finally{
				fileFilenameList.Close();
			}
			// Relists after the loop so archived slides show their new state.
			pathAndFilenameAll = fileManagerCreateDirectoryFile();
		    fileMamagerFillDirectories(pathAndFilenameAll);
		}
		
		/// <summary>
		/// Archive the currently selected slide.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerArchiveSlideClick(object sender, EventArgs e){
			string path = fileManagerUpdateDirectoryList();
			if (path == string.Empty) return;
			if (!Directory.Exists(filemanagerArchivePath)){
				MessageBox.Show("Please choose the archive directory first");
				return;
			}
			// Compares the slide's size in bytes with the free bytes on the archive drive and
			// archives only when it fits; the label shows the free space in GB either way.
			long slideSize = FileManager.GetDirectorySize(path);
			DriveInfo infoD = new DriveInfo(filemanagerArchivePath); 
			double spaceOnDrive = (double)infoD.TotalFreeSpace;
			lblFileManagerArchiveSpaceOnDrive.Text = (spaceOnDrive/(1024.0*1048576.0)).ToString(".00") +" GB";
			if (slideSize < spaceOnDrive){
						FileManager.ArchiveToFolder(path, filemanagerArchivePath);
					}
			string pathAndFilenameAll = fileManagerCreateDirectoryFile();
		    fileMamagerFillDirectories(pathAndFilenameAll);
		}
		/// <summary>
		/// Method to import images from another directory. This is not suitable for the
		/// archived images !
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerImportDirectoryClick(object sender, EventArgs e){

			// Nothing happens unless the user answers Yes.
			DialogResult result1 = MessageBox.Show("This function imports images from other sources. It is not suitable for importing archived images. Do you want to continue?","Important Question", MessageBoxButtons.YesNo);
			if (result1 == DialogResult.Yes){
				FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
				folderBrowserDialog.SelectedPath = "T:\\dorleNia\\Projekte\\SolsaNo\\Pollenbilder";
				DialogResult result = folderBrowserDialog.ShowDialog();
				if (result == DialogResult.OK){
					string path = folderBrowserDialog.SelectedPath;
					filemanagerImportPath = path;
					string substring = path;
					// Paths longer than 40 characters are shortened for the label to the first 16
					// and last 24 characters around "...", so a 60-character path shows as 43
					// characters.
					if (path.Length > 40) substring = path.Substring(0,16)+"..."+ path.Substring(path.Length-24,24);
					lblFileManagerImportDirectory.Text = substring;
					string file = path;
					// Removing the parent folder and its separator leaves the last folder name,
					// which becomes the default slide name.
					string dir = Path.GetDirectoryName(path)+Path.DirectorySeparatorChar;
					string slideType = file.Replace(dir,"");
					tbFileManagerImportName.Text = slideType;
				}
			}
		}
		
		/// <summary>
		/// Method to import images from another directory. This is not suitable for the
		/// archived images !
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtFileManagerImportClick(object sender, EventArgs e){
			string path = pathToImages;
			// Spaces in the three text fields are turned into underscores through FileManager
			// before the values name the new folders.
			string name = FileManager.ChangeSpaceToUnderScore(tbFileManagerImportName.Text);
			string slideType = FileManager.ChangeSpaceToUnderScore(tbFileManagerImportSlideType.Text);
			string process = FileManager.ChangeSpaceToUnderScore(tbFileManagerImportProcessName.Text);
			bool jpg;
			if (fileExtension == ".jpg")jpg = true ;
			else jpg = false;
			FileManager fm = new FileManager(path,name,slideType,process,jpg);
			// Imports from the folder picked earlier and passes the state of the embed checkbox;
			// the listing is rebuilt afterwards.
			fm.ImportFromFolder(filemanagerImportPath,cbFileManagerEmbedFilename.Checked);
			string pathAndFilenameAll = fileManagerCreateDirectoryFile();
		    fileMamagerFillDirectories(pathAndFilenameAll);
		}
		
		void BtOpenDirectoryClick(object sender, EventArgs e){
			FolderSelectDialog fbD = new FolderSelectDialog();
			fbD.Title = "What to select";
			fbD.InitialDirectory = "c:\\";
			// ShowDialog returns true only when a folder was chosen.
			if( fbD.ShowDialog(IntPtr.Zero) )
			{
			    string path = fbD.FileName;
				if (Directory.Exists(path)){
					lblFileManagerProjectDirectory.Text = path;
					string pathFile = GetRoamingDirectory()+ "\\images.txt";
					// Stored with a trailing backslash, as ReadImagePath reads it back; slide
					// paths trim it before joining folder names.
					System.IO.File.WriteAllText(pathFile,path+"\\");
					
					// Lists the new root right away.
					setPathToImages(path);					
				}
			}
		}
		
		private string GetRoamingDirectory()
		{
		    // Path under the user's roaming application data. It is not created here, and
		    // images.dat, images.txt, error.log and the Results folder are all read or written
		    // inside it.
		    string roamingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		    string dorleNiaPath = roamingFolder + @"\dorleNia";
		    string worldwidepollenPath = dorleNiaPath + @"\WorldWidePollen";
		    return worldwidepollenPath;
		}	
	}
}
