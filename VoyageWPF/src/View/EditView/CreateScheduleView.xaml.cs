/*
 * Dialog window that closes itself when a CloseWindowsEvent names it: the filter picks out its own
 * name, and the handler then closes the window on the UI thread.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Events;

namespace VoyageWPF.View.EditView
{
    /// <summary>
    /// Interaction logic for CreateScheduleView.xaml
    /// </summary>
    public partial class CreateScheduleView : Window
    {
        public CreateScheduleView()
        {
            InitializeComponent();
            // Closes only when CreateScheduleViewModel's OkCommand names this window.
            Model.MVVMCore.EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(CloseWindow, ThreadOption.UIThread, false, CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            Close();
        }

        private bool CanCloseWindow(string str)
        {
            // The match is exact and case-sensitive, so renaming the window without the published
            // name leaves it open.
            return str == "CreateScheduleView";
        }
    }
}
