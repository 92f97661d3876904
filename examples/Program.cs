// The start: does the host's part for the step. One job, 流程1, with an image window; the step's
// settings form; then one run of the step for each image file named on the command line.
using System;
using System.Drawing;
using System.Windows.Forms;
using HalconDotNet;
using VisionIOIDLC.Plugin.ZenviNo;

namespace ZenviNo.Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("用法: mono SaveImageExample.exe 图像文件1 [图像文件2 ...]");
                return;
            }
            UI_Tool.M_instance.jobView.SelectedNode = UI_Tool.M_instance.jobView.Nodes.Add("流程1");
            Cthread job = new Cthread("流程1");
            HOperatorSet.ReadImage(out HObject image, args[0]);
            job.outputs["输出图像"] = image;
            job.imageWin = new UI_ImageWin { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            job.imageWin.DispImage(image);
            Form window = new Form { Text = "流程1", ClientSize = new Size(640, 480) };
            window.Controls.Add(job.imageWin);
            window.Show();

            UI_SaveImage form = new UI_SaveImage();
            SaveImage step = new SaveImage();
            form.SetTool(step);
            form.ShowDialog();

            foreach (string file in args)
            {
                HOperatorSet.ReadImage(out image, file);
                job.outputs["输出图像"] = image;
                job.imageWin.DispImage(image);
                step.ExeModule();
                Console.WriteLine(file + ": 模块运行状态 " + job.GeOutPutParamByName("模块运行状态", DataType.BOOL));
            }
            // Keeps the window open so that the pending writes finish; closing it ends the program.
            Application.Run(window);
        }
    }
}
