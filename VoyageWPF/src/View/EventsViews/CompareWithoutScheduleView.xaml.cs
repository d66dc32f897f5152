using System.Windows;

namespace VoyageWPF.View.EventsViews
{
    /// <summary>
    /// Загрузки транспортного модуля и их события, без сравнения с графиком.
    /// </summary>
    public partial class CompareWithoutScheduleView : Window
    {
        public CompareWithoutScheduleView()
        {
            InitializeComponent();
        }
    }
}
