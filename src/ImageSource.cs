using System.Windows.Forms;
using System.Collections.Concurrent;
using Kintai.VisionCore;
using Ookii.Dialogs.WinForms;


namespace ZenviNo {
    /// <summary>
    /// Selects which image gets saved.
    /// </summary>
    enum ImageSource {
        InputImage,
        /// <summary>
        /// Saves the displayed view, overlays included.
        /// </summary>
        WindowImage,
    }
}
