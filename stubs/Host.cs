// Stand-in for the machine-vision host program that loads the step (not part of this project):
// only the members the step calls, plain enough for it to run.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HalconDotNet;

namespace VisionIOIDLC.Plugin.ZenviNo
{
    public enum DataType
    {
        BOOL,
        IMAGE,
    }

    public enum Language
    {
        English,
        Chinese,
        Japanese,
        ThaiLand,
    }

    public static class Machine
    {
        public static Language language = Language.Chinese;

        /// <summary>
        /// The host translates link texts between its languages; here the text comes back as is.
        /// </summary>
        public static string TranslationStr(string text)
        {
            return text;
        }
    }

    public static class Log
    {
        public static void SaveError(Exception ex)
        {
            Console.Error.WriteLine(ex);
        }
    }

    /// <summary>
    /// The host's message pane: each line goes to standard output.
    /// </summary>
    public class UI_Out
    {
        public static UI_Out M_instance = new UI_Out();

        public void Output(string message, Color color)
        {
            Console.WriteLine(message);
        }

        public void OutputMsg(string message, Color color)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The host's tool pane; its job tree names the job that a new step joins.
    /// </summary>
    public class UI_Tool
    {
        public static UI_Tool M_instance = new UI_Tool();
        public TreeView jobView = new TreeView();
    }

    /// <summary>
    /// A job's image window, showing one image.
    /// </summary>
    public class UI_ImageWin : PictureBox
    {
        public IntPtr WindowHandle
        {
            get { return Handle; }
        }

        public void DispImage(HObject image)
        {
            Image = image.bitmap;
        }
    }

    /// <summary>
    /// A job of the host, found by name, holding the outputs of its steps.
    /// </summary>
    public class Cthread
    {
        private static readonly Dictionary<string, Cthread> jobs = new Dictionary<string, Cthread>();
        public readonly Dictionary<string, object> outputs = new Dictionary<string, object>();
        public UI_ImageWin imageWin;

        public Cthread(string name)
        {
            jobs[name] = this;
        }

        public static Cthread FindJobByName(string name)
        {
            jobs.TryGetValue(name, out Cthread job);
            return job;
        }

        /// <summary>
        /// The link text of the job's image output: the name of its first image output.
        /// </summary>
        public string GetoneImage()
        {
            foreach (KeyValuePair<string, object> output in outputs)
            {
                if (output.Value is HObject)
                {
                    return output.Key;
                }
            }
            return string.Empty;
        }

        public object GeOutPutParamByName(string name, DataType type)
        {
            outputs.TryGetValue(name, out object value);
            return value;
        }
    }

    [Serializable]
    public class ModuleParam
    {
        public bool IsUse = true;
    }

    /// <summary>
    /// Base of every step. The step belongs to the job selected in the job tree when it was created.
    /// </summary>
    [Serializable]
    public abstract class ToolBase
    {
        public ModuleParam ModuleParam = new ModuleParam();
        private readonly string jobName = UI_Tool.M_instance.jobView.SelectedNode?.Text;

        public abstract bool ExeModule();

        public abstract bool Clearmemory();

        public Cthread GetJoeName()
        {
            return Cthread.FindJobByName(jobName);
        }

        public void AddOutPutParam(string name, string type, object value)
        {
            GetJoeName().outputs[name] = value;
        }

        public UI_ImageWin GetImageWindowControl()
        {
            return GetJoeName()?.imageWin;
        }
    }
}

namespace Kintai.VisionCore
{
    using VisionIOIDLC.Plugin.ZenviNo;

    /// <summary>
    /// Stand-in for the host's link picker: shows the linked output's text and its data type.
    /// </summary>
    public class LinkControls : TextBox
    {
        public DataType DataType { get; set; }
    }
}
