/*
 * Checks the database layer end to end. The test copies the Example.dbt template to a temporary
 * file and writes a station, a facility, two file records and two events through the SQL Compact
 * classes. It then reads them back with DataAccessManager, inserts two more events, one of them
 * without a facility, and finally truncates the event tables. DataAccessManager.Initialize is
 * called again after each write, before its collections are checked.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Model.Repository;
using MSCompactDBModel;
using Xunit;

namespace Tests
{
    public class DataAccessManagerTests
    {
        private static void Execute(SqlCeConnection connection, string sql, params object[] values)
        {
            var command = new SqlCeCommand(sql, connection);
            for (var i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            command.ExecuteNonQuery();
        }

        [Fact]
        public void EventsAreStoredAndReadBack()
        {
            // A fresh copy under a unique name keeps the shipped Example.dbt unchanged, and
            // separate runs do not share one file.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dbt");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.dbt"), path);
            Guid station = Guid.NewGuid(), facility = Guid.NewGuid(), file1 = Guid.NewGuid(), file2 = Guid.NewGuid();
            var time = new DateTime(2024, 5, 6, 7, 8, 9);
            var connection = new SqlCeConnection { ConnectionString = $"Data Source={path}; Password=x;" };
            connection.Open();
            Execute(connection, "INSERT INTO StationInfo(Id,Name) VALUES(@p0,@p1)", station, "Station");
            Execute(connection, "INSERT INTO Facility(Id,Name,Description,StationInfoId) VALUES(@p0,@p1,@p2,@p3)", facility, "Facility", null, station);
            // Both file records get identical values, so only their Ids tell them apart. The later
            // FileInfo.Id assertions rely on that.
            foreach (var file in new[] { file1, file2 })
                Execute(connection, "INSERT INTO FileInfo(Id,VoyageTime,MassStoreTime,PersonalNumTM,PersonalNumRM,LastRecordNum,StartReadAfter) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                    file, 100L, 200L, "TM", "RM", 2L, 0L);
            // Only A1 sets ScheduleActualStart, and only A1's read-back is checked for it. B2
            // belongs to the second file.
            Execute(connection, "INSERT INTO EventModel(Id,RecNum,RecTime,MarkId,FileInfoId,FacilityId,ScheduleActualStart) VALUES(@p0,@p1,@p2,@p3,@p4,@p5,@p6)", Guid.NewGuid(), 1L, time, "A1", file1, facility, time);
            Execute(connection, "INSERT INTO EventModel(Id,RecNum,RecTime,MarkId,FileInfoId,FacilityId) VALUES(@p0,@p1,@p2,@p3,@p4,@p5)", Guid.NewGuid(), 2L, time, "B2", file2, facility);
            connection.Close();

            // The assertions expect navigation properties filled from the stored Ids: the
            // facility's StationInfo, and each event's FileInfo and Facility.
            DataAccessManager.Initialize(path);
            Assert.Equal(2, DataAccessManager.FileInfos.Count);
            Assert.Equal("Station", DataAccessManager.Facilities.Single().StationInfo.Name);
            var first = DataAccessManager.EventModels.Single(e => e.MarkId == "A1");
            Assert.Equal(new object[] { 1L, time, time, file1, "Facility" }, new object[] { first.RecNum, first.RecTime, first.ScheduleActualStart, first.FileInfo.Id, first.Facility.Name });
            Assert.Equal(file2, DataAccessManager.EventModels.Single(e => e.MarkId == "B2").FileInfo.Id);

            var noFacility = new EventModel { Id = Guid.NewGuid(), RecNum = 3, RecTime = time.AddMinutes(1), MarkId = "C3", FileInfoId = file2 };
            DataAccessManager.InsertEvents(new List<EventModel>
            {
                new EventModel { Id = Guid.NewGuid(), RecNum = 4, RecTime = time, MarkId = "D4", FileInfoId = file1, FacilityId = facility },
                noFacility
            });
            // Initialize is called again so that the inserted rows are read back: 2 stored plus 2
            // inserted gives 4.
            DataAccessManager.Initialize(path);
            Assert.Equal(4, DataAccessManager.EventModels.Count);
            // noFacility was inserted without a FacilityId, so both its FacilityId and its
            // Facility must come back null.
            var read = DataAccessManager.EventModels.Single(e => e.Id == noFacility.Id);
            Assert.Equal(new object[] { 3L, noFacility.RecTime, "C3", file2, null, null }, new object[] { read.RecNum, read.RecTime, read.MarkId, read.FileInfo.Id, read.FacilityId, read.Facility });
            Assert.Equal("Facility", DataAccessManager.EventModels.Single(e => e.MarkId == "D4").Facility.Name);

            // After truncation and a fresh read there are no events, while the file records stay,
            // so FileInfos still counts 2.
            DataAccessManager.TrancateEventsTables();
            DataAccessManager.Initialize(path);
            Assert.Empty(DataAccessManager.EventModels);
            Assert.Equal(2, DataAccessManager.FileInfos.Count);
            File.Delete(path);
        }
    }
}
