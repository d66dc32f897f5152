/*
 * Closes this window when a CloseWindowsEvent carrying the string "CurrentTimeEditView" is
 * published on the shared event aggregator; other strings are filtered out.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.Events;

namespace VoyageWPF.View.EditView
{
    /// <summary>
    /// Interaction logic for CurrentTimeEditView.xaml
    /// </summary>
    public partial class CurrentTimeEditView : Window
    {
        public CurrentTimeEditView()
        {
            InitializeComponent();
            // The handler runs on the UI thread, and false keeps only a weak reference to this
            // window.
            Model.MVVMCore.EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(CloseWindow,ThreadOption.UIThread,false,CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            Close();
        }

        private bool CanCloseWindow(string str)
        {
            return str == "CurrentTimeEditView";
        }
    }
}
