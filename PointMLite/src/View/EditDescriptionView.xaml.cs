/*
 * Closes this description-editing window when a close request naming it arrives through the shared
 * event aggregator.
 */
namespace PointMLite.View
{
    using System;
    using System.Windows;
    using VoyageWPF.Model.MVVMCore;
    using VoyageWPF.Events;
    using PointMLite.ViewModel;
    using Microsoft.Practices.Prism.Events;
    using EventManager = VoyageWPF.Model.MVVMCore.EventManager;

    /// <summary>
    /// EditDescriptionView.xaml 的交互逻辑
    /// </summary>
    public partial class EditDescriptionView : Window
    {
        public EditDescriptionView()
        {
            InitializeComponent();

            // 关闭窗口
            EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().
                Subscribe(CloseWindow, ThreadOption.UIThread, false, CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            this.Close();
        }

        /// <summary>
        /// Filter for the subscription: only the payload "EditDescriptionView", which the edit view
        /// model's buttons publish, reaches CloseWindow, and any other payload is ignored.
        /// </summary>
        private bool CanCloseWindow(string str)
        {
            return str == "EditDescriptionView";
        }
    }
}
