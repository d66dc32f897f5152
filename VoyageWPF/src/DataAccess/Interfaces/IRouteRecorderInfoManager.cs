/*
 * Declares connection state and identity for a route recorder: connect and disconnect calls, a
 * connected flag, its drive, device id, station identifier and last access time.
 */
using System;
using VoyageWPF.Model;
using VoyageWPF.Model.Enums;
using System.IO;

namespace VoyageWPF.DataAccess.Interfaces
{
    public interface IRouteRecorderInfoManager
    {
        string TestProperty { get; }

        string StationIdentifier { get; }

        uint DeviceId { get; }

        DateTime TimeLastAccessed { get; }

        bool IsConnected { get; }

        DriveInfo RouteRecorderDriveInfo { get; }

        bool ConnectToRouteRecorder();

        void DisconnectFromRouteRecorder();
    }
}
