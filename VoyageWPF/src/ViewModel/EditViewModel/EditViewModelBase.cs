using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Events;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EditViewModel
{
    /// <summary>
    /// Base of the edit dialogs. OK and Cancel close the window named by viewName through
    /// CloseWindowsEvent; only OK sets IsNormalClosed, and only when CanOk allows it, so the
    /// caller takes the edited values over after a normal close only.
    /// </summary>
    public abstract class EditViewModelBase : ViewModelBase
    {
        private readonly string _viewName;

        protected EditViewModelBase(IEventAggregator eventAggregator, string viewName)
            : base(eventAggregator)
        {
            _viewName = viewName;
            OkCommand = new RelayCommand(okExecute, it => CanOk());
            CancelCommand = new RelayCommand(it => closeWindow());
        }

        public bool IsNormalClosed { get; private set; }

        public ICommand OkCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        protected virtual bool CanOk()
        {
            return true;
        }

        /// <summary>
        /// Runs on OK before the window closes.
        /// </summary>
        protected virtual void OnOk()
        {
        }

        private void okExecute(object obj)
        {
            OnOk();
            IsNormalClosed = true;
            closeWindow();
        }

        private void closeWindow()
        {
            EventAggregator.GetEvent<CloseWindowsEvent>().Publish(_viewName);
        }
    }
}
