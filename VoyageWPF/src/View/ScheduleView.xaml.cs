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
            // The view model draws on this view's timeline, handed over once, when the view gets
            // its view model: before its buttons first ask the commands, which read the timeline,
            // and not again each time its tab is shown, which would redraw it from the model.
            DataContextChanged += (sender, e) =>
            {
                var viewModel = e.NewValue as ScheduleViewModel;
                if (viewModel == null) return;
                viewModel.TimeLine = timeLine;
                if (DBManager.IsConnected) viewModel.InitializeData();
            };
        }
    }
}
