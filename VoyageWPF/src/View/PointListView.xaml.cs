using System.Windows.Controls;

namespace VoyageWPF.View
{
    /// <summary>
    /// The points of the selected facility; its DataContext is the PointListViewModel that MainWindow
    /// shows.
    /// </summary>
    public partial class PointListView : UserControl
    {
        public PointListView()
        {
            InitializeComponent();
        }
    }
}
