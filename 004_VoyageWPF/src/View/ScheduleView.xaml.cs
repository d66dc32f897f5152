using System.Windows.Controls;
using VoyageWPF.DB;
using VoyageWPF.ViewModel;

namespace VoyageWPF.View
{
    /// <summary>
    /// Interaction logic for ScheduleView.xaml
    /// </summary>
    public partial class ScheduleView : UserControl
    {
        public ScheduleView()
        {
            InitializeComponent();
            // The view model draws on this view's timeline, handed over whenever the view is shown.
            Loaded += (sender, e) =>
            {
                var viewModel = DataContext as ScheduleViewModel;
                if (viewModel == null) return;
                viewModel.TimeLine = timeLine;
                if (DBManager.IsConnected) viewModel.InitializeData();
            };
        }
    }
}
