/*
 * Backs a dialog listing file entries; OK marks a normal close and publishes the close request.
 */
using System.Collections.Generic;
using System.Windows.Input;
using VoyageWPF.Events;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace PointMLite.ViewModel
{
    class SelectedFileInfoViewModel:ViewModelBase
    {
        public SelectedFileInfoViewModel(IEnumerable<FileInfoModel> files)
        {
            // Copies the sequence, so later changes to the source do not show here; null input
            // throws.
            FileInfoModels = new List<FileInfoModel>(files);
            OkButtonCommand = new RelayCommand(OkButtonCommandExecute);
        }

        public bool IsNormalClosed { get; set; }
        private List<FileInfoModel> _fileInfoModels;
        public List<FileInfoModel> FileInfoModels
        {
            get { return _fileInfoModels; }
            set { _fileInfoModels = value; }
        }
        public ICommand WindowClosed { get; set; }
        public ICommand OkButtonCommand { get; set; }

        private void OkButtonCommandExecute(object obj)
        {
            // Set before publishing, so code reading it after the window closes can tell OK from
            // other closes.
            IsNormalClosed = true;
            EventManager.EventAggregator.GetEvent<CloseWindowsEvent>().Publish("SelectedFileInfoView");
        }
    }
}
