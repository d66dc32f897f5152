using System.Windows.Controls;
using VoyageWPF.DB;
using VoyageWPF.ViewModel;

namespace VoyageWPF.View
{
    /// <summary>
    /// Interaction logic for ShiftView.xaml
    /// </summary>
    public partial class ShiftView : UserControl
    {
        public ShiftView()
        {
            InitializeComponent();
            // The view model draws on this view's timeline, handed over once, when the view gets
            // its view model: before its buttons first ask the commands, which read the timeline,
            // and not again each time its tab is shown, which would redraw it from the model.
            DataContextChanged += (sender, e) =>
            {
                var viewModel = e.NewValue as ShiftViewModel;
                if (viewModel == null) return;
                viewModel.TimeLine = timeLine;
                if (DBManager.IsConnected) viewModel.InitializeData();
            };
        }
    }
}
