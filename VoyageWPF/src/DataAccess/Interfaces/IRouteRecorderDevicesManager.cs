/*
 * Declares what a route recorder device manager offers: two read calls, one given a drive root
 * path, a read-state flag, saves of event changes by date range or by list, a device write that
 * reports success, and the loaded file entries.
 */
using System;
using System.Collections.Generic;
using VoyageWPF.Model;
using VoyageWPF.Model.Enums;

namespace VoyageWPF.DataAccess.Interfaces
{
    public interface IRouteRecorderDevicesManager
    {
        void ReadDeviceData(string driveletter);

        void ReadData();

        bool IsDBDataRead { get; }

        void SaveNewEventsChangesByRange(DateTime fromDate, DateTime toDate, bool isSaveAs);

        bool WriteSectorAndFormatingDeviceInfoToRouteRecorder();

        List<FileInfoModel> FileInfoItems { get; }

        void SaveEventsChanges(List<EventWPFModel> events);
    }
}
