using System;
using System.IO;
using System.Windows.Forms;

namespace dorleNia.FileManager
{
	/// <summary>
	/// Starts the file manager control in a window of its own.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(){
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\dorleNia\WorldWidePollen");
			Form form = new Form();
			form.Text = "dorleNia File Manager";
			FileManagerGUI fileManagerGUI = new FileManagerGUI();
			form.ClientSize = fileManagerGUI.Size;
			fileManagerGUI.Dock = DockStyle.Fill;
			form.Controls.Add(fileManagerGUI);
			fileManagerGUI.ReadImagePath();
			fileManagerGUI.DirectorySelected += delegate { MessageBox.Show(fileManagerGUI.filemanagerSelectedPath); };
			Application.Run(form);
		}
	}
}
