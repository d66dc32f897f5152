/*
 * Window that closes itself when the shared close-windows event carries its own name.
 */
using Microsoft.Practices.Prism.Events;
using System;
using System.Windows;
using System.Windows.Controls;
using VoyageWPF.Events;
using VoyageWPF.Model.MVVMCore;
using EventManager = VoyageWPF.Model.MVVMCore.EventManager;

namespace PointMLite.View
{
    /// <summary>
    /// Логика взаимодействия для SelectedFileInfoView.xaml
    /// </summary>
    public partial class SelectedFileInfoView : Window
    {
        public SelectedFileInfoView()
        {
            InitializeComponent();
            // The handler runs on the UI thread and is held by weak reference, so the subscription
            // alone does not keep the window alive.
            EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(CloseWindow,
                ThreadOption.UIThread, false, CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            this.Close();
        }

        private bool CanCloseWindow(string str)
        {
            // Other names are ignored, and a match closes every open instance of this window.
            return str == "SelectedFileInfoView";
        }
    }
}
