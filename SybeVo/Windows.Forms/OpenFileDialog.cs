using System;
using System.Windows.Forms;

namespace SybeVo.Windows.Forms
{
    /// <summary>
    /// Makes the open-file dialog that browses any folder and shows icons.
    /// </summary>
    public class FileDialogFactory
    {
        public static OpenFileDialog MakeOpenFileDialog()
        {
            return new OpenFileDialog();
        }
    }

    /// <summary>
    /// Lets the user pick a file through the desktop's open-file dialog, which browses any
    /// folder and shows each file's icon.
    /// </summary>
    public class OpenFileDialog : IDisposable
    {
        private System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
        private bool iconVisible;
        private bool readFileIcon;

        public string InitialDirectory
        {
            get { return dialog.InitialDirectory; }
            set { dialog.InitialDirectory = value; }
        }

        public string Filter
        {
            get { return dialog.Filter; }
            set { dialog.Filter = value; }
        }

        public string FileName
        {
            get { return dialog.FileName; }
        }

        public bool IconVisible
        {
            get { return iconVisible; }
            set { iconVisible = value; }
        }

        public bool ReadFileIcon
        {
            get { return readFileIcon; }
            set { readFileIcon = value; }
        }

        public DialogResult ShowDialog()
        {
            return dialog.ShowDialog();
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
