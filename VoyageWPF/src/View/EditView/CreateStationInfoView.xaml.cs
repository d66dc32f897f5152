using Microsoft.Practices.Prism.Events;
using System.Windows;
using VoyageWPF.Events;

namespace VoyageWPF.View.EditView
{
    /// <summary>
    /// Interaction logic for CreateStationInfoView.xaml
    /// </summary>
    public partial class CreateStationInfoView : Window
    {
        public CreateStationInfoView()
        {
            InitializeComponent();
            // Closes on the UI thread when the view model publishes this window's name.
            Model.MVVMCore.EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(CloseWindow, ThreadOption.UIThread, false, CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            Close();
        }

        private bool CanCloseWindow(string str)
        {
            return str == "CreateStationInfoView";
        }
    }
}
