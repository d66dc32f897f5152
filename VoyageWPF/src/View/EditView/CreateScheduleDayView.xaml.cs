using System.Windows;
using System.Diagnostics.CodeAnalysis;
using static VoyageWPF.Model.MVVMCore.EventManager;
using VoyageWPF.Events;

namespace VoyageWPF.View.EditView
{
    /// <summary>
    /// Logica di interazione per CreateScheduleDayView.xaml
    /// </summary>
    public partial class CreateScheduleDayView : Window
    {
        public CreateScheduleDayView()
        {
            InitializeComponent();
            // Prism's filter runs before the handler, so CloseWindow only fires when the payload
            // names this window. keepSubscriberReferenceAlive is false, so the aggregator holds a
            // weak reference.
            EventAggregator.GetEvent<CloseWindowsEvent>().Subscribe(this.CloseWindow, Microsoft.Practices.Prism.Events.ThreadOption.UIThread, false, this.CanCloseWindow);
        }

        private void CloseWindow(string str)
        {
            this.Close();
        }

        private bool CanCloseWindow(string str)
        {
            // The match is exact and case-sensitive.
            return str == "CreateScheduleDayView";//Restituisce true se l'oggetto che viene passato come parametro è quello relativo alla stessa finestra.
        }
    }
}
