using System.IO;
using System.Collections.Generic;
using System.Linq;
using MSCompactDBModel;
using Model.Repository;
using Model.Repository.Interfaces;
using Model.Repository.Implementation;
using VoyageWPF.DB;
using VoyageWPF.Model;
using VoyageWPF.Model.Mappers;
using VoyageWPF.View.EditView;
using VoyageWPF.ViewModel;
using System;

namespace VoyageWPF.DataAccess
{
    public class RouteRecorderDevicesManager
    {
        private const string EXTENTION = ".BIN";
        private const int REC_SIZE = 16;

        IFileInfoRepository     _fileInfoRepository = null;
        IEventModelRepository   _eventModelRepository = null;

        private static RouteRecorderDevicesManager _instance;

        /// <summary>
        /// Created on first access. Every caller shares this one instance and its FileInfoItems.
        /// </summary>
        public static RouteRecorderDevicesManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RouteRecorderDevicesManager();
                }
                return _instance;
            }
        }

        private RouteRecorderDevicesManager()
        { }

        public bool IsConnected { get; set; }
        public bool IsDBDataRead { get; set; }

        public List<FileInfoModel> FileInfoItems { get; set; }


        public void ReadData()
        {
            _fileInfoRepository = new FileInfoRepository(DBManager.VoyageEntities);
            _eventModelRepository = new EventModelRepository(DBManager.VoyageEntities);

            initializeData();
            IsDBDataRead = true;
        }

        /// <summary>
        /// Loading data from routerecorder
        /// </summary>
        /// <param name="path">Path to route recorder folder</param>
        public void ReadDeviceData(string path)
        {
            _fileInfoRepository = new FileInfoRepository(DBManager.VoyageEntities);
            _eventModelRepository = new EventModelRepository(DBManager.VoyageEntities);

            // The filename match ignores case.
            var files = Directory.GetFiles(path).Where(it => it.ToUpper().Contains(EXTENTION));
            
            // Reloads FileInfoItems from the database, which discards any unsaved new events from
            // an earlier read.
            initializeData();
            IsDBDataRead = true;
            FileInfoModel newFileInfoModel;
            foreach (var file in files)
            {
                //if file exist in database
                newFileInfoModel = FileInfoItems.FirstOrDefault(it => it.PersonalNumMR == Path.GetFileNameWithoutExtension(file));
                if (newFileInfoModel == null)
                {
                    //create new file info
                    newFileInfoModel = new FileInfoModel();
                    newFileInfoModel.PersonalNumMR = Path.GetFileNameWithoutExtension(file);
                    FileInfoItems.Add(newFileInfoModel);
                }
                readFileInfoEvents(file, newFileInfoModel);
                // Changes are committed after each file, so files already processed stay saved if
                // a later file fails.
                DBManager.SaveChanges();
            }
            // Runs once after all files are read, so at most one dialog covers every file.
            changeActualDateTime();
        }

        /// <summary>
        /// Get FileInfoModel that has newEventModels and fileInfo.MassStoreTime == maximal
        /// </summary>
        /// <returns></returns>
        public FileInfoModel GetLatestFileInfoWithNewRecords()
        {
            // FileInfoItems is null until ReadData or ReadDeviceData has run.
            if (FileInfoItems == null)
            {
                return null;
            }

            IEnumerable<FileInfoModel> filesWithEvents = FileInfoItems.Where(it => it.NewEventModels.Any());
            if (filesWithEvents.Any())
            {
                // OrderBy is stable, so among equal MassStoreTime values the last one in list
                // order wins.
                return filesWithEvents.OrderBy(it => it.MassStoreTime).Last();
            }
            return null;
        }

        public FileInfoModel GetLatestFileInfo()
        {
            if (FileInfoItems == null)
            {
                return null;
            }

            //search with events from route recorder bin file
            var filesWithEvents = FileInfoItems.Where(it => it.NewEventModels.Any()).ToList();
            if (filesWithEvents.Any())
            {
                return filesWithEvents.OrderBy(it => it.MassStoreTime).Last();
            }
            else
            {
                //search with events from database
                filesWithEvents = FileInfoItems.Where(it => it.EventModels.Any()).ToList();
                if (filesWithEvents.Any())
                {
                    return filesWithEvents.OrderBy(it => it.MassStoreTime).Last();
                }
            }
            return null;
        }

        private void initializeData()
        {
            FileInfoItems = _fileInfoRepository.GetAll().Select(it => it.FileInfoToModel()).ToList();
        }

        /// <summary>
        /// Read events with tags.
        /// Read from the last record.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileInfoModel"></param>
        private void readFileInfoEvents(string filePath, FileInfoModel fileInfoModel)
        {
            if (File.Exists(filePath))
            {
                using (BinaryReader reader = new BinaryReader(File.Open(filePath, FileMode.Open, FileAccess.Read)))
                {
                    //reading fileinfo
                    fileInfoModel.ReadData(reader, Path.GetFileNameWithoutExtension(filePath));

                    //позиция в файле из которой будем начинать читать события и сохранять на Server
                    long startPosition = 0;
                    //reading events
                    if (fileInfoModel.StartReadAfter != -1)
                    {
                        long? lastDBRecNum = fileInfoModel.StartReadAfter;
                        // The newest stored event takes priority over StartReadAfter, which is
                        // used only while the file has no stored events yet.
                        if(fileInfoModel.EventModels.Any())
                            lastDBRecNum = fileInfoModel.EventModels.Last().RecNumber;
                        startPosition = binarySearchInStream(reader, fileInfoModel, lastDBRecNum.Value);

                        // обнаружили что все записи с базы
                        if (startPosition == -1)
                        {
                            return;
                        }
                        else // начинаем читать после последней записи с базы
                        {
                            // Record k starts after the 16-byte header, so k = 40 seeks to offset
                            // 40 * 16 + 16 = 656.
                            reader.BaseStream.Seek(startPosition * REC_SIZE + 16, SeekOrigin.Begin);
                        }
                    }

                    // читаем записи файла
                    for (int i = 0; i < ((reader.BaseStream.Length - 16) / REC_SIZE - startPosition); i++)
                    {
                        //read event
                        EventWPFModel eventModel = new EventWPFModel();
                        eventModel.ReadData(reader, fileInfoModel, RouteRecorderInfoManager.Instance.InfoFile);
                        if(eventModel.CheckCrc())
                            fileInfoModel.NewEventModels.Add(eventModel);
                    }
                }
            }
        }

        private long binarySearchInStream(BinaryReader reader, FileInfoModel fileInfoModel, long lastDBRecNum)
        {
            // если стрим пустой
            if (reader.BaseStream.Length == 16)
            {
                return -1;
            }

            // берем первую и последниюю записи с входного (файла устройства)
            long firstValue = getFirstRecord(reader, fileInfoModel).RecNumber;
            long lastValue = getLastRecord(reader, fileInfoModel).RecNumber;

            // если последняя записть с устройства с таким же RecNum как в базе - то обновлений нет
            if (lastDBRecNum == lastValue)
            {
                return -1;
            }

            // последняя запись с базы  больше последней записи с устройства
            if (lastDBRecNum > lastValue)
            {
                return -1;
            }

            // последняя запись с базы меньше первой записи с устройства т.е. есть новые записи
            if (lastDBRecNum < firstValue)
            {
                return 0;
            }

            // The bounds are pages: page p lies at offset p * 16, the record p - 1 after the
            // header. The last page is newer than the stored record.
            firstValue = 1;
            lastValue = reader.BaseStream.Length / REC_SIZE - 1;
            //Ei = P1+(P2-P1)/2*E -1
            var currentPage = firstValue + (lastValue - firstValue) / 2;
            while (firstValue < lastValue)
            {
                reader.BaseStream.Seek(currentPage * REC_SIZE, SeekOrigin.Begin);

                //Читаем запись
                EventWPFModel eventModel = new EventWPFModel();
                eventModel.ReadData(reader, fileInfoModel, RouteRecorderInfoManager.Instance.InfoFile);

                //проверяем на целосность записи: a damaged record hands the probe on to the next one
                var isWhole = eventModel.CheckCrc();
                if (!isWhole && currentPage < lastValue)
                {
                    currentPage += 1;
                }
                else
                {
                    if (isWhole && eventModel.RecNumber == lastDBRecNum)
                    {
                        return currentPage;
                    }

                    // не найдено искомого элемента
                    if (currentPage == 0)
                    {
                        return currentPage;
                    }

                    // A probe newer than the target, or damaged up to the upper bound, pulls the
                    // upper bound down to the middle page: damaged records there are read again
                    // and skipped. An older one pushes the lower bound past the probe.
                    if (!isWhole || eventModel.RecNumber > lastDBRecNum)
                    {
                        lastValue = firstValue + (lastValue - firstValue) / 2;
                    }
                    else
                    {
                        firstValue = currentPage + 1;
                    }
                    currentPage = firstValue + (lastValue - firstValue) / 2;
                }
            }
            // No record has the stored number: reading starts at the first newer one.
            return firstValue - 1;
        }

        private EventWPFModel getFirstRecord(BinaryReader reader, FileInfoModel fileInfoModel)
        {
            EventWPFModel eventModel = new EventWPFModel();
            reader.BaseStream.Seek(16, SeekOrigin.Begin);
            eventModel.ReadData(reader, fileInfoModel, RouteRecorderInfoManager.Instance.InfoFile);
            return eventModel;
        }

        /// <summary>
        /// Get the last event
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="fileInfoModel"></param>
        /// <returns></returns>
        private EventWPFModel getLastRecord(BinaryReader reader, FileInfoModel fileInfoModel)
        {
            EventWPFModel eventModel = new EventWPFModel();
            reader.BaseStream.Seek(reader.BaseStream.Length - REC_SIZE, SeekOrigin.Begin);
            eventModel.ReadData(reader, fileInfoModel, RouteRecorderInfoManager.Instance.InfoFile);
            return eventModel;
        }


        public void SaveNewEventsChanges(bool isSaveAs)
        {
            _fileInfoRepository = new FileInfoRepository(DBManager.VoyageEntities);
            for (int i = 0; i < FileInfoItems.Count; i++)
            {
                FileInfoModel fileInfo = FileInfoItems[i];

                // The first save of a newly read file records its last new record number. The next
                // import then searches from there instead of reading the file from the start.
                if (fileInfo.StartReadAfter == -1 && fileInfo.IsNew && fileInfo.NewEventModels.Count > 0)
                {
                    fileInfo.StartReadAfter = fileInfo.NewEventModels.Last().RecNumber;
                }

                //save file info
                _fileInfoRepository.Save(fileInfo.FileInfoModelToEntity());
                // The file info is committed before its events are inserted.
                DBManager.SaveChanges();
                //save events
                DataAccessManager.InsertEvents(fileInfo.NewEventModels.Select(it => it.EventModelToEnity()).ToList());

                //save only new events and clear them
                if (!isSaveAs)
                {
                    if (fileInfo.NewEventModels.Any())
                    {
                        fileInfo.EventModels.AddRange(fileInfo.NewEventModels);
                        fileInfo.NewEventModels.Clear();
                    }
                }
            }

            DBManager.SaveChanges();
        }
        /// <summary>
        /// Both ends of the range are inclusive. Unselected files are skipped entirely, including
        /// the StartReadAfter update.
        /// </summary>
        public void SaveNewEventsChangesByRange(DateTime dateFrom, DateTime dateBy, bool isSaveAs)
        {
            _fileInfoRepository = new FileInfoRepository(DBManager.VoyageEntities);
            for (int i = 0; i < FileInfoItems.Count; i++)
            {
                FileInfoModel fileInfo = FileInfoItems[i];
                if (!fileInfo.IsSelected)
                {
                    continue;
                }
                // The new events in the range: a save without Save As stores them and takes them from
                // the new ones.
                var newInRange = fileInfo.NewEventModels.Where(it => it.RecTime >= dateFrom && it.RecTime <= dateBy).ToList();
                if (fileInfo.StartReadAfter == -1 && fileInfo.IsNew && newInRange.Count > 0)
                {
                    fileInfo.StartReadAfter = newInRange.Last().RecNumber;
                }

                //save file info
                _fileInfoRepository.Save(fileInfo.FileInfoModelToEntity());
                DBManager.SaveChanges();
                //save events
                var data = newInRange.Select(it => it.EventModelToEnity()).ToList();
                // Save-as writes every event in the range, not only the newly read ones.
                if (isSaveAs)
                {
                    data = fileInfo.AllEvents.Where(it => it.RecTime >= dateFrom && it.RecTime <= dateBy).Select(it => it.EventModelToEnity()).ToList();
                }
                DataAccessManager.InsertEvents(data);

                //save only new events in the range and take them from the new ones
                if (!isSaveAs)
                {
                    if (fileInfo.NewEventModels.Any())
                    {
                        fileInfo.EventModels.AddRange(newInRange);
                        fileInfo.NewEventModels.RemoveAll(newInRange.Contains);
                    }
                }
            }

            DBManager.SaveChanges();
        }

        /// <summary>
        /// This uses the repositories created by ReadData or ReadDeviceData, so one of those must
        /// run first.
        /// </summary>
        public void SaveAllChanges()
        {
            foreach (FileInfoModel fileInfo in FileInfoItems)
            {
                _fileInfoRepository.Save(fileInfo.FileInfoModelToEntity());
                foreach (EventWPFModel eventModel in fileInfo.EventModels)
                {
                    _eventModelRepository.Update(eventModel.EventModelToEnity());
                }
                foreach (EventWPFModel eventModel in fileInfo.NewEventModels)
                {
                    _eventModelRepository.Save(eventModel.EventModelToEnity());
                }
            }
            DBManager.SaveChanges();
        }
        public void SaveEventsChanges(IEnumerable<EventWPFModel> events)
        {
            foreach (var changedModel in events)
            {
                _eventModelRepository.Update(changedModel.EventModelToEnity());
            }
            DBManager.SaveChanges();
        }

        private void changeActualDateTime()
        {
            if (FileInfoItems.Any(it => it.NewEventModels.Any()))
            {
                // The dialog is shown only when at least one file has new events.
                CurrentTimeEditView currDtView = new CurrentTimeEditView();
                currDtView.DataContext = new VoyageWPF.ViewModel.EditViewModel.CurrentTimeEditViewModel(VoyageWPF.Model.MVVMCore.EventManager.EventAggregator);
                // ShowDialog blocks, so the date change below runs only after the user closes the
                // dialog.
                currDtView.ShowDialog();
            }

            // Only newly read events are shifted. Stored events keep their dates.
            foreach (FileInfoModel fileInfo in FileInfoItems)
            {
                foreach (EventWPFModel eventModel in fileInfo.NewEventModels)
                {
                    eventModel.ChangeEventDateToActual();
                }
            }
        }
    }
}
