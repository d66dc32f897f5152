/*
 * Code-behind for the main window that, on each tab change, passes the selected tab's name to a
 * MainViewModel data context and shows or collapses four list controls to suit that tab.
 */
namespace VoyageWPF.View {
    using System.Windows;
    using System.Windows.Controls;
    using VoyageWPF.ViewModel;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : Window {
        
        public MainWindow() {
            InitializeComponent();
        }
        
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            TabControl tabControl = (TabControl)sender;
            // The tab is identified by the TabItem's Name, not its header, so the case labels
            // below must match the names given to the tab items.
            string tabName = ((TabItem)tabControl.SelectedItem).Name;
            MainViewModel viewModel = this.DataContext as MainViewModel;
            // If the DataContext is not a MainViewModel, only the view model update is skipped;
            // the visibility changes still run.
            if (viewModel != null) {
                viewModel.SelectedTabName = tabName;
            }
            // A tab name that matches no case leaves every list as the previous tab set it.
            switch (tabName)
            {
            case "Schedule":
                pointList.Visibility = Visibility.Visible;
                schedulePointList.Visibility = Visibility.Visible;
                shiftList.Visibility = Visibility.Collapsed;
                scheduleDayList.Visibility = Visibility.Collapsed;
                break;
            case "ScheduleRoute":
                pointList.Visibility = Visibility.Collapsed;
                schedulePointList.Visibility = Visibility.Visible;
                shiftList.Visibility = Visibility.Collapsed;
                scheduleDayList.Visibility = Visibility.Collapsed;
                break;
            case "ScheduleDay":
                pointList.Visibility = Visibility.Visible;
                schedulePointList.Visibility = Visibility.Visible;
                shiftList.Visibility = Visibility.Collapsed;
                scheduleDayList.Visibility = Visibility.Visible;
                break;
            }
        }
    }
}
