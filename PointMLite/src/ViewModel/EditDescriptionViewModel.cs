/*
 * Holds the ID and description being edited in the description dialog, and closes that dialog
 * through the event aggregator. Both buttons publish the same "EditDescriptionView" payload that
 * the view filters on. Only OK with a non-empty description sets IsNormalClosed, so a reader of
 * that flag can tell a usable edit from a cancel.
 */
namespace PointMLite.ViewModel
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Events;
    using PointMLite.View;
    using VoyageWPF.Events;
    using VoyageWPF.Model.MVVMCore;
    using EventManager = VoyageWPF.Model.MVVMCore.EventManager;

    class EditDescriptionViewModel : ViewModelBase
    {
        private bool _isNormalClosed;
        private string _id;
        private string _description;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="id"></param>
        /// <param name="description"></param>
        public EditDescriptionViewModel(string id, string description)
        {
            this.BreakButtonCommand = new RelayCommand(breakCommandExecute);
            this.OkButtonCommand = new RelayCommand(okButtonExecute);

            this.ID = id;
            // A null description becomes an empty string, so the dialog starts with blank text
            // instead of null.
            this.Description = description == null ? "" : description;
            // Starts false, and within this class only okButtonExecute sets it to true.
            this.IsNormalClosed = false;
        }

        public bool IsNormalClosed
        {
            get
            {
                return _isNormalClosed;
            }

            set
            {
                _isNormalClosed = value;
            }
        }

        public string ID
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        public ICommand BreakButtonCommand { get; set; }

        private void breakCommandExecute(object obj)
        {
            // 关闭窗口
            EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().
                        Publish("EditDescriptionView");
        }

        public ICommand OkButtonCommand { get; set; }

        /// <summary>
        /// With a null or empty description the flag stays false, so OK closes the dialog exactly
        /// as the break button does.
        /// </summary>
        private void okButtonExecute(object obj)
        {
            // 非空文本才变更数据
            if (!string.IsNullOrEmpty(this.Description))
                this.IsNormalClosed = true;

            // 关闭窗口
            EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().
                        Publish("EditDescriptionView");
        }
    }
}
