using System.Windows.Controls;

namespace VoyageWPF.View
{
    /// <summary>
    /// Interaction logic for ShiftListView.xaml
    /// </summary>
    public partial class ShiftListView : UserControl
    {
        public ShiftListView()
        {
            InitializeComponent();
        }
    }
}
