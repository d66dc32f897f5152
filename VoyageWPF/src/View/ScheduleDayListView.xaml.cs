using System.Windows.Controls;

namespace VoyageWPF.View
{
    /// <summary>
    /// Interaction logic for ScheduleDayListView.xaml
    /// </summary>
    public partial class ScheduleDayListView : UserControl
    {
        public ScheduleDayListView()
        {
            InitializeComponent();
        }
    }
}
