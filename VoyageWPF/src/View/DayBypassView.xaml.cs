using System.Windows.Controls;

namespace VoyageWPF.View
{
    /// <summary>
    /// Interaction logic for DayBypassView.xaml
    /// </summary>
    public partial class DayBypassView : UserControl
    {
        public DayBypassView()
        {
            InitializeComponent();
        }
    }
}
