/*
 * A window that closes itself when CloseWindowsEvent carries its own name. It also mirrors the
 * grid's selected rows into the view model's SelectedPoints each time the selection changes.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;
using VoyageWPF.ViewModel.EditViewModel;

namespace VoyageWPF.View.EditView
{
    /// <summary>
    /// Interaction logic for SelectPointInfoFromEventsView.xaml
    /// </summary>
    public partial class SelectPointInfoFromEventsView : Window
    {
        public SelectPointInfoFromEventsView()
        {
            InitializeComponent();
            // The filter lets only messages naming this view close it. The handler runs on the UI
            // thread. Passing false keeps only a weak reference, so the subscription does not keep
            // a closed window alive.
            Model.MVVMCore.EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(CloseWindow, ThreadOption.UIThread, false, CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            Close();
        }

        private bool CanCloseWindow(string str)
        {
            return str == "SelectPointInfoFromEventsView";
        }

        private void myGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = (this.DataContext as SelectPointInfoFromEventsViewModel);
            // Rebuilt from scratch each time so SelectedPoints matches the grid exactly. This
            // assumes the DataContext is that view model and every row is an EventWPFModel.
            vm.SelectedPoints.Clear();
            foreach (var item in myGrid.SelectedItems)
                {
                    vm.SelectedPoints.Add((EventWPFModel)item);
                }
        }

    }
}
