/*
 * Finds a removable drive whose root holds the info file, reads that file's record and checks its
 * checksum, then keeps track of whether the drive is still reachable. One shared instance is
 * created lazily on first access to Instance. RouteRecorderDriveInfo and InfoFile get values only
 * from ConnectToRouteRecorder. Reading IsConnected re-checks the drive each time and forgets it
 * once it is no longer ready.
 */
using System;
using System.IO;
using VoyageWPF.Common;

namespace VoyageWPF.DataAccess
{
    public class RouteRecorderInfoManager
    {
        private const string INFO_FILE_NAME = "Info.inf";

        private static RouteRecorderInfoManager _instance;

        private ITimerModel _timerModel;

        private DriveInfo _routeRecorderDriveInfo;

        private InfoFileRecord _infoFileRecord;

        private bool _isConnected;

        private RouteRecorderInfoManager() 
        {
            _timerModel = new TimerModel();
        }

        public static RouteRecorderInfoManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RouteRecorderInfoManager();
                }
                return _instance;
            }
        }   

        public DriveInfo RouteRecorderDriveInfo { 
            get 
            {
                return _routeRecorderDriveInfo;
            }
        }

        public InfoFileRecord InfoFile 
        { 
            get 
            {
                return _infoFileRecord;
            }
        }

        /// <summary>
        /// The getter can change state: it may clear the remembered drive before returning.
        /// </summary>
        public bool IsConnected 
        { 
            get 
            {
                checkIsConnected();
                return _isConnected;
            }
            set
            {
                _isConnected = value;
            }
        }

        public bool ConnectToRouteRecorder() 
        {
            // If a drive is remembered but not ready, this fails at once and does not scan the
            // other drives.
            if (_routeRecorderDriveInfo != null && !_routeRecorderDriveInfo.IsReady) 
            {
                IsConnected = false;
                return false;
            }
            else 
            {
                // Reached when no drive is remembered or the remembered one is ready; the first
                // ready removable drive with the file at its root is chosen.
                DriveInfo[] drives = DriveInfo.GetDrives();
                foreach (DriveInfo drive in drives)
                {
                    if (drive.DriveType == DriveType.Removable &&
                        drive.IsReady)
                    {
                        var filePath = Path.Combine(drive.RootDirectory.FullName, INFO_FILE_NAME);
                        if (File.Exists(filePath))
                        {
                            _routeRecorderDriveInfo = drive;
                            // If this throws, the drive has already been stored while IsConnected
                            // stays false, and the exception reaches the caller.
                            initializeRecorderTime();
                            IsConnected = true;
                            return true;
                        }
                    }
                }
                IsConnected = false;
                return false;
            }
        }

        /// <summary>
        /// This only ever clears the state; true is set only by ConnectToRouteRecorder.
        /// </summary>
        private void checkIsConnected() 
        {
            if (_routeRecorderDriveInfo == null)
            {
                _isConnected = false;
            }
            else 
            {
                if (!_routeRecorderDriveInfo.IsReady) 
                {
                    _routeRecorderDriveInfo = null;
                    _isConnected = false;
                }
            }
        }

        private void initializeRecorderTime()
        {
            try
            {
                // A new record replaces the old one before reading, so it remains set even when
                // reading or the checksum check fails.
                _infoFileRecord = new InfoFileRecord();
                _infoFileRecord.ReadData(Path.Combine(_routeRecorderDriveInfo.RootDirectory.FullName, INFO_FILE_NAME));
                if (!_infoFileRecord.CheckCrc())
                {
                    throw new System.Exception("Запись повреждена. Неверная контрольная сумма.");
                }                
            }
            catch (System.Exception)
            {
                IsConnected = false;
                throw new System.Exception("Ошибка при чтении файла из транспортного модуля");
            }
        }
    }
}
