using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dorleNia.GUIElements
{
	/// <summary>
	/// Shows the images of one slide folder side by side as scaled thumbnails in a scrolling panel.
	/// </summary>
	public class DisplayPanel : UserControl
	{
		private const int thumbnailWidth = 160;
		private FlowLayoutPanel flowPanel;
		
		public DisplayPanel(){
			flowPanel = new FlowLayoutPanel();
			flowPanel.Dock = DockStyle.Fill;
			flowPanel.AutoScroll = true;
			Controls.Add(flowPanel);
		}
		
		/// <summary>
		/// Replaces the shown images by those of the folder path. The files are loaded through a
		/// copy, so they stay unlocked.
		/// </summary>
		public void ShowImages(string path){
			foreach (Control control in flowPanel.Controls){
				PictureBox old = control as PictureBox;
				if (old != null && old.Image != null) old.Image.Dispose();
			}
			flowPanel.Controls.Clear();
			List<string> files = new List<string>();
			foreach (string pattern in new string[] { "*.jpg", "*.png", "*.bmp", "*.tif" })
				files.AddRange(Directory.GetFiles(path, pattern));
			files.Sort();
			foreach (string file in files){
				PictureBox pictureBox = new PictureBox();
				using (Bitmap temp = new Bitmap(file.Replace('\\', Path.DirectorySeparatorChar))){
					int height = Math.Max(1, thumbnailWidth * temp.Height / temp.Width);
					pictureBox.Image = new Bitmap(temp, thumbnailWidth, height);
				}
				pictureBox.Size = pictureBox.Image.Size;
				pictureBox.Tag = file;
				flowPanel.Controls.Add(pictureBox);
			}
		}
	}
}
