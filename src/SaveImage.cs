/*
 * Saves images from a vision job to disk through a queue that is written out on thread-pool
 * threads. ExeModule picks a target name with GenerateFileName and can first prune old folders
 * with ClearFile. It takes the image either from the linked job output through GETIMAGE or from a
 * dump of the image window, and passes it to EnqueueImageForSaving. In normal mode each image is
 * queued under its own name and recorded in the shared pendingFiles set, and a WriteQueuedImages
 * run starts once the queue holds MaxQueueSize entries. In Delectsave mode images are cached until
 * MaxQueueSize of them exist, then the dated folder is emptied and the whole batch is queued under
 * numbered names. While the module is disabled, ExeModule only checks the folder's file count and
 * drops pending writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using HalconDotNet;
using VisionIOIDLC.Plugin.ZenviNo;


namespace ZenviNo
{
    [Serializable]
    [Category("模块列表")]
    [DisplayName("存储图像")]
    public class SaveImage : ToolBase
    {
        /// <summary>
        /// Root folder when GetDirectorypath is off. If it is empty, GenerateFileName reports the
        /// empty path and returns null, so nothing is saved, and ClearFile lists the subfolders of
        /// this folder.
        /// </summary>
        internal string imageSavePath = string.Empty;
        /// <summary>
        /// WindowImage makes ExeModule dump the image window and makes WriteQueuedImages dispose
        /// each image after writing it. Any other value reads the linked job output.
        /// </summary>
        internal ImageSource imageSource = ImageSource.InputImage;
        /// <summary>
        /// Threshold that starts a write in normal mode, batch size in Delectsave mode, and the
        /// expected file count in CheckDirectory. Numbered naming requires it to be 1. Because the
        /// check is Count &gt;= MaxQueueSize after an enqueue, a value of 0 or 1 starts a write on
        /// every run.
        /// </summary>
        internal int MaxQueueSize = 0;
        /// <summary>
        /// Holds the images of a Delectsave batch until MaxQueueSize of them exist. It is not
        /// serialized and is rebuilt by OnDeserializedMethod.
        /// </summary>
        [NonSerialized]
        internal List<HObject> imageCache = new List<HObject>();
        /// <summary>
        /// Name of the job output to read. The constructor fills it, and GETIMAGE overwrites it
        /// with its translated form before every lookup.
        /// </summary>
        internal string Linkstring = string.Empty;
        /// <summary>
        /// Used both as the HALCON format and as the file extension. ExeModule maps "tif" to "tiff"
        /// for the format only, so the file is still named x.tif but is written with format tiff.
        /// </summary>
        internal string imageFormat = "tiff";
        /// <summary>
        /// ClearFile deletes subfolders whose age in whole days is greater than this value. With 7,
        /// a folder 8 days old is deleted, while one 7 days and 23 hours old stays, because
        /// TimeSpan.Days truncates.
        /// </summary>
        internal int saveDays = 7;
        /// <summary>
        /// True gives time-stamped names. False gives the lowest free number, which works only with
        /// MaxQueueSize 1.
        /// </summary>
        internal bool expandTime = true;
        internal bool autoClear = true;
        /// <summary>
        /// True puts images in a yyyy-MM-dd subfolder of imageSavePath. False leaves that path
        /// segment empty.
        /// </summary>
        internal bool autoCreateDirectory = true;
        /// <summary>
        /// True takes the target from Imagefile instead of imageSavePath and points ClearFile at
        /// the folder two levels above it.
        /// </summary>
        internal bool GetDirectorypath = false;
        /// <summary>
        /// Full target name without extension, e.g. D:\img\2024\a; its folder is used in
        /// GetDirectorypath mode.
        /// </summary>
        internal string Imagefile = string.Empty;
        /// <summary>
        /// With GetDirectorypath, true writes exactly Imagefile plus the extension, so every run
        /// targets the same name.
        /// </summary>
        internal bool Routediejia = true;
        internal bool Routeindex = false;
        internal string imageName = "图像";
        /// <summary>
        /// Batch mode. In imageSavePath mode GenerateFileName returns the placeholder "图像" so that
        /// ExeModule continues. In GetDirectorypath mode without Routediejia the name stays empty
        /// and the run stops before saving.
        /// </summary>
        internal bool Delectsave = false;
        /// <summary>
        /// Writes pending for this instance. ExeModule adds to it and WriteQueuedImages drains it
        /// on thread-pool threads. It is a concurrent queue because several drains may overlap.
        /// </summary>
        [NonSerialized]
        private System.Collections.Concurrent.ConcurrentQueue<QueuedImage> queue = new System.Collections.Concurrent.ConcurrentQueue<QueuedImage>();
        /// <summary>
        /// Names queued or being written, so numbered naming skips a number whose file is not on
        /// disk yet. Shared, as several instances may write into one folder.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<string, byte> pendingFiles = new System.Collections.Concurrent.ConcurrentDictionary<string, byte>();
        /// <summary>
        /// Makes taking the image and enqueueing it one step per instance. It does not coordinate
        /// separate instances; only pendingFiles is shared between them.
        /// </summary>
        private readonly object _fileLock = new object();

        /// <summary>
        /// Makes the pendingFiles registration, the enqueue and the threshold check one step
        /// against other enqueues of this instance.
        /// </summary>
        [NonSerialized]
        private object queueLockObject = new object();

        /// <summary>
        /// One pending write. fileName is also its key in pendingFiles.
        /// </summary>
        [Serializable]
        public struct QueuedImage
        {
            public HObject image;
            public string format;
            public string fileName;

        }

        /// <summary>
        /// Dated folder segment, recomputed at the start of every ExeModule run.
        /// </summary>
        private string directoryName = string.Empty;
        /// <summary>
        /// Image of the current run, replaced by GETIMAGE or by the window dump before it is
        /// queued. It is not serialized.
        /// </summary>
        [NonSerialized]
        private HObject Image = new HObject();
        /// <summary>
        /// Raw value of the linked output before the cast in GETIMAGE.
        /// </summary>
        private object sender = new object();
        /// <summary>
        /// Prefix of batch file names in Delectsave mode.
        /// </summary>
        internal string beforimgstr = string.Empty;

        /// <summary>
        /// Takes the image output of the job selected in the tool tree as the link, shows it in the
        /// settings control and reads the image once. This needs the tree, a selected node and
        /// UI_SaveImage.Instance to exist.
        /// </summary>
        public SaveImage()
        {
            Linkstring = Cthread.FindJobByName(UI_Tool.M_instance.jobView.SelectedNode.Text).GetoneImage();
            UI_SaveImage.Instance.linkControls1.Text = Linkstring;
            GETIMAGE();
        }

        /// <summary>
        /// Always returns true. The outcome is reported in the output parameter "模块运行状态", which is
        /// set to false only when an exception escapes. Several early exits return without setting
        /// it.
        /// </summary>
        public override bool ExeModule()
        {
            try
            {

                // Computed before the disabled check because CheckDirectory uses it too.
                if (autoCreateDirectory)
                    directoryName = DateTime.Now.ToString("yyyy-MM-dd");
                else
                    directoryName = string.Empty;
                // Disabled module: compares the folder's file count with MaxQueueSize, drops
                // unwritten images and reports success without saving anything.
                if (ModuleParam.IsUse == false)
                {
                    CheckDirectory(imageSavePath + "\\" + directoryName);
                    Clearqueue();
                    this.AddOutPutParam("模块运行状态", DataType.BOOL.ToString(), true);
                    return true;
                }

                // GETIMAGE reads the link data type from this settings instance, so the run stops
                // here when it is missing.
                if (UI_SaveImage.Instance == null)
                {
                    switch (Machine.language)
                    {
                        case Language.English:
                            UI_Out.M_instance.OutputMsg("No instance, the parameters need to be reconfigured", System.Drawing.Color.Red);
                            break;
                        case Language.Chinese:
                            UI_Out.M_instance.OutputMsg("未实例，需要重新配置参数", System.Drawing.Color.Red);
                            break;
                        case Language.Japanese:
                            UI_Out.M_instance.OutputMsg("未インスタンス化、パラメータ再設定必要", System.Drawing.Color.Red);
                            break;
                        case Language.ThaiLand:
                            UI_Out.M_instance.OutputMsg("ยังไม่ได้สร้างอินสแตนซ์ ต้องกำหนดค่าพารามิเตอร์ใหม่", System.Drawing.Color.Red);
                            break;
                    }

                    return true;
                }

                // A null name (bad path) or an empty name ends the run before any image is read.
                string fileName = GenerateFileName(directoryName);
                if (string.IsNullOrEmpty(fileName))
                { return true; }
                // Cleanup runs before the write is queued. A folder created today has age 0 days
                // and always survives it.
                if (autoClear)
                    ClearFile();

                lock (_fileLock)
                {
                    // Only the format string is mapped; file names keep imageFormat as their
                    // extension.
                    string format = imageFormat == "tif" ? "tiff" : imageFormat;
                    if (imageSource == ImageSource.WindowImage)
                    {
                        // Returns null when no image window has been chosen, which leads to the
                        // message below.
                        UI_ImageWin imagedisplay = this.GetImageWindowControl();
                        if (imagedisplay != null)
                        {
                            // Replaces Image with what the window shows, including its overlays.
                            HOperatorSet.DumpWindowImage(out Image, imagedisplay.WindowHandle);

                        }
                        else
                        {
                            switch (Machine.language)
                            {
                                case Language.English:
                                    UI_Out.M_instance.OutputMsg("Please select the image window first", System.Drawing.Color.Red);
                                    break;
                                case Language.Chinese:
                                    UI_Out.M_instance.OutputMsg("请先选中图像窗口", System.Drawing.Color.Red);
                                    break;
                                case Language.Japanese:
                                    UI_Out.M_instance.OutputMsg("先に画像ウィンドウ選択", System.Drawing.Color.Red);
                                    break;
                                case Language.ThaiLand:
                                    UI_Out.M_instance.OutputMsg("เลือกหน้าต่างภาพก่อน", System.Drawing.Color.Red);
                                    break;
                            }

                            return true;
                        }
                    }
                    else
                    {
                        // Reads the linked output again so every run takes the current image. If
                        // the read fails, Image is null and the run stops here.
                        GETIMAGE();
                        // GETIMAGE sets Image to null on any failure, including a null output
                        // value.
                        if (Image == null)
                        {
                            switch (Machine.language)
                            {
                                case Language.English:
                                    UI_Out.M_instance.Output("None Image", System.Drawing.Color.Red);
                                    break;
                                case Language.Chinese:
                                    UI_Out.M_instance.Output("无图像输入", System.Drawing.Color.Red);
                                    break;
                                case Language.Japanese:
                                    UI_Out.M_instance.Output("画像入力なし", System.Drawing.Color.Red);
                                    break;
                                case Language.ThaiLand:
                                    UI_Out.M_instance.Output("ไม่มีภาพอินพุต", System.Drawing.Color.Red);
                                    break;
                            }

                            return true;
                        }
                    }
                    // In Delectsave mode the name passed here is replaced by the batch name.
                    EnqueueImageForSaving(Image, format, fileName, directoryName);
                }

                this.AddOutPutParam("模块运行状态", DataType.BOOL.ToString(), true);
                return true;
            }
            catch (Exception ex)
            {
                // Reached for errors not caught further down, for example from folder creation in
                // GenerateFileName.
                this.AddOutPutParam("模块运行状态", DataType.BOOL.ToString(), false);

                switch (Machine.language)
                {
                    case Language.English:
                        UI_Out.M_instance.Output("Module Run Fail", System.Drawing.Color.Red);
                        break;
                    case Language.Chinese:
                        UI_Out.M_instance.Output("模块运行失败", System.Drawing.Color.Red);
                        break;
                    case Language.Japanese:
                        UI_Out.M_instance.Output("モジュール実行失敗", System.Drawing.Color.Red);
                        break;
                    case Language.ThaiLand:
                        UI_Out.M_instance.Output("การทำงานโมดูลล้มเหลว", System.Drawing.Color.Red);
                        break;
                }

                Log.SaveError(ex);
                return true;
            }
        }

        /// <summary>
        /// Two modes. Batch mode collects images and queues them all once the batch is full. Normal
        /// mode queues each image at once and starts a drain at the threshold.
        /// </summary>
        private void EnqueueImageForSaving(HObject image, string format, string fileName, string directoryName)
        {
            if (Delectsave == true)
            {
                // With MaxQueueSize 3, runs 1 and 2 only cache. Run 3 empties the folder and
                // queues three files: beforimgstr + "0_0", "1_0" and "2_0", plus the extension.
                imageCache.Add(image);
                if (imageCache.Count >= MaxQueueSize)
                {
                    try
                    {
                        // A failure to empty the folder is reported, but the batch is still
                        // queued.
                        ClearDirectory(this.imageSavePath + "\\" + directoryName);
                        
                    }
                    catch (Exception ex)
                    {

                        switch (Machine.language)
                        {
                            case Language.English:
                                UI_Out.M_instance.Output("Failed to clean the folder！", System.Drawing.Color.Red);
                                break;
                            case Language.Chinese:
                                UI_Out.M_instance.Output("清理文件夹失败！", System.Drawing.Color.Red);
                                break;
                            case Language.Japanese:
                                UI_Out.M_instance.Output("フォルダクリーン失敗！", System.Drawing.Color.Red);
                                break;
                            case Language.ThaiLand:
                                UI_Out.M_instance.Output("การล้างโฟลเดอร์ล้มเหลว！", System.Drawing.Color.Red);
                                break;
                        }

                    }
                    int i = 0;
                    foreach (HObject hObject in imageCache)
                    {
                        // Batch files go into the dated folder that was just cleared, numbered
                        // from 0 on every batch.
                        fileName = this.imageSavePath + "\\" + directoryName + "\\" + beforimgstr + i + "_0." + this.imageFormat;

                        // Batch entries are not added to pendingFiles, so the later TryRemove in
                        // WriteQueuedImages finds nothing for them.
                        var queuedImage = new QueuedImage
                        {

                            image = hObject,
                            format = format,
                            fileName = fileName
                        };
                        queue.Enqueue(queuedImage);
                        i++;
                    }

                    // One drain handles the whole batch. The cache is cleared only after every
                    // image has been queued.
                    ThreadPool.QueueUserWorkItem(_ => WriteQueuedImages());
                    imageCache.Clear();
                }
            }
            else
            {
                lock (queueLockObject)
                {

                    var queuedImage = new QueuedImage
                    {

                        image = image,
                        format = format,
                        fileName = fileName
                    };
                    // Registered before it is written, so a later numbered-name search skips this
                    // name even before the file exists on disk.
                    pendingFiles.TryAdd(fileName, 0);
                    queue.Enqueue(queuedImage);
                    // With MaxQueueSize 5, the first four runs only queue, and the fifth starts a
                    // drain that writes all five.
                    if (queue.Count >= MaxQueueSize)
                    {
                        ThreadPool.QueueUserWorkItem(_ => WriteQueuedImages());
                    }
                }
            }
        }

        /// <summary>
        /// Builds the full target path and creates missing folders along the way. Returns null on a
        /// bad path and may return an empty string in GetDirectorypath batch mode.
        /// </summary>
        private string GenerateFileName(string dirName)
        {
            // 14:03:07.1234 gives "14_03_07 1234". ffff counts ten-thousandths of a second, so two
            // runs within the same 0.1 ms get the same name.
            string timeStamp = DateTime.Now.ToString("HH_mm_ss ffff");
            string fileName = string.Empty;
            if (GetDirectorypath)
            {
                string strPath = string.Empty;

                try
                {
                    // D:\img\2024\a gives D:\img\2024. If there is no backslash, the index is -1,
                    // Substring throws, and the catch returns null.
                    int index = Imagefile.LastIndexOf("\\");
                    strPath = Imagefile.Substring(0, index);
                    if (!System.IO.Directory.Exists(strPath))
                    {
                        System.IO.Directory.CreateDirectory(strPath);
                    }
                }
                catch (Exception ec)
                {

                    switch (Machine.language)
                    {
                        case Language.English:
                            UI_Out.M_instance.Output("The storage path is incorrect！", System.Drawing.Color.Red);
                            break;
                        case Language.Chinese:
                            UI_Out.M_instance.Output("存储路径有误！", System.Drawing.Color.Red);
                            break;
                        case Language.Japanese:
                            UI_Out.M_instance.Output("保存パス誤り！", System.Drawing.Color.Red);
                            break;
                        case Language.ThaiLand:
                            UI_Out.M_instance.Output("พาธจัดเก็บผิดพลาด！", System.Drawing.Color.Red);
                            break;
                    }

                    return null;
                }

                // Fixed name: every run writes to Imagefile plus the extension.
                if (Routediejia)
                {
                    fileName = Imagefile + "." + imageFormat;
                }
                else
                {
                    if (Delectsave == false)
                    {
                        if (expandTime)
                        {
                            fileName = strPath + "\\图像 " + timeStamp + "." + imageFormat;
                        }
                        else
                        {
                            // Takes the lowest number whose file is neither on disk nor pending.
                            // If 图像1 and 图像2 exist, the result is 图像3. If 1 to 9999 are all taken,
                            // the loop ends holding 图像9999.
                            if (MaxQueueSize == 1)
                            {
                                for (int i = 1; i < 10000; i++)
                                {

                                    fileName = strPath + "\\图像" + i + "." + this.imageFormat;
                                    if (!File.Exists(fileName) && !pendingFiles.ContainsKey(fileName))
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Any other queue size falls back to a time-stamped name and shows
                                // a message.
                                UI_Out.M_instance.Output("存储数量大于1", System.Drawing.Color.Red);
                                fileName = strPath + "\\图像 " + timeStamp + "." + this.imageFormat;
                            }
                        }
                    }
                }
               

            }
            else
            {
                if (this.imageSavePath == string.Empty)
                {

                    switch (Machine.language)
                    {
                        case Language.English:
                            UI_Out.M_instance.Output("Path Is None", System.Drawing.Color.Red);
                            break;
                        case Language.Chinese:
                            UI_Out.M_instance.Output("路径为空", System.Drawing.Color.Red);
                            break;
                        case Language.Japanese:
                            UI_Out.M_instance.Output("パス空", System.Drawing.Color.Red);
                            break;
                        case Language.ThaiLand:
                            UI_Out.M_instance.Output("พาธว่างเปล่า", System.Drawing.Color.Red);
                            break;
                    }

                    return null;
                }


                // Creates the root first, then the dated subfolder when one is used.
                if (!System.IO.Directory.Exists(this.imageSavePath))
                {
                    System.IO.Directory.CreateDirectory(this.imageSavePath);
                }

                if (this.autoCreateDirectory && !System.IO.Directory.Exists(this.imageSavePath + "\\" + dirName))
                {
                    System.IO.Directory.CreateDirectory(this.imageSavePath + "\\" + dirName);
                }
                if (Delectsave == false)
                {
                    if (this.expandTime)
                    {
                        fileName = this.imageSavePath + "\\" + dirName + "\\图像 " + timeStamp + "." + this.imageFormat;
                    }
                    else
                    {
                        if (MaxQueueSize == 1)
                        {
                            for (int i = 1; i < 10000; i++)
                            {

                                fileName = this.imageSavePath + "\\" + dirName + "\\图像" + i + "." + this.imageFormat;
                                if (!File.Exists(fileName) && !pendingFiles.ContainsKey(fileName))
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            UI_Out.M_instance.Output("存储数量大于1", System.Drawing.Color.Red);
                            fileName = this.imageSavePath + "\\" + dirName + "\\图像 " + timeStamp + "." + this.imageFormat;
                        }
                    }
                }
                else
                {
                    // Placeholder that only lets ExeModule go on; batch names are built in
                    // EnqueueImageForSaving.
                    fileName = "图像";
                }
            }
            return fileName;
        }

        /// <summary>
        /// Drops the pending writes and the cached images of this instance without saving them.
        /// </summary>
        internal void Clearqueue()
        {
            // 清理逻辑
            while (queue.TryDequeue(out QueuedImage queuedImage)) pendingFiles.TryRemove(queuedImage.fileName, out _);
            // The cache is emptied only here and after a full batch, so disabling the module
            // discards a partly filled batch.
            if (imageCache.Count > 0)
            {
                imageCache.Clear();
            }
        }

        /// <summary>
        /// Drains this instance's queue until it is empty. Entries without a format, a file name or
        /// an initialized image are skipped. Window dumps belong to this step and are disposed.
        /// </summary>
        private void WriteQueuedImages()
        {
            try
            {
                // Several drains can run at once. A failed TryDequeue means another drain took the
                // last entry, so this one returns.
                while (queue.Count > 0)
                {
                    if (queue.TryDequeue(out QueuedImage result))
                    {
                        try
                        {
                            if (result.format != null && result.image != null && result.image.IsInitialized() && result.fileName != null)
                            {
                                HOperatorSet.WriteImage(result.image, result.format, 0, result.fileName);
                            }
                        }
                        finally
                        {
                            // Runs even when the write throws, so numbered naming can reuse the
                            // name. The exception then goes to the outer catch and ends this
                            // drain, and the remaining entries wait for the next drain.
                            pendingFiles.TryRemove(result.fileName, out _);
                            // imageSource is read when the image is written, not when it was
                            // queued.
                            if (imageSource == ImageSource.WindowImage)
                                result.image.Dispose();
                        }
                    }
                    else return;
                }
            }
            catch (Exception ex)
            {
                switch (Machine.language)
                {
                    case Language.English:
                        UI_Out.M_instance.Output("Save Fail", System.Drawing.Color.Red);
                        break;
                    case Language.Chinese:
                        UI_Out.M_instance.Output("保存失败", System.Drawing.Color.Red);
                        break;
                    case Language.Japanese:
                        UI_Out.M_instance.Output("保存失敗", System.Drawing.Color.Red);
                        break;
                    case Language.ThaiLand:
                        UI_Out.M_instance.Output("บันทึกล้มเหลว", System.Drawing.Color.Red);
                        break;
                }

                Log.SaveError(ex);
            }
        }

        public override bool Clearmemory()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// In GetDirectorypath mode it scans two levels above Imagefile: D:\img\2024\a gives
        /// D:\img. Otherwise it scans imageSavePath. Only subfolders are aged out; files at that
        /// level are left alone.
        /// </summary>
        private void ClearFile()
        {
            try
            {
                string[] directories;
                System.DateTime now = System.DateTime.Now;
                if (GetDirectorypath)
                {
                    int index = Imagefile.LastIndexOf("\\");
                    string path = Imagefile.Substring(0, index);
                    int index1 = path.LastIndexOf("\\");
                    path = path.Substring(0, index1);

                    directories = System.IO.Directory.GetDirectories(path);
                }
                else
                {
                    directories = System.IO.Directory.GetDirectories(this.imageSavePath);
                }
                for (int i = 0; i < directories.Length; i++)
                {
                    DirectoryInfo di = new DirectoryInfo(directories[i]);
                    //创建目录的时间
                    DateTime creationTime = di.CreationTime;
                    // The age is taken from the folder's creation time, not from the files inside
                    // it.
                    if ((now - creationTime).Days > saveDays)
                    {
                        //删除当前文件夹
                        try
                        {
                            // Recursive delete. A failure is reported for that folder and the loop
                            // moves on to the next one.
                            System.IO.Directory.Delete(directories[i], true);
                        }
                        catch
                        {
                            switch (Machine.language)
                            {
                                case Language.English:
                                    UI_Out.M_instance.Output("Clear Image Fail", System.Drawing.Color.Red);
                                    break;
                                case Language.Chinese:
                                    UI_Out.M_instance.Output("清理照片失败", System.Drawing.Color.Red);
                                    break;
                                case Language.Japanese:
                                    UI_Out.M_instance.Output("画像クリーン失敗", System.Drawing.Color.Red);
                                    break;
                                case Language.ThaiLand:
                                    UI_Out.M_instance.Output("การล้างภาพถ่ายล้มเหลว", System.Drawing.Color.Red);
                                    break;
                            }

                        }


                    }

                }
            }
            catch (Exception ex)
            {
                Log.SaveError(ex);

                switch (Machine.language)
                {
                    case Language.English:
                        UI_Out.M_instance.Output("Delect Error", System.Drawing.Color.Red);
                        break;
                    case Language.Chinese:
                        UI_Out.M_instance.Output("删除有误", System.Drawing.Color.Red);
                        break;
                    case Language.Japanese:
                        UI_Out.M_instance.Output("削除誤り", System.Drawing.Color.Red);
                        break;
                    case Language.ThaiLand:
                        UI_Out.M_instance.Output("ลบผิดพลาด", System.Drawing.Color.Red);
                        break;
                }

            }
        }

        /// <summary>
        /// Counts only top-level files and shows the lost-image message whenever the count differs
        /// from MaxQueueSize, whether it is higher or lower. A missing folder is only written to
        /// the console.
        /// </summary>
        private void CheckDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Console.WriteLine("Specified directory does not exist: " + path);
                return;
            }

            // 获取目录下的所有文件
            string[] files = Directory.GetFiles(path);
            // 计算文件数量
            int fileCount = files.Length;
            if (fileCount != MaxQueueSize)
            {

                switch (Machine.language)
                {
                    case Language.English:
                        UI_Out.M_instance.Output("Less Image", System.Drawing.Color.Red);
                        break;
                    case Language.Chinese:
                        UI_Out.M_instance.Output("丢图", System.Drawing.Color.Red);
                        break;
                    case Language.Japanese:
                        UI_Out.M_instance.Output("画像欠け", System.Drawing.Color.Red);
                        break;
                    case Language.ThaiLand:
                        UI_Out.M_instance.Output("ขาดภาพ", System.Drawing.Color.Red);
                        break;
                }

            }

        }

        /// <summary>
        /// Empties the folder but keeps the folder itself. Per-item access and in-use errors go to
        /// the console. Other exceptions, such as an IOException on a subfolder, reach the catch in
        /// EnqueueImageForSaving.
        /// </summary>
        private void ClearDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Console.WriteLine("Specified directory does not exist: " + path);
                return;
            }

            // 获取目录中的所有文件和文件夹
            DirectoryInfo directoryInfo = new DirectoryInfo(path);

            // 清理文件
            foreach (FileInfo file in directoryInfo.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch (UnauthorizedAccessException)
                {
                    Console.WriteLine("No permission to delete file: " + file.FullName);
                }
                catch (IOException)
                {
                    Console.WriteLine("File is being used by another process: " + file.FullName);
                }
            }

            // 清理文件夹
            foreach (DirectoryInfo subDirectory in directoryInfo.GetDirectories())
            {
                try
                {
                    subDirectory.Delete(true); // 递归删除子目录及其内容
                }
                catch (UnauthorizedAccessException)
                {
                    Console.WriteLine("No permission to delete directory: " + subDirectory.FullName);
                }
                catch (DirectoryNotFoundException)
                {
                    Console.WriteLine("Directory not found: " + subDirectory.FullName);
                }
            }
        }

        /// <summary>
        /// Reads the linked job output into Image. If the output isn't an HObject, the cast throws,
        /// a message is shown and Image is set to null.
        /// </summary>
        public void GETIMAGE()
        {
            try
            {
                // A failed lookup throws inside this try and ends as Image being null.
                Cthread job = GetJoeName();
                if (Linkstring != null)
                {
                    // The translated name replaces the stored link itself.
                    Linkstring = Machine.TranslationStr(Linkstring);
                }
                DataType type = UI_SaveImage.Instance.linkControls1.DataType;
                sender = job.GeOutPutParamByName(Linkstring, type);
                // A null output casts without error and leaves Image null. A value of another type
                // throws and goes to the catch.
                Image = (HObject)sender;
            }
            catch
            {
                switch (Machine.language)
                {
                    case Language.English:
                        UI_Out.M_instance.Output("Get Image Fail", System.Drawing.Color.Red);
                        break;
                    case Language.Chinese:
                        UI_Out.M_instance.Output("获取图像失败", System.Drawing.Color.Red);
                        break;
                    case Language.Japanese:
                        UI_Out.M_instance.Output("画像取得失敗", System.Drawing.Color.Red);
                        break;
                    case Language.ThaiLand:
                        UI_Out.M_instance.Output("รับภาพล้มเหลว", System.Drawing.Color.Red);
                        break;
                }
                Image = null;

            }


        }

        /// <summary>
        /// Deserialization skips field initializers. Without this method the queue, the cache, the
        /// lock and sender would be null.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            // Image is not rebuilt here, because ExeModule assigns it before every use.
            queue = new System.Collections.Concurrent.ConcurrentQueue<QueuedImage>();
            imageCache = new System.Collections.Generic.List<HObject>();
            sender = new object();
            queueLockObject = new object();
        }

        
    }
}
