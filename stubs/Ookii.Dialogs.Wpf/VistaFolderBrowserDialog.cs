// Stand-in for Ookii.Dialogs.Wpf's VistaFolderBrowserDialog, which NuGet here does not serve.
// It has only the members the program calls and hands the folder choice on to Windows Forms.
using System.Windows.Forms;

namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; set; }

        /// <summary>
        /// Shows the folder dialog. True, with SelectedPath set to the chosen folder, after OK;
        /// false otherwise.
        /// </summary>
        public bool? ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SelectedPath = dialog.SelectedPath;
                    return true;
                }
                return false;
            }
        }
    }
}
