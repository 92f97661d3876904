// Stand-in for Ookii.Dialogs.WinForms (not served by NuGet): hands on to WinForms' FolderBrowserDialog.
using System.Windows.Forms;

namespace Ookii.Dialogs.WinForms
{
    public class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; set; }

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = SelectedPath })
            {
                DialogResult result = dialog.ShowDialog();
                SelectedPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
