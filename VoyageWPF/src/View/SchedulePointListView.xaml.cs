using System.Windows.Controls;

namespace VoyageWPF.View
{
    /// <summary>
    /// Interaction logic for SchedulePointListView.xaml
    /// </summary>
    public partial class SchedulePointListView : UserControl
    {
        public SchedulePointListView()
        {
            InitializeComponent();
        }
    }
}
