-- Schema of the schedule database (Example.dbt is this schema, empty, as a SQLite file:
--   sqlite3 Example.dbt < Schema.sql). Tables and columns match MSModel.ssdl.

CREATE TABLE DateRecord (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Date datetime NOT NULL,
    RepeateRuleId uniqueidentifier NOT NULL,
    CONSTRAINT FK_DateRecord_0 FOREIGN KEY (RepeateRuleId) REFERENCES RepeateRule (Id)
);

CREATE TABLE EventModel (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    RecNum bigint NOT NULL,
    RecTime datetime NOT NULL,
    MarkId nvarchar(50) NOT NULL,
    ScheduleActualStart datetime,
    ScheduleActualEndTime datetime,
    FileInfoId uniqueidentifier NOT NULL,
    FacilityId uniqueidentifier,
    CONSTRAINT FK_EventModel_0 FOREIGN KEY (FacilityId) REFERENCES Facility (Id),
    CONSTRAINT FK_EventModel_1 FOREIGN KEY (FileInfoId) REFERENCES FileInfo (Id)
);

CREATE TABLE Facility (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(256) NOT NULL,
    Description nvarchar(4000),
    StationInfoId uniqueidentifier,
    CONSTRAINT FK_Facility_0 FOREIGN KEY (StationInfoId) REFERENCES StationInfo (Id)
);

CREATE TABLE FileInfo (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    VoyageTime bigint NOT NULL,
    MassStoreTime bigint NOT NULL,
    PersonalNumTM nvarchar(50) NOT NULL,
    PersonalNumRM nvarchar(50) NOT NULL,
    LastRecordNum bigint NOT NULL,
    StartReadAfter bigint,
    Description nvarchar(4000)
);

CREATE TABLE PointDictionary (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    MarkId nvarchar(50) NOT NULL,
    PointName nvarchar(256) NOT NULL
);

CREATE TABLE PointInfo (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    MarkId nvarchar(50) NOT NULL,
    FacilityId uniqueidentifier NOT NULL,
    CONSTRAINT FK_PointInfo_0 FOREIGN KEY (FacilityId) REFERENCES Facility (Id)
);

CREATE TABLE PointInScheduleDay (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ScheduleDayId uniqueidentifier NOT NULL,
    MarkId nvarchar(50) NOT NULL,
    StartFromInSeconds bigint NOT NULL,
    EndToInSeconds bigint NOT NULL,
    CONSTRAINT FK_PointInScheduleDay_0 FOREIGN KEY (ScheduleDayId) REFERENCES ScheduleDay (Id)
);

CREATE TABLE RepeateRule (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    IsMonday bit NOT NULL,
    IsTuesday bit NOT NULL,
    IsWednesday bit NOT NULL,
    IsThursday bit NOT NULL,
    IsFriday bit NOT NULL,
    IsSaturday bit NOT NULL,
    IsSunday bit NOT NULL,
    Name nvarchar(256) NOT NULL,
    ScheduleDayId uniqueidentifier NOT NULL,
    CONSTRAINT FK_ScheduleDayRepeateRule1 FOREIGN KEY (ScheduleDayId) REFERENCES ScheduleDay (Id)
);

CREATE TABLE Schedule (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(256) NOT NULL,
    Description nvarchar(4000),
    DurationInSeconds bigint NOT NULL,
    FacilityId uniqueidentifier NOT NULL,
    CONSTRAINT FK_Schedule_0 FOREIGN KEY (FacilityId) REFERENCES Facility (Id)
);

CREATE TABLE ScheduleDay (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(256) NOT NULL,
    Description nvarchar(4000),
    FacilityId uniqueidentifier NOT NULL,
    StartFromInSeconds bigint,
    CONSTRAINT FK_ScheduleDay_0 FOREIGN KEY (FacilityId) REFERENCES Facility (Id)
);

CREATE TABLE ScheduleDayRepeateRule (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    RepateRuleId uniqueidentifier NOT NULL,
    ScheduleDayId uniqueidentifier NOT NULL,
    CONSTRAINT FK_ScheduleDayRepeateRule_0 FOREIGN KEY (ScheduleDayId) REFERENCES ScheduleDay (Id),
    CONSTRAINT FK_ScheduleDayRepeateRule_1 FOREIGN KEY (RepateRuleId) REFERENCES RepeateRule (Id)
);

CREATE TABLE ScheduleInScheduleDay (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    StartFromInSeconds bigint NOT NULL,
    ScheduleDayId uniqueidentifier NOT NULL,
    ScheduleId uniqueidentifier NOT NULL,
    CONSTRAINT FK_ScheduleInScheduleDay_0 FOREIGN KEY (ScheduleId) REFERENCES Schedule (Id),
    CONSTRAINT FK_ScheduleInScheduleDay_1 FOREIGN KEY (ScheduleDayId) REFERENCES ScheduleDay (Id)
);

CREATE TABLE ScheduleInShift (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    StartFromInSeconds bigint NOT NULL,
    ScheduleId uniqueidentifier NOT NULL,
    ShiftId uniqueidentifier NOT NULL,
    CONSTRAINT FK_ScheduleInShift_0 FOREIGN KEY (ShiftId) REFERENCES Shift (Id),
    CONSTRAINT FK_ScheduleInShift_1 FOREIGN KEY (ScheduleId) REFERENCES Schedule (Id)
);

CREATE TABLE SchedulePoint (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    ScheduleId uniqueidentifier NOT NULL,
    MarkId nvarchar(50) NOT NULL,
    PointName nvarchar(256) NOT NULL,
    StartFromInSeconds bigint NOT NULL,
    EndToInSeconds bigint NOT NULL,
    CONSTRAINT FK_SchedulePoint_0 FOREIGN KEY (ScheduleId) REFERENCES Schedule (Id)
);

CREATE TABLE Shift (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(256) NOT NULL,
    Description nvarchar(4000),
    DurationInSeconds bigint NOT NULL,
    FacilityId uniqueidentifier NOT NULL,
    CONSTRAINT FK_Shift_0 FOREIGN KEY (FacilityId) REFERENCES Facility (Id)
);

CREATE TABLE ShiftInScheduleDay (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    StartFromInSeconds bigint NOT NULL,
    SheduleDayId uniqueidentifier NOT NULL,
    ShiftId uniqueidentifier NOT NULL,
    CONSTRAINT FK_ShiftInScheduleDay_0 FOREIGN KEY (ShiftId) REFERENCES Shift (Id),
    CONSTRAINT FK_ShiftInScheduleDay_1 FOREIGN KEY (SheduleDayId) REFERENCES ScheduleDay (Id)
);

CREATE TABLE StationInfo (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(256) NOT NULL
);
