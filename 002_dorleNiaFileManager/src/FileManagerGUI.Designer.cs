using System;
using dorleNia.GUIElements;
using System.Windows.Forms;
namespace dorleNia.FileManager
{
	partial class FileManagerGUI
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tableLayoutPanel47 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel48 = new System.Windows.Forms.TableLayoutPanel();
			this.tcFileManager = new System.Windows.Forms.TabControl();
			this.tpFileManagerSingleImage = new System.Windows.Forms.TabPage();
			this.groupBox34 = new System.Windows.Forms.GroupBox();
			this.pbFileManager = new System.Windows.Forms.PictureBox();
			this.tpFileManagerMultiImages = new System.Windows.Forms.TabPage();
			this.tpFileManagerFocusFlow = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel61 = new System.Windows.Forms.TableLayoutPanel();
			this.zgcFocusFlow = new ZedGraph.ZedGraphControl();
			this.tpFileManagerResultOverview = new System.Windows.Forms.TabPage();
			this.pnlFileManagerResultOverview = new System.Windows.Forms.Panel();
			this.tableLayoutPanel65 = new System.Windows.Forms.TableLayoutPanel();
			this.dgvFileManager = new System.Windows.Forms.DataGridView();
			this.groupBox31 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel66 = new System.Windows.Forms.TableLayoutPanel();
			this.lblFileManagerHeaderName = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderSlideType = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderProcess = new System.Windows.Forms.Label();
			this.label99 = new System.Windows.Forms.Label();
			this.label100 = new System.Windows.Forms.Label();
			this.label101 = new System.Windows.Forms.Label();
			this.label102 = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderDate = new System.Windows.Forms.Label();
			this.lvFileManager = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.groupBox46 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel69 = new System.Windows.Forms.TableLayoutPanel();
			this.label112 = new System.Windows.Forms.Label();
			this.label113 = new System.Windows.Forms.Label();
			this.label114 = new System.Windows.Forms.Label();
			this.label115 = new System.Windows.Forms.Label();
			this.label116 = new System.Windows.Forms.Label();
			this.label117 = new System.Windows.Forms.Label();
			this.label118 = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderImageFilename = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderImageLane = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderImageFrame = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderImageContrast = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderImageContrastRed = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderImageFocus = new System.Windows.Forms.Label();
			this.lblFileManagerHeaderImageFilenameImport = new System.Windows.Forms.Label();
			this.tableLayoutPanel49 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox35 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel50 = new System.Windows.Forms.TableLayoutPanel();
			this.btFileManagerUpdateFile = new System.Windows.Forms.Button();
			this.btFileManagerRemoveSlide = new System.Windows.Forms.Button();
			this.btFileManagerAnalyseSlide = new System.Windows.Forms.Button();
			this.btFileManagerCleanSlide = new System.Windows.Forms.Button();
			this.btFileManagerCleanAllSlides = new System.Windows.Forms.Button();
			this.btFileManagerFocusFlow = new System.Windows.Forms.Button();
			this.btFileManagerChangeLaneAndFrame = new System.Windows.Forms.Button();
			this.btFileManagerCreateOverviewSlide = new System.Windows.Forms.Button();
			this.btFileManagerOpenInExplorer = new System.Windows.Forms.Button();
			this.btFileManagerOpenInResults = new System.Windows.Forms.Button();
			this.btFileManagerCalculateContrastRed = new System.Windows.Forms.Button();
			this.btFileManagerChangeFileFormatToJPG = new System.Windows.Forms.Button();
			this.gbFileManagerImageOperations = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel51 = new System.Windows.Forms.TableLayoutPanel();
			this.btFileManagerContrast = new System.Windows.Forms.Button();
			this.btFileManagerEdge = new System.Windows.Forms.Button();
			this.btFileManagerSendToSingleFile = new System.Windows.Forms.Button();
			this.btFileManagerRED = new System.Windows.Forms.Button();
			this.btFileManagerREDNeigh = new System.Windows.Forms.Button();
			this.btFileManagerBLUE = new System.Windows.Forms.Button();
			this.btFileManagerBLUENeigh = new System.Windows.Forms.Button();
			this.lblFileManagerDetectRedValue = new System.Windows.Forms.Label();
			this.lblFileManagerDetectRed2Value = new System.Windows.Forms.Label();
			this.lblFileManagerDetectBlueValue = new System.Windows.Forms.Label();
			this.lblFileManagerDetectBlue2Value = new System.Windows.Forms.Label();
			this.groupBox29 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel62 = new System.Windows.Forms.TableLayoutPanel();
			this.btFileManagerImportDirectory = new System.Windows.Forms.Button();
			this.lblFileManagerImportDirectory = new System.Windows.Forms.Label();
			this.label95 = new System.Windows.Forms.Label();
			this.tbFileManagerImportProcessName = new System.Windows.Forms.TextBox();
			this.tbFileManagerImportSlideType = new System.Windows.Forms.TextBox();
			this.tbFileManagerImportName = new System.Windows.Forms.TextBox();
			this.label96 = new System.Windows.Forms.Label();
			this.label97 = new System.Windows.Forms.Label();
			this.btFileManagerImport = new System.Windows.Forms.Button();
			this.cbFileManagerEmbedFilename = new System.Windows.Forms.CheckBox();
			this.groupBox30 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel64 = new System.Windows.Forms.TableLayoutPanel();
			this.cbFileManagerIncludeArchiveData = new System.Windows.Forms.CheckBox();
			this.btFileManagerArchiveChooseDirectory = new System.Windows.Forms.Button();
			this.lblFileManagerArchiveDirectory = new System.Windows.Forms.Label();
			this.btFileManagerArchiveOlderThan = new System.Windows.Forms.Button();
			this.label98 = new System.Windows.Forms.Label();
			this.cbFileManagerArchiveOlderThan = new System.Windows.Forms.ComboBox();
			this.lblFileManagerArchiveSpaceOnDrive = new System.Windows.Forms.Label();
			this.btFileManagerArchiveSlide = new System.Windows.Forms.Button();
			this.ilFileManager = new System.Windows.Forms.ImageList(this.components);
			this.displayPanel1 = new dorleNia.GUIElements.DisplayPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.lblFileManagerProjectDirectory = new System.Windows.Forms.Label();
			this.btOpenDirectory = new System.Windows.Forms.Button();
			this.tableLayoutPanel47.SuspendLayout();
			this.tableLayoutPanel48.SuspendLayout();
			this.tcFileManager.SuspendLayout();
			this.tpFileManagerSingleImage.SuspendLayout();
			this.groupBox34.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbFileManager)).BeginInit();
			this.tpFileManagerMultiImages.SuspendLayout();
			this.tpFileManagerFocusFlow.SuspendLayout();
			this.tableLayoutPanel61.SuspendLayout();
			this.tpFileManagerResultOverview.SuspendLayout();
			this.tableLayoutPanel65.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvFileManager)).BeginInit();
			this.groupBox31.SuspendLayout();
			this.tableLayoutPanel66.SuspendLayout();
			this.groupBox46.SuspendLayout();
			this.tableLayoutPanel69.SuspendLayout();
			this.tableLayoutPanel49.SuspendLayout();
			this.groupBox35.SuspendLayout();
			this.tableLayoutPanel50.SuspendLayout();
			this.gbFileManagerImageOperations.SuspendLayout();
			this.tableLayoutPanel51.SuspendLayout();
			this.groupBox29.SuspendLayout();
			this.tableLayoutPanel62.SuspendLayout();
			this.groupBox30.SuspendLayout();
			this.tableLayoutPanel64.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel47
			// 
			this.tableLayoutPanel47.ColumnCount = 1;
			this.tableLayoutPanel47.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel47.Controls.Add(this.tableLayoutPanel48, 0, 0);
			this.tableLayoutPanel47.Controls.Add(this.tableLayoutPanel49, 0, 1);
			this.tableLayoutPanel47.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel47.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel47.Name = "tableLayoutPanel47";
			this.tableLayoutPanel47.RowCount = 2;
			this.tableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel47.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 220F));
			this.tableLayoutPanel47.Size = new System.Drawing.Size(1337, 699);
			this.tableLayoutPanel47.TabIndex = 1;
			// 
			// tableLayoutPanel48
			// 
			this.tableLayoutPanel48.ColumnCount = 3;
			this.tableLayoutPanel48.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel48.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
			this.tableLayoutPanel48.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel48.Controls.Add(this.tcFileManager, 2, 0);
			this.tableLayoutPanel48.Controls.Add(this.tableLayoutPanel65, 0, 0);
			this.tableLayoutPanel48.Controls.Add(this.lvFileManager, 1, 1);
			this.tableLayoutPanel48.Controls.Add(this.groupBox46, 1, 0);
			this.tableLayoutPanel48.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel48.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel48.Name = "tableLayoutPanel48";
			this.tableLayoutPanel48.RowCount = 2;
			this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
			this.tableLayoutPanel48.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel48.Size = new System.Drawing.Size(1331, 473);
			this.tableLayoutPanel48.TabIndex = 0;
			// 
			// tcFileManager
			// 
			this.tcFileManager.Controls.Add(this.tpFileManagerSingleImage);
			this.tcFileManager.Controls.Add(this.tpFileManagerMultiImages);
			this.tcFileManager.Controls.Add(this.tpFileManagerFocusFlow);
			this.tcFileManager.Controls.Add(this.tpFileManagerResultOverview);
			this.tcFileManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcFileManager.Location = new System.Drawing.Point(828, 3);
			this.tcFileManager.Name = "tcFileManager";
			this.tableLayoutPanel48.SetRowSpan(this.tcFileManager, 2);
			this.tcFileManager.SelectedIndex = 0;
			this.tcFileManager.Size = new System.Drawing.Size(500, 467);
			this.tcFileManager.TabIndex = 2;
			// 
			// tpFileManagerSingleImage
			// 
			this.tpFileManagerSingleImage.Controls.Add(this.groupBox34);
			this.tpFileManagerSingleImage.Location = new System.Drawing.Point(4, 22);
			this.tpFileManagerSingleImage.Name = "tpFileManagerSingleImage";
			this.tpFileManagerSingleImage.Padding = new System.Windows.Forms.Padding(3);
			this.tpFileManagerSingleImage.Size = new System.Drawing.Size(492, 441);
			this.tpFileManagerSingleImage.TabIndex = 0;
			this.tpFileManagerSingleImage.Text = "Single Image";
			this.tpFileManagerSingleImage.UseVisualStyleBackColor = true;
			// 
			// groupBox34
			// 
			this.groupBox34.Controls.Add(this.pbFileManager);
			this.groupBox34.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox34.Location = new System.Drawing.Point(3, 3);
			this.groupBox34.Name = "groupBox34";
			this.groupBox34.Size = new System.Drawing.Size(486, 435);
			this.groupBox34.TabIndex = 2;
			this.groupBox34.TabStop = false;
			this.groupBox34.Text = "Image";
			// 
			// pbFileManager
			// 
			this.pbFileManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbFileManager.Location = new System.Drawing.Point(3, 16);
			this.pbFileManager.Name = "pbFileManager";
			this.pbFileManager.Size = new System.Drawing.Size(480, 416);
			this.pbFileManager.TabIndex = 0;
			this.pbFileManager.TabStop = false;
			// 
			// tpFileManagerMultiImages
			// 
			this.tpFileManagerMultiImages.Controls.Add(this.displayPanel1);
			this.tpFileManagerMultiImages.Location = new System.Drawing.Point(4, 22);
			this.tpFileManagerMultiImages.Name = "tpFileManagerMultiImages";
			this.tpFileManagerMultiImages.Padding = new System.Windows.Forms.Padding(3);
			this.tpFileManagerMultiImages.Size = new System.Drawing.Size(492, 441);
			this.tpFileManagerMultiImages.TabIndex = 1;
			this.tpFileManagerMultiImages.Text = "Multiple Images";
			this.tpFileManagerMultiImages.UseVisualStyleBackColor = true;
			// 
			// tpFileManagerFocusFlow
			// 
			this.tpFileManagerFocusFlow.Controls.Add(this.tableLayoutPanel61);
			this.tpFileManagerFocusFlow.Location = new System.Drawing.Point(4, 22);
			this.tpFileManagerFocusFlow.Name = "tpFileManagerFocusFlow";
			this.tpFileManagerFocusFlow.Padding = new System.Windows.Forms.Padding(3);
			this.tpFileManagerFocusFlow.Size = new System.Drawing.Size(492, 441);
			this.tpFileManagerFocusFlow.TabIndex = 2;
			this.tpFileManagerFocusFlow.Text = "Focus Flow";
			this.tpFileManagerFocusFlow.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel61
			// 
			this.tableLayoutPanel61.ColumnCount = 1;
			this.tableLayoutPanel61.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel61.Controls.Add(this.zgcFocusFlow, 0, 0);
			this.tableLayoutPanel61.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel61.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel61.Name = "tableLayoutPanel61";
			this.tableLayoutPanel61.RowCount = 2;
			this.tableLayoutPanel61.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel61.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel61.Size = new System.Drawing.Size(486, 435);
			this.tableLayoutPanel61.TabIndex = 0;
			// 
			// zgcFocusFlow
			// 
			this.zgcFocusFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zgcFocusFlow.Location = new System.Drawing.Point(3, 3);
			this.zgcFocusFlow.Name = "zgcFocusFlow";
			this.zgcFocusFlow.ScrollGrace = 0D;
			this.zgcFocusFlow.ScrollMaxX = 0D;
			this.zgcFocusFlow.ScrollMaxY = 0D;
			this.zgcFocusFlow.ScrollMaxY2 = 0D;
			this.zgcFocusFlow.ScrollMinX = 0D;
			this.zgcFocusFlow.ScrollMinY = 0D;
			this.zgcFocusFlow.ScrollMinY2 = 0D;
			this.zgcFocusFlow.Size = new System.Drawing.Size(480, 429);
			this.zgcFocusFlow.TabIndex = 0;
			// 
			// tpFileManagerResultOverview
			// 
			this.tpFileManagerResultOverview.Controls.Add(this.pnlFileManagerResultOverview);
			this.tpFileManagerResultOverview.Location = new System.Drawing.Point(4, 22);
			this.tpFileManagerResultOverview.Name = "tpFileManagerResultOverview";
			this.tpFileManagerResultOverview.Padding = new System.Windows.Forms.Padding(3);
			this.tpFileManagerResultOverview.Size = new System.Drawing.Size(492, 441);
			this.tpFileManagerResultOverview.TabIndex = 3;
			this.tpFileManagerResultOverview.Text = "Result Overview";
			this.tpFileManagerResultOverview.UseVisualStyleBackColor = true;
			// 
			// pnlFileManagerResultOverview
			// 
			this.pnlFileManagerResultOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFileManagerResultOverview.Location = new System.Drawing.Point(3, 3);
			this.pnlFileManagerResultOverview.Name = "pnlFileManagerResultOverview";
			this.pnlFileManagerResultOverview.Size = new System.Drawing.Size(486, 435);
			this.pnlFileManagerResultOverview.TabIndex = 0;
			// 
			// tableLayoutPanel65
			// 
			this.tableLayoutPanel65.ColumnCount = 1;
			this.tableLayoutPanel65.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel65.Controls.Add(this.dgvFileManager, 0, 2);
			this.tableLayoutPanel65.Controls.Add(this.groupBox31, 0, 1);
			this.tableLayoutPanel65.Controls.Add(this.groupBox1, 0, 0);
			this.tableLayoutPanel65.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel65.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel65.Name = "tableLayoutPanel65";
			this.tableLayoutPanel65.RowCount = 3;
			this.tableLayoutPanel48.SetRowSpan(this.tableLayoutPanel65, 2);
			this.tableLayoutPanel65.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel65.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.tableLayoutPanel65.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel65.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel65.Size = new System.Drawing.Size(499, 467);
			this.tableLayoutPanel65.TabIndex = 3;
			// 
			// dgvFileManager
			// 
			this.dgvFileManager.AllowUserToAddRows = false;
			this.dgvFileManager.AllowUserToDeleteRows = false;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFileManager.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dgvFileManager.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvFileManager.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgvFileManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvFileManager.Location = new System.Drawing.Point(3, 138);
			this.dgvFileManager.Name = "dgvFileManager";
			this.dgvFileManager.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvFileManager.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.tableLayoutPanel65.SetRowSpan(this.dgvFileManager, 2);
			this.dgvFileManager.Size = new System.Drawing.Size(493, 326);
			this.dgvFileManager.TabIndex = 0;
			this.dgvFileManager.SelectionChanged += new System.EventHandler(this.DgvFileManagerSelectionChanged);
			// 
			// groupBox31
			// 
			this.groupBox31.Controls.Add(this.tableLayoutPanel66);
			this.groupBox31.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox31.Location = new System.Drawing.Point(3, 63);
			this.groupBox31.Name = "groupBox31";
			this.groupBox31.Size = new System.Drawing.Size(493, 69);
			this.groupBox31.TabIndex = 1;
			this.groupBox31.TabStop = false;
			this.groupBox31.Text = "Selected Slide";
			// 
			// tableLayoutPanel66
			// 
			this.tableLayoutPanel66.ColumnCount = 4;
			this.tableLayoutPanel66.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel66.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel66.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel66.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel66.Controls.Add(this.lblFileManagerHeaderName, 3, 1);
			this.tableLayoutPanel66.Controls.Add(this.lblFileManagerHeaderSlideType, 2, 1);
			this.tableLayoutPanel66.Controls.Add(this.lblFileManagerHeaderProcess, 1, 1);
			this.tableLayoutPanel66.Controls.Add(this.label99, 0, 0);
			this.tableLayoutPanel66.Controls.Add(this.label100, 1, 0);
			this.tableLayoutPanel66.Controls.Add(this.label101, 2, 0);
			this.tableLayoutPanel66.Controls.Add(this.label102, 3, 0);
			this.tableLayoutPanel66.Controls.Add(this.lblFileManagerHeaderDate, 0, 1);
			this.tableLayoutPanel66.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel66.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel66.Name = "tableLayoutPanel66";
			this.tableLayoutPanel66.RowCount = 2;
			this.tableLayoutPanel66.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel66.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel66.Size = new System.Drawing.Size(487, 49);
			this.tableLayoutPanel66.TabIndex = 0;
			// 
			// lblFileManagerHeaderName
			// 
			this.lblFileManagerHeaderName.AutoSize = true;
			this.lblFileManagerHeaderName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderName.Location = new System.Drawing.Point(368, 28);
			this.lblFileManagerHeaderName.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderName.Name = "lblFileManagerHeaderName";
			this.lblFileManagerHeaderName.Size = new System.Drawing.Size(114, 13);
			this.lblFileManagerHeaderName.TabIndex = 7;
			this.lblFileManagerHeaderName.Text = "  ";
			// 
			// lblFileManagerHeaderSlideType
			// 
			this.lblFileManagerHeaderSlideType.AutoSize = true;
			this.lblFileManagerHeaderSlideType.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderSlideType.Location = new System.Drawing.Point(247, 28);
			this.lblFileManagerHeaderSlideType.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderSlideType.Name = "lblFileManagerHeaderSlideType";
			this.lblFileManagerHeaderSlideType.Size = new System.Drawing.Size(111, 13);
			this.lblFileManagerHeaderSlideType.TabIndex = 6;
			this.lblFileManagerHeaderSlideType.Text = "  ";
			// 
			// lblFileManagerHeaderProcess
			// 
			this.lblFileManagerHeaderProcess.AutoSize = true;
			this.lblFileManagerHeaderProcess.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderProcess.Location = new System.Drawing.Point(126, 28);
			this.lblFileManagerHeaderProcess.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderProcess.Name = "lblFileManagerHeaderProcess";
			this.lblFileManagerHeaderProcess.Size = new System.Drawing.Size(111, 13);
			this.lblFileManagerHeaderProcess.TabIndex = 5;
			this.lblFileManagerHeaderProcess.Text = "  ";
			// 
			// label99
			// 
			this.label99.AutoSize = true;
			this.label99.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label99.Location = new System.Drawing.Point(5, 5);
			this.label99.Margin = new System.Windows.Forms.Padding(5);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(42, 13);
			this.label99.TabIndex = 0;
			this.label99.Text = "Date: ";
			// 
			// label100
			// 
			this.label100.AutoSize = true;
			this.label100.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label100.Location = new System.Drawing.Point(126, 5);
			this.label100.Margin = new System.Windows.Forms.Padding(5);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(60, 13);
			this.label100.TabIndex = 1;
			this.label100.Text = "Process: ";
			// 
			// label101
			// 
			this.label101.AutoSize = true;
			this.label101.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label101.Location = new System.Drawing.Point(247, 5);
			this.label101.Margin = new System.Windows.Forms.Padding(5);
			this.label101.Name = "label101";
			this.label101.Size = new System.Drawing.Size(75, 13);
			this.label101.TabIndex = 2;
			this.label101.Text = "Slide Type: ";
			// 
			// label102
			// 
			this.label102.AutoSize = true;
			this.label102.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label102.Location = new System.Drawing.Point(368, 5);
			this.label102.Margin = new System.Windows.Forms.Padding(5);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(47, 13);
			this.label102.TabIndex = 3;
			this.label102.Text = "Name: ";
			// 
			// lblFileManagerHeaderDate
			// 
			this.lblFileManagerHeaderDate.AutoSize = true;
			this.lblFileManagerHeaderDate.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderDate.Location = new System.Drawing.Point(5, 28);
			this.lblFileManagerHeaderDate.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderDate.Name = "lblFileManagerHeaderDate";
			this.lblFileManagerHeaderDate.Size = new System.Drawing.Size(111, 13);
			this.lblFileManagerHeaderDate.TabIndex = 4;
			this.lblFileManagerHeaderDate.Text = "  ";
			// 
			// lvFileManager
			// 
			this.lvFileManager.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader1,
									this.columnHeader2,
									this.columnHeader3});
			this.lvFileManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvFileManager.Location = new System.Drawing.Point(508, 203);
			this.lvFileManager.Name = "lvFileManager";
			this.lvFileManager.Size = new System.Drawing.Size(314, 267);
			this.lvFileManager.TabIndex = 1;
			this.lvFileManager.UseCompatibleStateImageBehavior = false;
			this.lvFileManager.View = System.Windows.Forms.View.Details;
			this.lvFileManager.SelectedIndexChanged += new System.EventHandler(this.LvFileManagerSelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Filename";
			this.columnHeader1.Width = 170;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Lane";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Frame";
			// 
			// groupBox46
			// 
			this.groupBox46.Controls.Add(this.tableLayoutPanel69);
			this.groupBox46.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox46.Location = new System.Drawing.Point(508, 3);
			this.groupBox46.Name = "groupBox46";
			this.groupBox46.Size = new System.Drawing.Size(314, 194);
			this.groupBox46.TabIndex = 4;
			this.groupBox46.TabStop = false;
			this.groupBox46.Text = "Selected Image";
			// 
			// tableLayoutPanel69
			// 
			this.tableLayoutPanel69.ColumnCount = 2;
			this.tableLayoutPanel69.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel69.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel69.Controls.Add(this.label112, 0, 0);
			this.tableLayoutPanel69.Controls.Add(this.label113, 0, 1);
			this.tableLayoutPanel69.Controls.Add(this.label114, 0, 2);
			this.tableLayoutPanel69.Controls.Add(this.label115, 0, 3);
			this.tableLayoutPanel69.Controls.Add(this.label116, 0, 4);
			this.tableLayoutPanel69.Controls.Add(this.label117, 0, 5);
			this.tableLayoutPanel69.Controls.Add(this.label118, 0, 6);
			this.tableLayoutPanel69.Controls.Add(this.lblFileManagerHeaderImageFilename, 1, 0);
			this.tableLayoutPanel69.Controls.Add(this.lblFileManagerHeaderImageLane, 1, 1);
			this.tableLayoutPanel69.Controls.Add(this.lblFileManagerHeaderImageFrame, 1, 2);
			this.tableLayoutPanel69.Controls.Add(this.lblFileManagerHeaderImageContrast, 1, 3);
			this.tableLayoutPanel69.Controls.Add(this.lblFileManagerHeaderImageContrastRed, 1, 4);
			this.tableLayoutPanel69.Controls.Add(this.lblFileManagerHeaderImageFocus, 1, 5);
			this.tableLayoutPanel69.Controls.Add(this.lblFileManagerHeaderImageFilenameImport, 1, 6);
			this.tableLayoutPanel69.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel69.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel69.Name = "tableLayoutPanel69";
			this.tableLayoutPanel69.RowCount = 7;
			this.tableLayoutPanel69.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel69.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel69.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel69.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel69.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel69.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel69.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel69.Size = new System.Drawing.Size(308, 175);
			this.tableLayoutPanel69.TabIndex = 0;
			// 
			// label112
			// 
			this.label112.AutoSize = true;
			this.label112.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label112.Location = new System.Drawing.Point(5, 5);
			this.label112.Margin = new System.Windows.Forms.Padding(5);
			this.label112.Name = "label112";
			this.label112.Size = new System.Drawing.Size(61, 13);
			this.label112.TabIndex = 0;
			this.label112.Text = "Filename:";
			// 
			// label113
			// 
			this.label113.AutoSize = true;
			this.label113.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label113.Location = new System.Drawing.Point(5, 28);
			this.label113.Margin = new System.Windows.Forms.Padding(5);
			this.label113.Name = "label113";
			this.label113.Size = new System.Drawing.Size(39, 13);
			this.label113.TabIndex = 1;
			this.label113.Text = "Lane:";
			// 
			// label114
			// 
			this.label114.AutoSize = true;
			this.label114.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label114.Location = new System.Drawing.Point(5, 51);
			this.label114.Margin = new System.Windows.Forms.Padding(5);
			this.label114.Name = "label114";
			this.label114.Size = new System.Drawing.Size(45, 13);
			this.label114.TabIndex = 2;
			this.label114.Text = "Frame:";
			// 
			// label115
			// 
			this.label115.AutoSize = true;
			this.label115.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label115.Location = new System.Drawing.Point(5, 74);
			this.label115.Margin = new System.Windows.Forms.Padding(5);
			this.label115.Name = "label115";
			this.label115.Size = new System.Drawing.Size(58, 13);
			this.label115.TabIndex = 3;
			this.label115.Text = "Contrast:";
			// 
			// label116
			// 
			this.label116.AutoSize = true;
			this.label116.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label116.Location = new System.Drawing.Point(5, 97);
			this.label116.Margin = new System.Windows.Forms.Padding(5);
			this.label116.Name = "label116";
			this.label116.Size = new System.Drawing.Size(80, 13);
			this.label116.TabIndex = 4;
			this.label116.Text = "Contrast red:";
			// 
			// label117
			// 
			this.label117.AutoSize = true;
			this.label117.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label117.Location = new System.Drawing.Point(5, 120);
			this.label117.Margin = new System.Windows.Forms.Padding(5);
			this.label117.Name = "label117";
			this.label117.Size = new System.Drawing.Size(45, 13);
			this.label117.TabIndex = 5;
			this.label117.Text = "Focus:";
			// 
			// label118
			// 
			this.label118.AutoSize = true;
			this.label118.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label118.Location = new System.Drawing.Point(5, 143);
			this.label118.Margin = new System.Windows.Forms.Padding(5);
			this.label118.Name = "label118";
			this.label118.Size = new System.Drawing.Size(107, 13);
			this.label118.TabIndex = 6;
			this.label118.Text = "Filename (import):";
			// 
			// lblFileManagerHeaderImageFilename
			// 
			this.lblFileManagerHeaderImageFilename.AutoSize = true;
			this.lblFileManagerHeaderImageFilename.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderImageFilename.Location = new System.Drawing.Point(122, 5);
			this.lblFileManagerHeaderImageFilename.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderImageFilename.Name = "lblFileManagerHeaderImageFilename";
			this.lblFileManagerHeaderImageFilename.Size = new System.Drawing.Size(181, 13);
			this.lblFileManagerHeaderImageFilename.TabIndex = 7;
			this.lblFileManagerHeaderImageFilename.Text = "  ";
			// 
			// lblFileManagerHeaderImageLane
			// 
			this.lblFileManagerHeaderImageLane.AutoSize = true;
			this.lblFileManagerHeaderImageLane.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderImageLane.Location = new System.Drawing.Point(122, 28);
			this.lblFileManagerHeaderImageLane.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderImageLane.Name = "lblFileManagerHeaderImageLane";
			this.lblFileManagerHeaderImageLane.Size = new System.Drawing.Size(181, 13);
			this.lblFileManagerHeaderImageLane.TabIndex = 8;
			this.lblFileManagerHeaderImageLane.Text = "  ";
			// 
			// lblFileManagerHeaderImageFrame
			// 
			this.lblFileManagerHeaderImageFrame.AutoSize = true;
			this.lblFileManagerHeaderImageFrame.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderImageFrame.Location = new System.Drawing.Point(122, 51);
			this.lblFileManagerHeaderImageFrame.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderImageFrame.Name = "lblFileManagerHeaderImageFrame";
			this.lblFileManagerHeaderImageFrame.Size = new System.Drawing.Size(181, 13);
			this.lblFileManagerHeaderImageFrame.TabIndex = 9;
			this.lblFileManagerHeaderImageFrame.Text = "  ";
			// 
			// lblFileManagerHeaderImageContrast
			// 
			this.lblFileManagerHeaderImageContrast.AutoSize = true;
			this.lblFileManagerHeaderImageContrast.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderImageContrast.Location = new System.Drawing.Point(122, 74);
			this.lblFileManagerHeaderImageContrast.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderImageContrast.Name = "lblFileManagerHeaderImageContrast";
			this.lblFileManagerHeaderImageContrast.Size = new System.Drawing.Size(181, 13);
			this.lblFileManagerHeaderImageContrast.TabIndex = 10;
			this.lblFileManagerHeaderImageContrast.Text = "  ";
			// 
			// lblFileManagerHeaderImageContrastRed
			// 
			this.lblFileManagerHeaderImageContrastRed.AutoSize = true;
			this.lblFileManagerHeaderImageContrastRed.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderImageContrastRed.Location = new System.Drawing.Point(122, 97);
			this.lblFileManagerHeaderImageContrastRed.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderImageContrastRed.Name = "lblFileManagerHeaderImageContrastRed";
			this.lblFileManagerHeaderImageContrastRed.Size = new System.Drawing.Size(181, 13);
			this.lblFileManagerHeaderImageContrastRed.TabIndex = 11;
			this.lblFileManagerHeaderImageContrastRed.Text = "  ";
			// 
			// lblFileManagerHeaderImageFocus
			// 
			this.lblFileManagerHeaderImageFocus.AutoSize = true;
			this.lblFileManagerHeaderImageFocus.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderImageFocus.Location = new System.Drawing.Point(122, 120);
			this.lblFileManagerHeaderImageFocus.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderImageFocus.Name = "lblFileManagerHeaderImageFocus";
			this.lblFileManagerHeaderImageFocus.Size = new System.Drawing.Size(181, 13);
			this.lblFileManagerHeaderImageFocus.TabIndex = 12;
			this.lblFileManagerHeaderImageFocus.Text = "  ";
			// 
			// lblFileManagerHeaderImageFilenameImport
			// 
			this.lblFileManagerHeaderImageFilenameImport.AutoSize = true;
			this.lblFileManagerHeaderImageFilenameImport.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFileManagerHeaderImageFilenameImport.Location = new System.Drawing.Point(122, 143);
			this.lblFileManagerHeaderImageFilenameImport.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerHeaderImageFilenameImport.Name = "lblFileManagerHeaderImageFilenameImport";
			this.lblFileManagerHeaderImageFilenameImport.Size = new System.Drawing.Size(181, 13);
			this.lblFileManagerHeaderImageFilenameImport.TabIndex = 13;
			this.lblFileManagerHeaderImageFilenameImport.Text = "  ";
			// 
			// tableLayoutPanel49
			// 
			this.tableLayoutPanel49.ColumnCount = 5;
			this.tableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel49.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel49.Controls.Add(this.groupBox35, 0, 0);
			this.tableLayoutPanel49.Controls.Add(this.gbFileManagerImageOperations, 3, 0);
			this.tableLayoutPanel49.Controls.Add(this.groupBox29, 2, 0);
			this.tableLayoutPanel49.Controls.Add(this.groupBox30, 1, 0);
			this.tableLayoutPanel49.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel49.Location = new System.Drawing.Point(3, 482);
			this.tableLayoutPanel49.Name = "tableLayoutPanel49";
			this.tableLayoutPanel49.RowCount = 1;
			this.tableLayoutPanel49.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel49.Size = new System.Drawing.Size(1331, 214);
			this.tableLayoutPanel49.TabIndex = 1;
			// 
			// groupBox35
			// 
			this.groupBox35.Controls.Add(this.tableLayoutPanel50);
			this.groupBox35.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox35.Location = new System.Drawing.Point(3, 3);
			this.groupBox35.Name = "groupBox35";
			this.groupBox35.Size = new System.Drawing.Size(294, 202);
			this.groupBox35.TabIndex = 0;
			this.groupBox35.TabStop = false;
			this.groupBox35.Text = "Slide Operations";
			// 
			// tableLayoutPanel50
			// 
			this.tableLayoutPanel50.ColumnCount = 2;
			this.tableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel50.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerUpdateFile, 0, 0);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerRemoveSlide, 0, 1);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerAnalyseSlide, 1, 0);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerCleanSlide, 0, 2);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerCleanAllSlides, 1, 2);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerFocusFlow, 1, 1);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerChangeLaneAndFrame, 0, 3);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerCreateOverviewSlide, 1, 3);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerOpenInExplorer, 1, 4);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerOpenInResults, 0, 4);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerCalculateContrastRed, 0, 5);
			this.tableLayoutPanel50.Controls.Add(this.btFileManagerChangeFileFormatToJPG, 1, 5);
			this.tableLayoutPanel50.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel50.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel50.Name = "tableLayoutPanel50";
			this.tableLayoutPanel50.RowCount = 7;
			this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel50.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel50.Size = new System.Drawing.Size(288, 183);
			this.tableLayoutPanel50.TabIndex = 0;
			// 
			// btFileManagerUpdateFile
			// 
			this.btFileManagerUpdateFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerUpdateFile.Location = new System.Drawing.Point(3, 3);
			this.btFileManagerUpdateFile.Name = "btFileManagerUpdateFile";
			this.btFileManagerUpdateFile.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerUpdateFile.TabIndex = 1;
			this.btFileManagerUpdateFile.Text = "Update Slide List";
			this.btFileManagerUpdateFile.UseVisualStyleBackColor = true;
			this.btFileManagerUpdateFile.Click += new System.EventHandler(this.BtFileManagerUpdateFileClick);
			// 
			// btFileManagerRemoveSlide
			// 
			this.btFileManagerRemoveSlide.Dock = System.Windows.Forms.DockStyle.Top;
			this.btFileManagerRemoveSlide.Location = new System.Drawing.Point(3, 32);
			this.btFileManagerRemoveSlide.Name = "btFileManagerRemoveSlide";
			this.btFileManagerRemoveSlide.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerRemoveSlide.TabIndex = 2;
			this.btFileManagerRemoveSlide.Text = "Remove Slide";
			this.btFileManagerRemoveSlide.UseVisualStyleBackColor = true;
			this.btFileManagerRemoveSlide.Click += new System.EventHandler(this.BtFileManagerRemoveSlideClick);
			// 
			// btFileManagerAnalyseSlide
			// 
			this.btFileManagerAnalyseSlide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerAnalyseSlide.Location = new System.Drawing.Point(147, 3);
			this.btFileManagerAnalyseSlide.Name = "btFileManagerAnalyseSlide";
			this.btFileManagerAnalyseSlide.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerAnalyseSlide.TabIndex = 3;
			this.btFileManagerAnalyseSlide.Text = "Analyse Slide";
			this.btFileManagerAnalyseSlide.UseVisualStyleBackColor = true;
			this.btFileManagerAnalyseSlide.Click += new System.EventHandler(this.BtFileManagerAnalyseSlideClick);
			// 
			// btFileManagerCleanSlide
			// 
			this.btFileManagerCleanSlide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerCleanSlide.Location = new System.Drawing.Point(3, 61);
			this.btFileManagerCleanSlide.Name = "btFileManagerCleanSlide";
			this.btFileManagerCleanSlide.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerCleanSlide.TabIndex = 4;
			this.btFileManagerCleanSlide.Text = "Clean Slide";
			this.btFileManagerCleanSlide.UseVisualStyleBackColor = true;
			this.btFileManagerCleanSlide.Click += new System.EventHandler(this.BtFileManagerCleanSlideClick);
			// 
			// btFileManagerCleanAllSlides
			// 
			this.btFileManagerCleanAllSlides.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerCleanAllSlides.Location = new System.Drawing.Point(147, 61);
			this.btFileManagerCleanAllSlides.Name = "btFileManagerCleanAllSlides";
			this.btFileManagerCleanAllSlides.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerCleanAllSlides.TabIndex = 5;
			this.btFileManagerCleanAllSlides.Text = "Clean all Slides";
			this.btFileManagerCleanAllSlides.UseVisualStyleBackColor = true;
			this.btFileManagerCleanAllSlides.Click += new System.EventHandler(this.BtFileManagerCleanAllSlidesClick);
			// 
			// btFileManagerFocusFlow
			// 
			this.btFileManagerFocusFlow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerFocusFlow.Location = new System.Drawing.Point(147, 32);
			this.btFileManagerFocusFlow.Name = "btFileManagerFocusFlow";
			this.btFileManagerFocusFlow.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerFocusFlow.TabIndex = 6;
			this.btFileManagerFocusFlow.Text = "Focus Flow";
			this.btFileManagerFocusFlow.UseVisualStyleBackColor = true;
			this.btFileManagerFocusFlow.Click += new System.EventHandler(this.BtFileManagerFocusFlowClick);
			// 
			// btFileManagerChangeLaneAndFrame
			// 
			this.btFileManagerChangeLaneAndFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerChangeLaneAndFrame.Enabled = false;
			this.btFileManagerChangeLaneAndFrame.Location = new System.Drawing.Point(3, 90);
			this.btFileManagerChangeLaneAndFrame.Name = "btFileManagerChangeLaneAndFrame";
			this.btFileManagerChangeLaneAndFrame.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerChangeLaneAndFrame.TabIndex = 7;
			this.btFileManagerChangeLaneAndFrame.Text = "Change Lane && Frame";
			this.btFileManagerChangeLaneAndFrame.UseVisualStyleBackColor = true;
			// 
			// btFileManagerCreateOverviewSlide
			// 
			this.btFileManagerCreateOverviewSlide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerCreateOverviewSlide.Enabled = false;
			this.btFileManagerCreateOverviewSlide.Location = new System.Drawing.Point(147, 90);
			this.btFileManagerCreateOverviewSlide.Name = "btFileManagerCreateOverviewSlide";
			this.btFileManagerCreateOverviewSlide.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerCreateOverviewSlide.TabIndex = 8;
			this.btFileManagerCreateOverviewSlide.Text = "Overview Slide";
			this.btFileManagerCreateOverviewSlide.UseVisualStyleBackColor = true;
			// 
			// btFileManagerOpenInExplorer
			// 
			this.btFileManagerOpenInExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerOpenInExplorer.Location = new System.Drawing.Point(147, 119);
			this.btFileManagerOpenInExplorer.Name = "btFileManagerOpenInExplorer";
			this.btFileManagerOpenInExplorer.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerOpenInExplorer.TabIndex = 9;
			this.btFileManagerOpenInExplorer.Text = "Open in Explorer";
			this.btFileManagerOpenInExplorer.UseVisualStyleBackColor = true;
			this.btFileManagerOpenInExplorer.Click += new System.EventHandler(this.BtFileManagerOpenInExplorerClick);
			// 
			// btFileManagerOpenInResults
			// 
			this.btFileManagerOpenInResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerOpenInResults.Enabled = false;
			this.btFileManagerOpenInResults.Location = new System.Drawing.Point(3, 119);
			this.btFileManagerOpenInResults.Name = "btFileManagerOpenInResults";
			this.btFileManagerOpenInResults.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerOpenInResults.TabIndex = 10;
			this.btFileManagerOpenInResults.Text = "Open in Results";
			this.btFileManagerOpenInResults.UseVisualStyleBackColor = true;
			// 
			// btFileManagerCalculateContrastRed
			// 
			this.btFileManagerCalculateContrastRed.Dock = System.Windows.Forms.DockStyle.Top;
			this.btFileManagerCalculateContrastRed.Enabled = false;
			this.btFileManagerCalculateContrastRed.Location = new System.Drawing.Point(3, 148);
			this.btFileManagerCalculateContrastRed.Name = "btFileManagerCalculateContrastRed";
			this.btFileManagerCalculateContrastRed.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerCalculateContrastRed.TabIndex = 11;
			this.btFileManagerCalculateContrastRed.Text = "Calculate Contrast Red";
			this.btFileManagerCalculateContrastRed.UseVisualStyleBackColor = true;
			// 
			// btFileManagerChangeFileFormatToJPG
			// 
			this.btFileManagerChangeFileFormatToJPG.Dock = System.Windows.Forms.DockStyle.Top;
			this.btFileManagerChangeFileFormatToJPG.Location = new System.Drawing.Point(147, 148);
			this.btFileManagerChangeFileFormatToJPG.Name = "btFileManagerChangeFileFormatToJPG";
			this.btFileManagerChangeFileFormatToJPG.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerChangeFileFormatToJPG.TabIndex = 12;
			this.btFileManagerChangeFileFormatToJPG.Text = "Change to JPG";
			this.btFileManagerChangeFileFormatToJPG.UseVisualStyleBackColor = true;
			this.btFileManagerChangeFileFormatToJPG.Click += new System.EventHandler(this.BtFileManagerChangeFileFormatToJPGClick);
			// 
			// gbFileManagerImageOperations
			// 
			this.gbFileManagerImageOperations.Controls.Add(this.tableLayoutPanel51);
			this.gbFileManagerImageOperations.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbFileManagerImageOperations.Location = new System.Drawing.Point(1003, 3);
			this.gbFileManagerImageOperations.Name = "gbFileManagerImageOperations";
			this.gbFileManagerImageOperations.Size = new System.Drawing.Size(325, 202);
			this.gbFileManagerImageOperations.TabIndex = 1;
			this.gbFileManagerImageOperations.TabStop = false;
			this.gbFileManagerImageOperations.Text = "Image Operations";
			// 
			// tableLayoutPanel51
			// 
			this.tableLayoutPanel51.ColumnCount = 2;
			this.tableLayoutPanel51.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel51.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel51.Controls.Add(this.btFileManagerContrast, 0, 0);
			this.tableLayoutPanel51.Controls.Add(this.btFileManagerEdge, 0, 1);
			this.tableLayoutPanel51.Controls.Add(this.btFileManagerSendToSingleFile, 1, 0);
			this.tableLayoutPanel51.Controls.Add(this.btFileManagerRED, 0, 2);
			this.tableLayoutPanel51.Controls.Add(this.btFileManagerREDNeigh, 0, 3);
			this.tableLayoutPanel51.Controls.Add(this.btFileManagerBLUE, 0, 4);
			this.tableLayoutPanel51.Controls.Add(this.btFileManagerBLUENeigh, 0, 5);
			this.tableLayoutPanel51.Controls.Add(this.lblFileManagerDetectRedValue, 1, 2);
			this.tableLayoutPanel51.Controls.Add(this.lblFileManagerDetectRed2Value, 1, 3);
			this.tableLayoutPanel51.Controls.Add(this.lblFileManagerDetectBlueValue, 1, 4);
			this.tableLayoutPanel51.Controls.Add(this.lblFileManagerDetectBlue2Value, 1, 5);
			this.tableLayoutPanel51.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel51.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel51.Name = "tableLayoutPanel51";
			this.tableLayoutPanel51.RowCount = 8;
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel51.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel51.Size = new System.Drawing.Size(319, 183);
			this.tableLayoutPanel51.TabIndex = 0;
			// 
			// btFileManagerContrast
			// 
			this.btFileManagerContrast.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerContrast.Enabled = false;
			this.btFileManagerContrast.Location = new System.Drawing.Point(3, 3);
			this.btFileManagerContrast.Name = "btFileManagerContrast";
			this.btFileManagerContrast.Size = new System.Drawing.Size(153, 23);
			this.btFileManagerContrast.TabIndex = 0;
			this.btFileManagerContrast.Text = "Contrast";
			this.btFileManagerContrast.UseVisualStyleBackColor = true;
			// 
			// btFileManagerEdge
			// 
			this.btFileManagerEdge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerEdge.Enabled = false;
			this.btFileManagerEdge.Location = new System.Drawing.Point(3, 32);
			this.btFileManagerEdge.Name = "btFileManagerEdge";
			this.btFileManagerEdge.Size = new System.Drawing.Size(153, 23);
			this.btFileManagerEdge.TabIndex = 1;
			this.btFileManagerEdge.Text = "Edges";
			this.btFileManagerEdge.UseVisualStyleBackColor = true;
			// 
			// btFileManagerSendToSingleFile
			// 
			this.btFileManagerSendToSingleFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerSendToSingleFile.Enabled = false;
			this.btFileManagerSendToSingleFile.Location = new System.Drawing.Point(162, 3);
			this.btFileManagerSendToSingleFile.Name = "btFileManagerSendToSingleFile";
			this.btFileManagerSendToSingleFile.Size = new System.Drawing.Size(154, 23);
			this.btFileManagerSendToSingleFile.TabIndex = 2;
			this.btFileManagerSendToSingleFile.Text = "Send to Single File";
			this.btFileManagerSendToSingleFile.UseVisualStyleBackColor = true;
			// 
			// btFileManagerRED
			// 
			this.btFileManagerRED.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerRED.Enabled = false;
			this.btFileManagerRED.Location = new System.Drawing.Point(3, 61);
			this.btFileManagerRED.Name = "btFileManagerRED";
			this.btFileManagerRED.Size = new System.Drawing.Size(153, 23);
			this.btFileManagerRED.TabIndex = 3;
			this.btFileManagerRED.Text = "Detect red";
			this.btFileManagerRED.UseVisualStyleBackColor = true;
			// 
			// btFileManagerREDNeigh
			// 
			this.btFileManagerREDNeigh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerREDNeigh.Enabled = false;
			this.btFileManagerREDNeigh.Location = new System.Drawing.Point(3, 90);
			this.btFileManagerREDNeigh.Name = "btFileManagerREDNeigh";
			this.btFileManagerREDNeigh.Size = new System.Drawing.Size(153, 23);
			this.btFileManagerREDNeigh.TabIndex = 4;
			this.btFileManagerREDNeigh.Text = "Detect red -2-";
			this.btFileManagerREDNeigh.UseVisualStyleBackColor = true;
			// 
			// btFileManagerBLUE
			// 
			this.btFileManagerBLUE.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerBLUE.Enabled = false;
			this.btFileManagerBLUE.Location = new System.Drawing.Point(3, 119);
			this.btFileManagerBLUE.Name = "btFileManagerBLUE";
			this.btFileManagerBLUE.Size = new System.Drawing.Size(153, 23);
			this.btFileManagerBLUE.TabIndex = 6;
			this.btFileManagerBLUE.Text = "Detect blue";
			this.btFileManagerBLUE.UseVisualStyleBackColor = true;
			// 
			// btFileManagerBLUENeigh
			// 
			this.btFileManagerBLUENeigh.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerBLUENeigh.Enabled = false;
			this.btFileManagerBLUENeigh.Location = new System.Drawing.Point(3, 148);
			this.btFileManagerBLUENeigh.Name = "btFileManagerBLUENeigh";
			this.btFileManagerBLUENeigh.Size = new System.Drawing.Size(153, 23);
			this.btFileManagerBLUENeigh.TabIndex = 5;
			this.btFileManagerBLUENeigh.Text = "Detect blue -2-";
			this.btFileManagerBLUENeigh.UseVisualStyleBackColor = true;
			// 
			// lblFileManagerDetectRedValue
			// 
			this.lblFileManagerDetectRedValue.AutoSize = true;
			this.lblFileManagerDetectRedValue.Location = new System.Drawing.Point(164, 63);
			this.lblFileManagerDetectRedValue.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerDetectRedValue.Name = "lblFileManagerDetectRedValue";
			this.lblFileManagerDetectRedValue.Size = new System.Drawing.Size(75, 13);
			this.lblFileManagerDetectRedValue.TabIndex = 7;
			this.lblFileManagerDetectRedValue.Text = "red contrast = ";
			// 
			// lblFileManagerDetectRed2Value
			// 
			this.lblFileManagerDetectRed2Value.AutoSize = true;
			this.lblFileManagerDetectRed2Value.Location = new System.Drawing.Point(164, 92);
			this.lblFileManagerDetectRed2Value.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerDetectRed2Value.Name = "lblFileManagerDetectRed2Value";
			this.lblFileManagerDetectRed2Value.Size = new System.Drawing.Size(81, 13);
			this.lblFileManagerDetectRed2Value.TabIndex = 8;
			this.lblFileManagerDetectRed2Value.Text = "red2 contrast = ";
			// 
			// lblFileManagerDetectBlueValue
			// 
			this.lblFileManagerDetectBlueValue.AutoSize = true;
			this.lblFileManagerDetectBlueValue.Location = new System.Drawing.Point(164, 121);
			this.lblFileManagerDetectBlueValue.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerDetectBlueValue.Name = "lblFileManagerDetectBlueValue";
			this.lblFileManagerDetectBlueValue.Size = new System.Drawing.Size(80, 13);
			this.lblFileManagerDetectBlueValue.TabIndex = 9;
			this.lblFileManagerDetectBlueValue.Text = "blue contrast = ";
			// 
			// lblFileManagerDetectBlue2Value
			// 
			this.lblFileManagerDetectBlue2Value.AutoSize = true;
			this.lblFileManagerDetectBlue2Value.Location = new System.Drawing.Point(164, 150);
			this.lblFileManagerDetectBlue2Value.Margin = new System.Windows.Forms.Padding(5);
			this.lblFileManagerDetectBlue2Value.Name = "lblFileManagerDetectBlue2Value";
			this.lblFileManagerDetectBlue2Value.Size = new System.Drawing.Size(86, 13);
			this.lblFileManagerDetectBlue2Value.TabIndex = 10;
			this.lblFileManagerDetectBlue2Value.Text = "blue2 contrast = ";
			// 
			// groupBox29
			// 
			this.groupBox29.Controls.Add(this.tableLayoutPanel62);
			this.groupBox29.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox29.Location = new System.Drawing.Point(603, 3);
			this.groupBox29.Name = "groupBox29";
			this.groupBox29.Size = new System.Drawing.Size(394, 202);
			this.groupBox29.TabIndex = 2;
			this.groupBox29.TabStop = false;
			this.groupBox29.Text = "Import Images from other Sources";
			// 
			// tableLayoutPanel62
			// 
			this.tableLayoutPanel62.ColumnCount = 2;
			this.tableLayoutPanel62.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel62.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel62.Controls.Add(this.btFileManagerImportDirectory, 0, 0);
			this.tableLayoutPanel62.Controls.Add(this.lblFileManagerImportDirectory, 1, 0);
			this.tableLayoutPanel62.Controls.Add(this.label95, 0, 1);
			this.tableLayoutPanel62.Controls.Add(this.tbFileManagerImportProcessName, 1, 1);
			this.tableLayoutPanel62.Controls.Add(this.tbFileManagerImportSlideType, 1, 2);
			this.tableLayoutPanel62.Controls.Add(this.tbFileManagerImportName, 1, 3);
			this.tableLayoutPanel62.Controls.Add(this.label96, 0, 2);
			this.tableLayoutPanel62.Controls.Add(this.label97, 0, 3);
			this.tableLayoutPanel62.Controls.Add(this.btFileManagerImport, 0, 4);
			this.tableLayoutPanel62.Controls.Add(this.cbFileManagerEmbedFilename, 1, 4);
			this.tableLayoutPanel62.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel62.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel62.Name = "tableLayoutPanel62";
			this.tableLayoutPanel62.RowCount = 6;
			this.tableLayoutPanel62.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel62.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel62.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel62.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel62.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel62.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel62.Size = new System.Drawing.Size(388, 183);
			this.tableLayoutPanel62.TabIndex = 0;
			// 
			// btFileManagerImportDirectory
			// 
			this.btFileManagerImportDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerImportDirectory.Location = new System.Drawing.Point(3, 3);
			this.btFileManagerImportDirectory.Name = "btFileManagerImportDirectory";
			this.btFileManagerImportDirectory.Size = new System.Drawing.Size(114, 23);
			this.btFileManagerImportDirectory.TabIndex = 0;
			this.btFileManagerImportDirectory.Text = "Import Directory";
			this.btFileManagerImportDirectory.UseVisualStyleBackColor = true;
			this.btFileManagerImportDirectory.Click += new System.EventHandler(this.BtFileManagerImportDirectoryClick);
			// 
			// lblFileManagerImportDirectory
			// 
			this.lblFileManagerImportDirectory.AutoSize = true;
			this.lblFileManagerImportDirectory.Location = new System.Drawing.Point(127, 7);
			this.lblFileManagerImportDirectory.Margin = new System.Windows.Forms.Padding(7);
			this.lblFileManagerImportDirectory.Name = "lblFileManagerImportDirectory";
			this.lblFileManagerImportDirectory.Size = new System.Drawing.Size(91, 13);
			this.lblFileManagerImportDirectory.TabIndex = 1;
			this.lblFileManagerImportDirectory.Text = "no folder selected";
			// 
			// label95
			// 
			this.label95.AutoSize = true;
			this.label95.Location = new System.Drawing.Point(7, 36);
			this.label95.Margin = new System.Windows.Forms.Padding(7);
			this.label95.Name = "label95";
			this.label95.Size = new System.Drawing.Size(48, 13);
			this.label95.TabIndex = 2;
			this.label95.Text = "Process:";
			// 
			// tbFileManagerImportProcessName
			// 
			this.tbFileManagerImportProcessName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFileManagerImportProcessName.Location = new System.Drawing.Point(123, 32);
			this.tbFileManagerImportProcessName.Name = "tbFileManagerImportProcessName";
			this.tbFileManagerImportProcessName.Size = new System.Drawing.Size(262, 20);
			this.tbFileManagerImportProcessName.TabIndex = 3;
			this.tbFileManagerImportProcessName.Text = "import";
			// 
			// tbFileManagerImportSlideType
			// 
			this.tbFileManagerImportSlideType.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFileManagerImportSlideType.Location = new System.Drawing.Point(123, 59);
			this.tbFileManagerImportSlideType.Name = "tbFileManagerImportSlideType";
			this.tbFileManagerImportSlideType.Size = new System.Drawing.Size(262, 20);
			this.tbFileManagerImportSlideType.TabIndex = 4;
			this.tbFileManagerImportSlideType.Text = "unknown";
			// 
			// tbFileManagerImportName
			// 
			this.tbFileManagerImportName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbFileManagerImportName.Location = new System.Drawing.Point(123, 86);
			this.tbFileManagerImportName.Name = "tbFileManagerImportName";
			this.tbFileManagerImportName.Size = new System.Drawing.Size(262, 20);
			this.tbFileManagerImportName.TabIndex = 5;
			// 
			// label96
			// 
			this.label96.AutoSize = true;
			this.label96.Location = new System.Drawing.Point(7, 63);
			this.label96.Margin = new System.Windows.Forms.Padding(7);
			this.label96.Name = "label96";
			this.label96.Size = new System.Drawing.Size(56, 13);
			this.label96.TabIndex = 6;
			this.label96.Text = "Slide type:";
			// 
			// label97
			// 
			this.label97.AutoSize = true;
			this.label97.Location = new System.Drawing.Point(7, 90);
			this.label97.Margin = new System.Windows.Forms.Padding(7);
			this.label97.Name = "label97";
			this.label97.Size = new System.Drawing.Size(38, 13);
			this.label97.TabIndex = 7;
			this.label97.Text = "Name:";
			// 
			// btFileManagerImport
			// 
			this.btFileManagerImport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerImport.Location = new System.Drawing.Point(3, 113);
			this.btFileManagerImport.Name = "btFileManagerImport";
			this.btFileManagerImport.Size = new System.Drawing.Size(114, 25);
			this.btFileManagerImport.TabIndex = 8;
			this.btFileManagerImport.Text = "Import";
			this.btFileManagerImport.UseVisualStyleBackColor = true;
			this.btFileManagerImport.Click += new System.EventHandler(this.BtFileManagerImportClick);
			// 
			// cbFileManagerEmbedFilename
			// 
			this.cbFileManagerEmbedFilename.AutoSize = true;
			this.cbFileManagerEmbedFilename.Location = new System.Drawing.Point(127, 117);
			this.cbFileManagerEmbedFilename.Margin = new System.Windows.Forms.Padding(7);
			this.cbFileManagerEmbedFilename.Name = "cbFileManagerEmbedFilename";
			this.cbFileManagerEmbedFilename.Size = new System.Drawing.Size(136, 17);
			this.cbFileManagerEmbedFilename.TabIndex = 9;
			this.cbFileManagerEmbedFilename.Text = "embed original filename";
			this.cbFileManagerEmbedFilename.UseVisualStyleBackColor = true;
			// 
			// groupBox30
			// 
			this.groupBox30.Controls.Add(this.tableLayoutPanel64);
			this.groupBox30.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox30.Location = new System.Drawing.Point(303, 3);
			this.groupBox30.Name = "groupBox30";
			this.groupBox30.Size = new System.Drawing.Size(294, 202);
			this.groupBox30.TabIndex = 3;
			this.groupBox30.TabStop = false;
			this.groupBox30.Text = "Archive";
			// 
			// tableLayoutPanel64
			// 
			this.tableLayoutPanel64.ColumnCount = 2;
			this.tableLayoutPanel64.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel64.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel64.Controls.Add(this.cbFileManagerIncludeArchiveData, 0, 0);
			this.tableLayoutPanel64.Controls.Add(this.btFileManagerArchiveChooseDirectory, 0, 1);
			this.tableLayoutPanel64.Controls.Add(this.lblFileManagerArchiveDirectory, 1, 1);
			this.tableLayoutPanel64.Controls.Add(this.btFileManagerArchiveOlderThan, 0, 3);
			this.tableLayoutPanel64.Controls.Add(this.label98, 0, 2);
			this.tableLayoutPanel64.Controls.Add(this.cbFileManagerArchiveOlderThan, 1, 3);
			this.tableLayoutPanel64.Controls.Add(this.lblFileManagerArchiveSpaceOnDrive, 1, 2);
			this.tableLayoutPanel64.Controls.Add(this.btFileManagerArchiveSlide, 0, 4);
			this.tableLayoutPanel64.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel64.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel64.Name = "tableLayoutPanel64";
			this.tableLayoutPanel64.RowCount = 6;
			this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel64.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel64.Size = new System.Drawing.Size(288, 183);
			this.tableLayoutPanel64.TabIndex = 0;
			// 
			// cbFileManagerIncludeArchiveData
			// 
			this.cbFileManagerIncludeArchiveData.AutoSize = true;
			this.cbFileManagerIncludeArchiveData.Location = new System.Drawing.Point(3, 3);
			this.cbFileManagerIncludeArchiveData.Name = "cbFileManagerIncludeArchiveData";
			this.cbFileManagerIncludeArchiveData.Size = new System.Drawing.Size(137, 17);
			this.cbFileManagerIncludeArchiveData.TabIndex = 0;
			this.cbFileManagerIncludeArchiveData.Text = "Include Archived Slides";
			this.cbFileManagerIncludeArchiveData.UseVisualStyleBackColor = true;
			// 
			// btFileManagerArchiveChooseDirectory
			// 
			this.btFileManagerArchiveChooseDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerArchiveChooseDirectory.Location = new System.Drawing.Point(3, 26);
			this.btFileManagerArchiveChooseDirectory.Name = "btFileManagerArchiveChooseDirectory";
			this.btFileManagerArchiveChooseDirectory.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerArchiveChooseDirectory.TabIndex = 3;
			this.btFileManagerArchiveChooseDirectory.Text = "Archive Directory";
			this.btFileManagerArchiveChooseDirectory.UseVisualStyleBackColor = true;
			this.btFileManagerArchiveChooseDirectory.Click += new System.EventHandler(this.BtFileManagerArchiveChooseDirectoryClick);
			// 
			// lblFileManagerArchiveDirectory
			// 
			this.lblFileManagerArchiveDirectory.AutoSize = true;
			this.lblFileManagerArchiveDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblFileManagerArchiveDirectory.Location = new System.Drawing.Point(151, 30);
			this.lblFileManagerArchiveDirectory.Margin = new System.Windows.Forms.Padding(7);
			this.lblFileManagerArchiveDirectory.Name = "lblFileManagerArchiveDirectory";
			this.lblFileManagerArchiveDirectory.Size = new System.Drawing.Size(130, 15);
			this.lblFileManagerArchiveDirectory.TabIndex = 4;
			this.lblFileManagerArchiveDirectory.Text = "no folder selected";
			// 
			// btFileManagerArchiveOlderThan
			// 
			this.btFileManagerArchiveOlderThan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerArchiveOlderThan.Location = new System.Drawing.Point(3, 82);
			this.btFileManagerArchiveOlderThan.Name = "btFileManagerArchiveOlderThan";
			this.btFileManagerArchiveOlderThan.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerArchiveOlderThan.TabIndex = 1;
			this.btFileManagerArchiveOlderThan.Text = "Archive Slides Older Than";
			this.btFileManagerArchiveOlderThan.UseVisualStyleBackColor = true;
			this.btFileManagerArchiveOlderThan.Click += new System.EventHandler(this.BtFileManagerArchiveOlderThanClick);
			// 
			// label98
			// 
			this.label98.AutoSize = true;
			this.label98.Location = new System.Drawing.Point(7, 59);
			this.label98.Margin = new System.Windows.Forms.Padding(7);
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size(123, 13);
			this.label98.TabIndex = 5;
			this.label98.Text = "Space  on archive drive:";
			// 
			// cbFileManagerArchiveOlderThan
			// 
			this.cbFileManagerArchiveOlderThan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbFileManagerArchiveOlderThan.FormattingEnabled = true;
			this.cbFileManagerArchiveOlderThan.Items.AddRange(new object[] {
									"1 Week",
									"1 Month",
									"3 Months",
									"6 Months",
									"12 Months",
									"24 Months"});
			this.cbFileManagerArchiveOlderThan.Location = new System.Drawing.Point(147, 82);
			this.cbFileManagerArchiveOlderThan.Name = "cbFileManagerArchiveOlderThan";
			this.cbFileManagerArchiveOlderThan.Size = new System.Drawing.Size(138, 21);
			this.cbFileManagerArchiveOlderThan.TabIndex = 2;
			this.cbFileManagerArchiveOlderThan.Text = "1 Week";
			// 
			// lblFileManagerArchiveSpaceOnDrive
			// 
			this.lblFileManagerArchiveSpaceOnDrive.AutoSize = true;
			this.lblFileManagerArchiveSpaceOnDrive.Location = new System.Drawing.Point(151, 59);
			this.lblFileManagerArchiveSpaceOnDrive.Margin = new System.Windows.Forms.Padding(7);
			this.lblFileManagerArchiveSpaceOnDrive.Name = "lblFileManagerArchiveSpaceOnDrive";
			this.lblFileManagerArchiveSpaceOnDrive.Size = new System.Drawing.Size(51, 13);
			this.lblFileManagerArchiveSpaceOnDrive.TabIndex = 6;
			this.lblFileManagerArchiveSpaceOnDrive.Text = "unknown";
			// 
			// btFileManagerArchiveSlide
			// 
			this.btFileManagerArchiveSlide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btFileManagerArchiveSlide.Location = new System.Drawing.Point(3, 111);
			this.btFileManagerArchiveSlide.Name = "btFileManagerArchiveSlide";
			this.btFileManagerArchiveSlide.Size = new System.Drawing.Size(138, 23);
			this.btFileManagerArchiveSlide.TabIndex = 7;
			this.btFileManagerArchiveSlide.Text = "Archive Selected Slide";
			this.btFileManagerArchiveSlide.UseVisualStyleBackColor = true;
			this.btFileManagerArchiveSlide.Click += new System.EventHandler(this.BtFileManagerArchiveSlideClick);
			// 
			// ilFileManager
			// 
			this.ilFileManager.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilFileManager.ImageSize = new System.Drawing.Size(16, 16);
			this.ilFileManager.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(493, 54);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Project";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblFileManagerProjectDirectory, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btOpenDirectory, 2, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(487, 30);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Project directory:";
			// 
			// lblFileManagerProjectDirectory
			// 
			this.lblFileManagerProjectDirectory.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblFileManagerProjectDirectory.AutoSize = true;
			this.lblFileManagerProjectDirectory.Location = new System.Drawing.Point(95, 8);
			this.lblFileManagerProjectDirectory.Name = "lblFileManagerProjectDirectory";
			this.lblFileManagerProjectDirectory.Size = new System.Drawing.Size(124, 13);
			this.lblFileManagerProjectDirectory.TabIndex = 1;
			this.lblFileManagerProjectDirectory.Text = "Choose project directory!";
			// 
			// btOpenDirectory
			// 
			this.btOpenDirectory.Location = new System.Drawing.Point(387, 3);
			this.btOpenDirectory.Name = "btOpenDirectory";
			this.btOpenDirectory.Size = new System.Drawing.Size(97, 23);
			this.btOpenDirectory.TabIndex = 2;
			this.btOpenDirectory.Text = "Open directory";
			this.btOpenDirectory.UseVisualStyleBackColor = true;
			this.btOpenDirectory.Click += new System.EventHandler(this.BtOpenDirectoryClick);
			// 
			// displayPanel1
			// 
			this.displayPanel1.AllowDrop = true;
			this.displayPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displayPanel1.Location = new System.Drawing.Point(3, 3);
			this.displayPanel1.Name = "displayPanel1";
			this.displayPanel1.Size = new System.Drawing.Size(486, 435);
			this.displayPanel1.TabIndex = 0;
			// 
			// FileManagerGUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel47);
			this.Name = "FileManagerGUI";
			this.Size = new System.Drawing.Size(1337, 699);
			this.tableLayoutPanel47.ResumeLayout(false);
			this.tableLayoutPanel48.ResumeLayout(false);
			this.tcFileManager.ResumeLayout(false);
			this.tpFileManagerSingleImage.ResumeLayout(false);
			this.groupBox34.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbFileManager)).EndInit();
			this.tpFileManagerMultiImages.ResumeLayout(false);
			this.tpFileManagerFocusFlow.ResumeLayout(false);
			this.tableLayoutPanel61.ResumeLayout(false);
			this.tpFileManagerResultOverview.ResumeLayout(false);
			this.tableLayoutPanel65.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvFileManager)).EndInit();
			this.groupBox31.ResumeLayout(false);
			this.tableLayoutPanel66.ResumeLayout(false);
			this.tableLayoutPanel66.PerformLayout();
			this.groupBox46.ResumeLayout(false);
			this.tableLayoutPanel69.ResumeLayout(false);
			this.tableLayoutPanel69.PerformLayout();
			this.tableLayoutPanel49.ResumeLayout(false);
			this.groupBox35.ResumeLayout(false);
			this.tableLayoutPanel50.ResumeLayout(false);
			this.gbFileManagerImageOperations.ResumeLayout(false);
			this.tableLayoutPanel51.ResumeLayout(false);
			this.tableLayoutPanel51.PerformLayout();
			this.groupBox29.ResumeLayout(false);
			this.tableLayoutPanel62.ResumeLayout(false);
			this.tableLayoutPanel62.PerformLayout();
			this.groupBox30.ResumeLayout(false);
			this.tableLayoutPanel64.ResumeLayout(false);
			this.tableLayoutPanel64.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel47;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel48;
		private System.Windows.Forms.TabControl tcFileManager;
		private System.Windows.Forms.TabPage tpFileManagerSingleImage;
		private System.Windows.Forms.GroupBox groupBox34;
		private System.Windows.Forms.PictureBox pbFileManager;
		private System.Windows.Forms.TabPage tpFileManagerMultiImages;
		private System.Windows.Forms.TabPage tpFileManagerFocusFlow;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel61;
		private System.Windows.Forms.TabPage tpFileManagerResultOverview;
		private DisplayPanel displayPanel1;
		private System.Windows.Forms.Panel pnlFileManagerResultOverview;
		private ZedGraph.ZedGraphControl zgcFocusFlow;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel65;
		private System.Windows.Forms.DataGridView dgvFileManager;
		private System.Windows.Forms.GroupBox groupBox31;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel66;
		private System.Windows.Forms.Label lblFileManagerHeaderName;
		private System.Windows.Forms.Label lblFileManagerHeaderSlideType;
		private System.Windows.Forms.Label lblFileManagerHeaderProcess;
		private System.Windows.Forms.Label label99;
		private System.Windows.Forms.Label label100;
		private System.Windows.Forms.Label label101;
		private System.Windows.Forms.Label label102;
		private System.Windows.Forms.Label lblFileManagerHeaderDate;
		private System.Windows.Forms.ListView lvFileManager;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.GroupBox groupBox46;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel69;
		private System.Windows.Forms.Label label112;
		private System.Windows.Forms.Label label113;
		private System.Windows.Forms.Label label114;
		private System.Windows.Forms.Label label115;
		private System.Windows.Forms.Label label116;
		private System.Windows.Forms.Label label117;
		private System.Windows.Forms.Label label118;
		private System.Windows.Forms.Label lblFileManagerHeaderImageFilename;
		private System.Windows.Forms.Label lblFileManagerHeaderImageLane;
		private System.Windows.Forms.Label lblFileManagerHeaderImageFrame;
		private System.Windows.Forms.Label lblFileManagerHeaderImageContrast;
		private System.Windows.Forms.Label lblFileManagerHeaderImageContrastRed;
		private System.Windows.Forms.Label lblFileManagerHeaderImageFocus;
		private System.Windows.Forms.Label lblFileManagerHeaderImageFilenameImport;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel49;
		private System.Windows.Forms.GroupBox groupBox35;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel50;
		private System.Windows.Forms.Button btFileManagerUpdateFile;
		private System.Windows.Forms.Button btFileManagerRemoveSlide;
		private System.Windows.Forms.Button btFileManagerAnalyseSlide;
		private System.Windows.Forms.Button btFileManagerCleanSlide;
		private System.Windows.Forms.Button btFileManagerCleanAllSlides;
		private System.Windows.Forms.Button btFileManagerFocusFlow;
		private System.Windows.Forms.Button btFileManagerChangeLaneAndFrame;
		private System.Windows.Forms.Button btFileManagerCreateOverviewSlide;
		private System.Windows.Forms.Button btFileManagerOpenInExplorer;
		private System.Windows.Forms.Button btFileManagerOpenInResults;
		private System.Windows.Forms.Button btFileManagerCalculateContrastRed;
		private System.Windows.Forms.Button btFileManagerChangeFileFormatToJPG;
		private System.Windows.Forms.GroupBox gbFileManagerImageOperations;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel51;
		private System.Windows.Forms.Button btFileManagerContrast;
		private System.Windows.Forms.Button btFileManagerEdge;
		private System.Windows.Forms.Button btFileManagerSendToSingleFile;
		private System.Windows.Forms.Button btFileManagerRED;
		private System.Windows.Forms.Button btFileManagerREDNeigh;
		private System.Windows.Forms.Button btFileManagerBLUE;
		private System.Windows.Forms.Button btFileManagerBLUENeigh;
		private System.Windows.Forms.Label lblFileManagerDetectRedValue;
		private System.Windows.Forms.Label lblFileManagerDetectRed2Value;
		private System.Windows.Forms.Label lblFileManagerDetectBlueValue;
		private System.Windows.Forms.Label lblFileManagerDetectBlue2Value;
		private System.Windows.Forms.GroupBox groupBox29;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel62;
		private System.Windows.Forms.Button btFileManagerImportDirectory;
		private System.Windows.Forms.Label lblFileManagerImportDirectory;
		private System.Windows.Forms.Label label95;
		private System.Windows.Forms.TextBox tbFileManagerImportProcessName;
		private System.Windows.Forms.TextBox tbFileManagerImportSlideType;
		private System.Windows.Forms.TextBox tbFileManagerImportName;
		private System.Windows.Forms.Label label96;
		private System.Windows.Forms.Label label97;
		private System.Windows.Forms.Button btFileManagerImport;
		private System.Windows.Forms.CheckBox cbFileManagerEmbedFilename;
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel64;
		private System.Windows.Forms.CheckBox cbFileManagerIncludeArchiveData;
		private System.Windows.Forms.Button btFileManagerArchiveChooseDirectory;
		private System.Windows.Forms.Label lblFileManagerArchiveDirectory;
		private System.Windows.Forms.Button btFileManagerArchiveOlderThan;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.ComboBox cbFileManagerArchiveOlderThan;
		private System.Windows.Forms.Label lblFileManagerArchiveSpaceOnDrive;
		private System.Windows.Forms.Button btFileManagerArchiveSlide;
		private System.Windows.Forms.ImageList ilFileManager;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblFileManagerProjectDirectory;
		private System.Windows.Forms.Button btOpenDirectory;
		/// <summary>
		/// Event called when directory is selected.
		/// </summary>
		public event EventHandler DirectorySelected;
	}
}
