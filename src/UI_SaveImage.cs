using System;
using System.Windows.Forms;
using Ookii.Dialogs.WinForms;

namespace ZenviNo
{
    /// <summary>
    /// Settings form of the SaveImage step. The host creates it before the step, which reads the
    /// link from it.
    /// </summary>
    public partial class UI_SaveImage : Form
    {
        public static UI_SaveImage Instance;
        internal SaveImage tool;

        public UI_SaveImage()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// Hands the form the step to edit: fills the controls from it. 确定 writes them back.
        /// </summary>
        public void SetTool(SaveImage saveImage)
        {
            tool = saveImage;
            linkControls1.Text = tool.Linkstring;
            textBoxPath.Text = tool.imageSavePath;
            comboBoxSource.SelectedIndex = (int)tool.imageSource;
            comboBoxFormat.SelectedItem = tool.imageFormat;
            numericUpDownQueue.Value = tool.MaxQueueSize;
            numericUpDownDays.Value = tool.saveDays;
            checkBoxTime.Checked = tool.expandTime;
            checkBoxClear.Checked = tool.autoClear;
            checkBoxDirectory.Checked = tool.autoCreateDirectory;
            checkBoxFilePath.Checked = tool.GetDirectorypath;
            checkBoxRoute.Checked = tool.Routediejia;
            checkBoxBatch.Checked = tool.Delectsave;
            textBoxImagefile.Text = tool.Imagefile;
            textBoxPrefix.Text = tool.beforimgstr;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog dialog = new VistaFolderBrowserDialog { SelectedPath = textBoxPath.Text };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxPath.Text = dialog.SelectedPath;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            tool.Linkstring = linkControls1.Text;
            tool.imageSavePath = textBoxPath.Text;
            tool.imageSource = (ImageSource)comboBoxSource.SelectedIndex;
            tool.imageFormat = (string)comboBoxFormat.SelectedItem;
            tool.MaxQueueSize = (int)numericUpDownQueue.Value;
            tool.saveDays = (int)numericUpDownDays.Value;
            tool.expandTime = checkBoxTime.Checked;
            tool.autoClear = checkBoxClear.Checked;
            tool.autoCreateDirectory = checkBoxDirectory.Checked;
            tool.GetDirectorypath = checkBoxFilePath.Checked;
            tool.Routediejia = checkBoxRoute.Checked;
            tool.Delectsave = checkBoxBatch.Checked;
            tool.Imagefile = textBoxImagefile.Text;
            tool.beforimgstr = textBoxPrefix.Text;
        }
    }
}
