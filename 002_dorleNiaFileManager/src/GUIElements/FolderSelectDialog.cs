using System;
using System.Windows.Forms;

namespace dorleNia.GUIElements
{
	/// <summary>
	/// Lets the user choose a folder; wraps the Windows Forms folder browser.
	/// </summary>
	public class FolderSelectDialog
	{
		public string Title;
		public string InitialDirectory;
		/// <summary>
		/// The folder chosen.
		/// </summary>
		public string FileName;
		
		/// <summary>
		/// Shows the dialog; true when the user pressed OK.
		/// </summary>
		public bool ShowDialog(IntPtr owner){
			using (FolderBrowserDialog dialog = new FolderBrowserDialog()){
				dialog.Description = Title;
				dialog.SelectedPath = InitialDirectory;
				if (dialog.ShowDialog() != DialogResult.OK) return false;
				FileName = dialog.SelectedPath;
				return true;
			}
		}
	}
}
