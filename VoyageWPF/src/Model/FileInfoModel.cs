using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DifferenceEngine;

namespace VoyageWPF.Model
{
    /// <summary>
    /// One recorder file (its *.BIN file name is PersonalNumMR) with the events stored in the
    /// database (EventModels, by record number) and those newly read from the device
    /// (NewEventModels) that are not saved yet.
    /// </summary>
    public partial class FileInfoModel : INotifyPropertyChanged
    {
        public FileInfoModel()
        {
            // A file new to the database has not been read from any record yet.
            Id = Guid.NewGuid();
            IsNew = true;
            StartReadAfter = -1;
            EventModels = new List<EventWPFModel>();
            NewEventModels = new DiffList<EventWPFModel>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id { get; set; }

        public long VoyageTime { get; set; }

        public long MassStoreTime { get; set; }

        public string PersonalNumTM { get; set; }

        public string PersonalNumMR { get; set; }

        public long LastRecordNum { get; set; }

        /// <summary>
        /// The record number after which the next import reads; -1 until the first save.
        /// </summary>
        public long StartReadAfter { get; set; }

        public string Description { get; set; }

        public bool IsNew { get; set; }

        /// <summary>
        /// Whether a save keeps the file's new events; on until PointMLite's file choice clears it.
        /// </summary>
        public bool IsSelected { get; set; } = true;

        public Guid? ProbabilityFacilityId { get; set; }

        public List<EventWPFModel> EventModels { get; set; }

        public DiffList<EventWPFModel> NewEventModels { get; set; }

        /// <summary>
        /// Stored events, then new ones.
        /// </summary>
        public IEnumerable<EventWPFModel> AllEvents
        {
            get { return EventModels.Concat(NewEventModels); }
        }

        /// <summary>
        /// The description, or the file name when the file has none.
        /// </summary>
        public string ViewDescription
        {
            get { return string.IsNullOrEmpty(Description) ? PersonalNumMR : Description; }
        }

        /// <summary>
        /// Stored and new events whose time lies in the range, both ends included.
        /// </summary>
        public List<EventWPFModel> GetEventsByDateRange(DateTime fromDate, DateTime toDate)
        {
            return AllEvents.Where(it => it.RecTime >= fromDate && it.RecTime <= toDate).ToList();
        }

        public void UpdateViewDescription()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ViewDescription)));
        }
    }
}
