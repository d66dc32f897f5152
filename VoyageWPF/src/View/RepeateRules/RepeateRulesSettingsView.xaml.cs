/*
 * Settings window that closes itself when a CloseWindowsEvent carries its name; any other name
 * published on the shared aggregator fails the filter and leaves it open.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Events;

namespace VoyageWPF.View.RepeateRules
{
    /// <summary>
    /// Interaction logic for RepeateRulesSettingsView.xaml
    /// </summary>
    public partial class RepeateRulesSettingsView : Window
    {
        public RepeateRulesSettingsView()
        {
            InitializeComponent();
            // Closes once RepeateRulesSettingsViewModel has saved the rule.
            Model.MVVMCore.EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(CloseWindow, ThreadOption.UIThread, false, CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            // The argument is not read here, since the filter has already checked it.
            Close();
        }

        private bool CanCloseWindow(string str)
        {
            return str == "RepeateRulesSettingsView";
        }
    }
}
