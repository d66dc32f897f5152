using System.Windows.Controls;
using VoyageWPF.ViewModel;

namespace VoyageWPF.View
{
    /// <summary>
    /// Interaction logic for ScheduleDayView.xaml
    /// </summary>
    public partial class ScheduleDayView : UserControl
    {
        public ScheduleDayView()
        {
            InitializeComponent();
            // The view model draws on this view's timeline, handed over whenever the view is shown.
            Loaded += (sender, e) =>
            {
                var viewModel = DataContext as ScheduleDayViewModel;
                if (viewModel == null) return;
                // The setter loads the day when a database is open.
                viewModel.TimeLine = timeLine;
            };
        }
    }
}
