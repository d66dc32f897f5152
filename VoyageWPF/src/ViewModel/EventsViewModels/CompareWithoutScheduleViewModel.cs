/*
 * Builds a list of recorder files that have at least one event, ordered newest first, and shows
 * the events of the selected file as one time-ordered list. The constructor filters and sorts the
 * files, then preselects the first one. Selecting a file rebuilds Events from its EventModels and
 * NewEventModels, sorted by RecTime. A null selection gives an empty list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism;
using VoyageWPF.DataAccess;
using VoyageWPF.Model;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.ViewModel.EventsViewModels
{
    class CompareWithoutScheduleViewModel : ViewModelBase
    {
        #region Fields=========================================================================
        public ObservableCollection<FileInfoModel> FileInfoList
        {
            get;
            set;
        }

        private FileInfoModel _selectedFileInfo;
        #endregion=============================================================================
        public CompareWithoutScheduleViewModel()
        {
            // Only files whose AllEvents is non-empty are kept; sortFileInfoList depends on this,
            // since Last() throws on an empty sequence.
            FileInfoList = new ObservableCollection<FileInfoModel>(RouteRecorderDevicesManager.Instance.FileInfoItems.Where(it => it.AllEvents.Any()));
            sortFileInfoList();
            // Null when no file qualifies, in which case the setter gives an empty Events list.
            SelectedFileInfo = FileInfoList.FirstOrDefault();
        }
        
        public FileInfoModel SelectedFileInfo
        {
            get
            {
                return _selectedFileInfo;
            }
            set
            {
                _selectedFileInfo = value;
                if (_selectedFileInfo == null)
                {
                    Events = new ObservableCollection<EventWPFModel>();
                    RaisePropertyChanged(() => Events);
                    return;
                }
                Events = new ObservableCollection<EventWPFModel>(_selectedFileInfo.EventModels);
                Events.AddRange(_selectedFileInfo.NewEventModels);
                // Replaced again, not sorted in place, so the merged collection is only a staging
                // step and the bound view sees only the sorted instance.
                Events = new ObservableCollection<EventWPFModel>(Events.OrderBy(it => it.RecTime));
                RaisePropertyChanged(() => Events);
            }
        }

        public ObservableCollection<EventWPFModel> Events
        {
            get;
            set;
        }

        private void sortFileInfoList()
        {
            // Descending by the RecTime of each file's last AllEvents entry: files ending at 10:00
            // and 12:00 come out as 12:00, 10:00. No change notice is raised for FileInfoList, so
            // a binding made before this runs would keep the old instance.
            FileInfoList = new ObservableCollection<FileInfoModel>(FileInfoList.OrderByDescending(it => it.AllEvents.Last().RecTime));
        }
    }
}
