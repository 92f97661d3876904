using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using HalconDotNet;
using VisionIOIDLC.Plugin.ZenviNo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenviNo.Tests
{
    /// <summary>
    /// Runs the step as the host joins it: a job selected in the job tree with an image output, the
    /// settings form, then the step.
    /// </summary>
    public class SaveImageTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "saveimage-" + Guid.NewGuid().ToString("N"));
        private readonly string today;
        private readonly StringWriter messages = new StringWriter();
        private readonly TextWriter console = Console.Out;
        private readonly Cthread job = new Cthread("流程1");

        public SaveImageTests()
        {
            Directory.CreateDirectory(root);
            today = Path.Combine(root, DateTime.Now.ToString("yyyy-MM-dd"));
            Console.SetOut(messages);
            Machine.language = Language.Chinese;
            job.outputs["输出图像"] = NewImage(4, 3);
            UI_Tool.M_instance.jobView.Nodes.Clear();
            UI_Tool.M_instance.jobView.SelectedNode = UI_Tool.M_instance.jobView.Nodes.Add("流程1");
            new UI_SaveImage();
        }

        public void Dispose()
        {
            Console.SetOut(console);
        }

        [Fact]
        public void NewStepLinksTheJobsImageOutputInTheForm()
        {
            NewStep();
            Assert.Equal("输出图像", UI_SaveImage.Instance.linkControls1.Text);
        }

        [Fact]
        public void FormWritesItsControlsIntoTheStep()
        {
            SaveImage step = NewStep();
            UI_SaveImage form = UI_SaveImage.Instance;
            form.SetTool(step);
            Assert.Equal(root, form.textBoxPath.Text);
            form.textBoxPath.Text = "D:\\img";
            form.comboBoxSource.SelectedIndex = 1;
            form.comboBoxFormat.SelectedItem = "bmp";
            form.numericUpDownQueue.Value = 3;
            form.numericUpDownDays.Value = 2;
            form.checkBoxTime.Checked = false;
            form.checkBoxClear.Checked = false;
            form.checkBoxDirectory.Checked = false;
            form.checkBoxFilePath.Checked = true;
            form.checkBoxRoute.Checked = false;
            form.checkBoxBatch.Checked = true;
            form.textBoxImagefile.Text = "D:\\img\\a";
            form.textBoxPrefix.Text = "A";
            form.Show();
            form.buttonOk.PerformClick();
            Assert.Equal(new object[] { "D:\\img", ImageSource.WindowImage, "bmp", 3, 2, false, false, false, true, false, true, "D:\\img\\a", "A" },
                new object[] { step.imageSavePath, step.imageSource, step.imageFormat, step.MaxQueueSize, step.saveDays, step.expandTime, step.autoClear,
                    step.autoCreateDirectory, step.GetDirectorypath, step.Routediejia, step.Delectsave, step.Imagefile, step.beforimgstr });
        }

        [Fact]
        public void EachRunSavesATimeStampedFileInTheDatedFolder()
        {
            SaveImage step = NewStep();
            step.imageFormat = "tif";
            step.ExeModule();
            job.outputs["输出图像"] = NewImage(5, 2);
            Thread.Sleep(2);
            step.ExeModule();
            string[] files = WaitForFiles(today, 2);
            Assert.Equal(2, files.Length);
            Assert.All(files, name => Assert.Matches(@"^图像 \d\d_\d\d_\d\d \d{4}\.tif$", name));
            Assert.Equal(new[] { new Size(4, 3), new Size(5, 2) }, files.Select(name => ImageSize(Path.Combine(today, name))).OrderBy(size => size.Width));
            using (Image image = Image.FromFile(Path.Combine(today, files[0])))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Tiff, image.RawFormat);
            }
            Assert.Equal(true, State());
        }

        [Fact]
        public void NumberedNamesNeedAQueueSizeOfOne()
        {
            SaveImage step = NewStep();
            step.expandTime = false;
            step.MaxQueueSize = 1;
            step.ExeModule();
            WaitForFiles(today, 1);
            step.ExeModule();
            Assert.Equal(new[] { "图像1.png", "图像2.png" }, WaitForFiles(today, 2));
            step.ExeModule();
            step.ExeModule();
            Assert.Equal(new[] { "图像1.png", "图像2.png", "图像3.png", "图像4.png" }, WaitForFiles(today, 4));
            Assert.DoesNotContain("存储数量大于1", messages.ToString());

            step.MaxQueueSize = 2;
            step.ExeModule();
            Thread.Sleep(2);
            step.ExeModule();
            Assert.Contains("存储数量大于1", messages.ToString());
            Assert.Equal(2, WaitForFiles(today, 6).Count(name => name.StartsWith("图像 ")));
        }

        [Fact]
        public void WritingStartsOnceTheQueueHoldsMaxQueueSizeImages()
        {
            SaveImage step = NewStep();
            step.MaxQueueSize = 3;
            step.ExeModule();
            Thread.Sleep(2);
            step.ExeModule();
            Thread.Sleep(300);
            Assert.Empty(Directory.GetFiles(today));
            Thread.Sleep(2);
            step.ExeModule();
            Assert.Equal(3, WaitForFiles(today, 3).Length);
        }

        [Fact]
        public void DisabledStepWarnsOfMissingImagesAndDropsPendingOnes()
        {
            SaveImage other = NewStep();
            other.imageSavePath = Path.Combine(root, "other");
            other.MaxQueueSize = 2;
            other.ExeModule();
            SaveImage step = NewStep();
            step.MaxQueueSize = 2;
            step.ExeModule();
            step.imageCache.Add(new HObject());
            step.ModuleParam.IsUse = false;
            step.ExeModule();
            Assert.Contains("丢图", messages.ToString());
            Assert.Empty(step.imageCache);
            Assert.Equal(true, State());
            other.ExeModule();
            Assert.Equal(2, WaitForFiles(Path.Combine(other.imageSavePath, Path.GetFileName(today)), 2).Length);

            step.ModuleParam.IsUse = true;
            step.ExeModule();
            Thread.Sleep(300);
            Assert.Empty(Directory.GetFiles(today));
        }

        [Fact]
        public void StepRunsAgainAfterTheHostsSaveAndLoad()
        {
            SaveImage step = NewStep();
            step.ExeModule();
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, step);
            stream.Position = 0;
            SaveImage loaded = (SaveImage)new BinaryFormatter().Deserialize(stream);
            Assert.Equal(root, loaded.imageSavePath);
            WaitForFiles(today, 1);
            Thread.Sleep(2);
            loaded.ExeModule();
            Assert.Equal(2, WaitForFiles(today, 2).Length);
        }

        [Fact]
        public void BatchReplacesTheDatedFolderWithPrefixedFiles()
        {
            SaveImage step = NewStep();
            step.Delectsave = true;
            step.MaxQueueSize = 2;
            step.beforimgstr = "A";
            Directory.CreateDirectory(today);
            File.WriteAllText(Path.Combine(today, "old.png"), string.Empty);
            step.ExeModule();
            Assert.Contains("old.png", Directory.GetFiles(today)[0]);
            step.ExeModule();
            Assert.Equal(new[] { "A0_0.png", "A1_0.png" }, WaitForFiles(today, 2));

            step.ModuleParam.IsUse = false;
            step.ExeModule();
            Assert.DoesNotContain("丢图", messages.ToString());
        }

        [Fact]
        public void WindowImageSavesTheWindowsDump()
        {
            SaveImage step = NewStep();
            step.imageSource = ImageSource.WindowImage;
            step.ExeModule();
            Assert.Contains("请先选中图像窗口", messages.ToString());
            Thread.Sleep(300);
            Assert.Empty(Directory.GetFiles(today));

            job.imageWin = new UI_ImageWin { Size = new Size(30, 20) };
            job.imageWin.DispImage(NewImage(4, 3));
            step.ExeModule();
            Assert.Equal(new Size(30, 20), ImageSize(Path.Combine(today, WaitForFiles(today, 1)[0])));
        }

        [Fact]
        public void ImagefileGivesTheTargetName()
        {
            SaveImage step = NewStep();
            step.imageSavePath = string.Empty;
            step.GetDirectorypath = true;
            step.Imagefile = root + "\\2024\\a";
            step.ExeModule();
            string folder = Path.Combine(root, "2024");
            Assert.Equal(new[] { "a.png" }, WaitForFiles(folder, 1));

            step.Routediejia = false;
            step.expandTime = false;
            step.MaxQueueSize = 1;
            step.ExeModule();
            Assert.Equal(new[] { "a.png", "图像1.png" }, WaitForFiles(folder, 2));
            step.MaxQueueSize = 2;
            step.ExeModule();
            Thread.Sleep(2);
            step.ExeModule();
            Assert.Equal(2, WaitForFiles(folder, 4).Count(name => name.StartsWith("图像 ")));

            step.Imagefile = "a";
            step.ExeModule();
            Assert.Contains("存储路径有误！", messages.ToString());
        }

        [Fact]
        public void AutoClearDeletesFoldersOlderThanSaveDays()
        {
            SaveImage step = NewStep();
            step.saveDays = 2;
            Directory.CreateDirectory(Path.Combine(root, "old"));
            Directory.CreateDirectory(Path.Combine(root, "new"));
            Directory.SetLastWriteTime(Path.Combine(root, "old"), DateTime.Now.AddDays(-3));
            Directory.SetLastWriteTime(Path.Combine(root, "new"), DateTime.Now.AddDays(-1));
            step.ExeModule();
            Assert.False(Directory.Exists(Path.Combine(root, "old")));
            Assert.True(Directory.Exists(Path.Combine(root, "new")));
        }

        [Theory]
        [InlineData(Language.Chinese, "路径为空")]
        [InlineData(Language.English, "Path Is None")]
        public void EmptyPathIsReportedInTheHostsLanguage(Language language, string message)
        {
            SaveImage step = NewStep();
            step.imageSavePath = string.Empty;
            Machine.language = language;
            step.ExeModule();
            Assert.Contains(message, messages.ToString());
        }

        [Fact]
        public void RunWithoutTheSettingsFormStops()
        {
            SaveImage step = NewStep();
            UI_SaveImage.Instance = null;
            step.ExeModule();
            Assert.Contains("未实例，需要重新配置参数", messages.ToString());
            Assert.False(Directory.Exists(today));
        }

        [Fact]
        public void RunWithoutAnImageStops()
        {
            SaveImage step = NewStep();
            job.outputs.Remove("输出图像");
            step.ExeModule();
            Assert.Contains("无图像输入", messages.ToString());
        }

        [Fact]
        public void FailedSaveAndFailedRunAreReported()
        {
            SaveImage step = NewStep();
            step.imageFormat = "gif";
            step.ExeModule();
            WaitFor(() => messages.ToString().Contains("保存失败"));
            Assert.Contains("保存失败", messages.ToString());
            Assert.Equal(true, State());

            step.imageSavePath = Path.Combine(root, "file");
            File.WriteAllText(step.imageSavePath, string.Empty);
            step.ExeModule();
            Assert.Contains("模块运行失败", messages.ToString());
            Assert.Equal(false, State());
        }

        private HObject NewImage(int width, int height)
        {
            string file = Path.Combine(root, Guid.NewGuid() + ".png");
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.Save(file);
            }
            HOperatorSet.ReadImage(out HObject image, file);
            File.Delete(file);
            return image;
        }

        private SaveImage NewStep()
        {
            SaveImage step = new SaveImage();
            step.imageSavePath = root;
            step.imageFormat = "png";
            return step;
        }

        private object State()
        {
            return job.GeOutPutParamByName("模块运行状态", DataType.BOOL);
        }

        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(50);
            }
        }

        private static Size ImageSize(string file)
        {
            try
            {
                using (Image image = Image.FromFile(file))
                {
                    return image.Size;
                }
            }
            catch (Exception)
            {
                return Size.Empty;
            }
        }

        /// <summary>
        /// Waits until the folder holds count readable images and returns their names in order.
        /// </summary>
        private static string[] WaitForFiles(string folder, int count)
        {
            WaitFor(() => Directory.Exists(folder) && Directory.GetFiles(folder).Length >= count
                && Directory.GetFiles(folder).All(file => ImageSize(file) != Size.Empty));
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name).ToArray() : new string[0];
        }
    }
}
