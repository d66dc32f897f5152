using System.Windows.Controls;

namespace VoyageWPF.View
{
    /// <summary>
    /// Stations and their facilities; its DataContext is the FacilityViewModel that MainWindow
    /// shows.
    /// </summary>
    public partial class FacilityView : UserControl
    {
        public FacilityView()
        {
            InitializeComponent();
        }
    }
}
