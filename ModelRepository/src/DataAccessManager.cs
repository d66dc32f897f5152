/*
 * Loads a SQL Server Compact database file into static in-memory lists and writes event rows back
 * to it. Initialize opens a connection and fills one DataSet with four tables, each renamed after
 * its query. It then maps the rows into objects and links each event and facility to its related
 * objects by id. The connection and DataSet are shared static state, so the other methods depend
 * on Initialize having run first.
 */
using MSCompactDBModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;

namespace Model.Repository
{
    public static class DataAccessManager
    {
        /// <summary>
        /// Created by Initialize and reused by TrancateEventsTables and InsertEvents, which open
        /// and close it around each call.
        /// </summary>
        private static SqlCeConnection _connection;
        /// <summary>
        /// Holds the tables from the latest Initialize, under the names the Get methods look up.
        /// </summary>
        private static DataSet _dbData;
        private static List<FileInfo> _fileInfos;
        private static List<EventModel> _events;
        private static List<Facility> _facilities;
        private static List<StationInfo> _stationInfos;

        public static List<FileInfo> FileInfos { get => _fileInfos; set => _fileInfos = value; }
        public static List<EventModel> EventModels { get => _events; set => _events = value; }
        public static List<Facility> Facilities { get => _facilities; set => _facilities = value; }
        public static List<StationInfo> StationInfos { get => _stationInfos; set => _stationInfos = value; }

        /// <summary>
        /// The file of the last Initialize that read it to the end.
        /// </summary>
        public static string FilePath { get; private set; }

        public static void Initialize(string path)
        {
            var conString = $"Data Source={path}; Password=<DB_PASSWORD>; Persist Security Info=True;";
            _connection = new SqlCeConnection { ConnectionString = conString };
            _connection.Open();
            try
            {
                _dbData = new DataSet();

                // The table name passed here must match the one the matching Get method reads.
                _dbData = ReadDataBaseExecute(_dbData, "select * from EventModel", "EventModels");

                _dbData = ReadDataBaseExecute(_dbData, "select * from FileInfo", "FileInfos");

                _dbData = ReadDataBaseExecute(_dbData, "select * from Facility", "Facilities");

                _dbData = ReadDataBaseExecute(_dbData, "select * from StationInfo", "StationInfos");

                // This order is required: GetFacilities links to StationInfos, and GetEvents links
                // to FileInfos and Facilities, so a list built too late would be null or still
                // hold the previous file's objects.
                GetFileInfos();

                GetStationInfos();

                GetFacilities();

                GetEvents();
            }
            finally
            {
                _connection.Close();
            }
            // Reached only when every read and mapping succeeded, so a failed call leaves FilePath
            // at the previous file.
            FilePath = path;
        }

        /// <summary>
        /// Removes every row from the EventModel table in the file; the in-memory EventModels list
        /// keeps the old events until Initialize runs again.
        /// </summary>
        public static void TrancateEventsTables()
        {
            _connection.Open();

            try
            {
                var c = new SqlCeCommand("DELETE FROM EventModel", _connection);
                c.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// Each event is inserted by its own command, with no transaction. If one insert throws,
        /// the rows already inserted stay and the rest are skipped. An empty list only opens and
        /// closes the connection.
        /// </summary>
        public static void InsertEvents(List<EventModel> events)
        {
            _connection.Open();

            try
            {
                foreach (var eventModel in events)
                {
                    using (var cmd = _connection.CreateCommand())
                    {
                        cmd.CommandText = "INSERT INTO EventModel(Id,RecNum,RecTime,MarkId,FileInfoId,FacilityId) VALUES(@param1,@param2,@param3,@param4,@param5,@param6)";
                        cmd.Parameters.AddWithValue("@param1", eventModel.Id);
                        cmd.Parameters.AddWithValue("@param2", eventModel.RecNum);
                        cmd.Parameters.AddWithValue("@param3", eventModel.RecTime);
                        cmd.Parameters.AddWithValue("@param4", eventModel.MarkId);
                        cmd.Parameters.AddWithValue("@param5", eventModel.FileInfoId);
                        // A null passed to AddWithValue is not sent as a database NULL, so a
                        // missing facility is passed as DBNull.Value.
                        if (eventModel.FacilityId == null)
                            cmd.Parameters.AddWithValue("@param6", DBNull.Value);
                        else
                        {
                            cmd.Parameters.AddWithValue("@param6", eventModel.FacilityId);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                _connection.Close();
            }
        }

        public static void GetEvents()
        {
            EventModels = new List<EventModel>();
            // Nullable columns are read as Guid? or DateTime?; a non-nullable Field read throws if
            // its column holds NULL.
            EventModels = _dbData.Tables["EventModels"].AsEnumerable()
                .Select(row => new EventModel
                {
                    Id = row.Field<Guid>("ID"),
                    FacilityId = row.Field<Guid?>("FacilityId"),
                    RecNum = row.Field<long>("RecNum"),
                    RecTime = row.Field<DateTime>("RecTime"),
                    MarkId = row.Field<string>("MarkId"),
                    ScheduleActualStart = row.Field<DateTime?>("ScheduleActualStart"),
                    ScheduleActualEndTime = row.Field<DateTime?>("ScheduleActualEndTime"),
                    FileInfoId = row.Field<Guid>("FileInfoId")
                }).ToList();

            foreach (var eventModel in EventModels)
            {
                eventModel.FileInfo = FileInfos.FirstOrDefault(it => it.Id == eventModel.FileInfoId);
                // A null FacilityId matches no facility, so Facility stays null, as it does for an
                // unknown id.
                eventModel.Facility = Facilities.FirstOrDefault(it => it.Id == eventModel.FacilityId);
            }
        }

        public static void GetFileInfos()
        {
            FileInfos = new List<FileInfo>();
            FileInfos = _dbData.Tables["FileInfos"].AsEnumerable()
                .Select(row => new FileInfo
                {
                    Id = row.Field<Guid>("ID"),
                    VoyageTime = row.Field<long>("VoyageTime"),
                    MassStoreTime = row.Field<long>("MassStoreTime"),
                    PersonalNumTM = row.Field<string>("PersonalNumTM"),
                    PersonalNumRM = row.Field<string>("PersonalNumRM"),
                    LastRecordNum = row.Field<long>("LastRecordNum"),
                    StartReadAfter = row.Field<long>("StartReadAfter"),
                    Description = row.Field<string>("Description")
                }).ToList();
        }

        /// <summary>
        /// Needs StationInfos built first; a null or unknown StationInfoId leaves StationInfo null.
        /// </summary>
        public static void GetFacilities()
        {
            Facilities = new List<Facility>();
            Facilities = _dbData.Tables["Facilities"].AsEnumerable()
                .Select(row => new Facility
                {
                    Id = row.Field<Guid>("ID"),
                    Name = row.Field<string>("Name"),
                    Description = row.Field<string>("Description"),
                    StationInfoId = row.Field<Guid?>("StationInfoId")
                }).ToList();

            foreach (var facility in Facilities)
                facility.StationInfo = StationInfos.FirstOrDefault(it => it.Id == facility.StationInfoId);
        }

        public static void GetStationInfos()
        {
            StationInfos = new List<StationInfo>();
            StationInfos = _dbData.Tables["StationInfos"].AsEnumerable()
                .Select(row => new StationInfo
                {
                    Id = row.Field<Guid>("ID"),
                    Name = row.Field<string>("Name")
                }).ToList();
        }

        /// <summary>
        /// Fill without a table name writes into the adapter's default table. Renaming the newest
        /// table after each fill makes the next fill create a new table instead of merging into
        /// this one. For example, after the first call the DataSet holds EventModels; the second
        /// Fill adds table index 1, which is renamed FileInfos.
        /// </summary>
        private static DataSet ReadDataBaseExecute(DataSet dataSet, string selectStr, string tableName)
        {
            var dataAdapter = new SqlCeDataAdapter { SelectCommand = new SqlCeCommand(selectStr, _connection) };
            dataAdapter.Fill(dataSet);
            dataSet.Tables[dataSet.Tables.Count - 1].TableName = tableName;
            return dataSet;
        }
    }
}
