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
            // The view model draws on this view's timeline, handed over whenever the view is shown.
            Loaded += (sender, e) =>
            {
                var viewModel = DataContext as ShiftViewModel;
                if (viewModel == null) return;
                viewModel.TimeLine = timeLine;
                if (DBManager.IsConnected) viewModel.InitializeData();
            };
        }
    }
}
