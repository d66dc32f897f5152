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
            // The view model draws on this view's timeline, handed over once, when the view gets
            // its view model: before its buttons first ask the commands, which read the timeline,
            // and not again each time its tab is shown, which would redraw it from the model.
            DataContextChanged += (sender, e) =>
            {
                var viewModel = e.NewValue as ScheduleDayViewModel;
                if (viewModel == null) return;
                // The setter loads the day when a database is open.
                viewModel.TimeLine = timeLine;
            };
        }
    }
}
