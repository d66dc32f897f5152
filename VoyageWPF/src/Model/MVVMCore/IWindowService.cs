using System.Windows;

namespace VoyageWPF.Model.MVVMCore
{
    /// <summary>
    /// Shows view content in a window, either modeless or as a modal dialog.
    /// </summary>
    public interface IWindowService
    {
        /// <summary>
        /// This method shows the window
        /// and returns immediately.
        /// </summary>
        void Show(string title, FrameworkElement content);
        /// <summary>
        /// Modal window, shows and waits for the window
        /// to close, and returns the dialog result, if any.
        /// </summary>
        /// <returns>null or a boolean dialog result</returns>
        bool? ShowDialog(string title, FrameworkElement content);
    }
}
