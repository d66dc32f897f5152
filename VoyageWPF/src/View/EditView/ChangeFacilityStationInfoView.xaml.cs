/*
 * Code-behind for a window that closes itself when a CloseWindowsEvent carrying its own name is
 * published on the shared event aggregator.
 */
using Microsoft.Practices.Prism.Events;
using System;
using System.Windows;
using System.Windows.Controls;
using VoyageWPF.Events;
using VoyageWPF.ViewModel;

namespace VoyageWPF.View.EditView
{
    /// <summary>
    /// Interaction logic for ChangeFacilityStationInfoView.xaml
    /// </summary>
    public partial class ChangeFacilityStationInfoView : Window
    {
        public ChangeFacilityStationInfoView()
        {
            this.InitializeComponent();
            // Runs the handler on the UI thread so Close is legal, holds this subscriber weakly,
            // and filters out every other window's name.
            Model.MVVMCore.EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(this.CloseWindow, ThreadOption.UIThread,
                    false, this.CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            this.Close();
        }

        private bool CanCloseWindow(string str)
        {
            return str == "ChangeFacilityStationInfoView";
        }
    }
}
