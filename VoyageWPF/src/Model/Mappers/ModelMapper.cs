/*
 * Converts database rows to the program's models and back, field by field. Reading starts at a
 * facility or a recorder file and walks down through the entity's related rows, building a new
 * model object for every row it meets. Writing takes one model and builds one new entity, whose
 * foreign keys come from the model's own ids or from the models it refers to. Times of day and
 * durations travel as seconds, and model fields that have no column stay at their defaults.
 */
using System;
using System.Linq;
using MSCompactDBModel;

namespace VoyageWPF.Model.Mappers
{
    /// <summary>
    /// Copies between the entities of the database and the models. An entity is mapped with the
    /// entities it holds (a facility with its day plans, a day plan with its charts, routes,
    /// points and rules); a model is mapped to its own row only, the rows it holds being saved
    /// by their own repositories.
    /// </summary>
    public static class ModelMapper
    {
        #region Recorder files and events

        public static FileInfoModel FileInfoToModel(this FileInfo entity)
        {
            // The object initializer runs after the constructor, so NewEventModels keeps its empty
            // list and IsSelected keeps its true from FileInfoModel. A null StartReadAfter in the
            // store reads as -1, the same as a file that was never saved.
            return new FileInfoModel
            {
                Id = entity.Id,
                VoyageTime = entity.VoyageTime,
                MassStoreTime = entity.MassStoreTime,
                PersonalNumTM = entity.PersonalNumTM,
                PersonalNumMR = entity.PersonalNumRM,
                LastRecordNum = entity.LastRecordNum,
                StartReadAfter = entity.StartReadAfter ?? -1,
                Description = entity.Description,
                IsNew = false,
                // The import goes on after the last stored record, so they are kept in record order.
                EventModels = entity.EventModel.Select(eventModelToModel).OrderBy(it => it.RecNumber).ToList()
            };
        }

        public static FileInfo FileInfoModelToEntity(this FileInfoModel model)
        {
            // Only the file's own row is built: the events in EventModels and NewEventModels are
            // not part of this entity and are saved through EventModelToEnity. A StartReadAfter of
            // -1 is written as -1, which FileInfoToModel reads back unchanged.
            return new FileInfo
            {
                Id = model.Id,
                VoyageTime = model.VoyageTime,
                MassStoreTime = model.MassStoreTime,
                PersonalNumTM = model.PersonalNumTM,
                PersonalNumRM = model.PersonalNumMR,
                LastRecordNum = model.LastRecordNum,
                StartReadAfter = model.StartReadAfter,
                Description = model.Description
            };
        }

        /// <summary>
        /// Used only by FileInfoToModel. IsNew stays false, unlike events filled by ReadData, and
        /// FacilityName and ScheduleIndex are left unset.
        /// </summary>
        private static EventWPFModel eventModelToModel(EventModel entity)
        {
            return new EventWPFModel
            {
                Id = entity.Id,
                RecNumber = entity.RecNum,
                RecTime = entity.RecTime,
                MarkId = entity.MarkId,
                FileInfoId = entity.FileInfoId,
                FacilityId = entity.FacilityId,
                ScheduleActualStartTime = entity.ScheduleActualStart,
                ScheduleActualEndTime = entity.ScheduleActualEndTime
            };
        }

        public static EventModel EventModelToEnity(this EventWPFModel model)
        {
            // The matched schedule window is stored with the event, so a later load shows the same
            // CrossingTime. DiffStatus, IsNew, FacilityName and ScheduleIndex have no column and
            // are lost.
            return new EventModel
            {
                Id = model.Id,
                RecNum = model.RecNumber,
                RecTime = model.RecTime,
                MarkId = model.MarkId,
                FileInfoId = model.FileInfoId,
                FacilityId = model.FacilityId,
                ScheduleActualStart = model.ScheduleActualStartTime,
                ScheduleActualEndTime = model.ScheduleActualEndTime
            };
        }

        #endregion

        #region Stations, facilities and points

        public static StationInfoModel StationInfoToModel(StationInfo entity)
        {
            return new StationInfoModel { Id = entity.Id, Name = entity.Name };
        }

        public static StationInfo StationInfoModelToEntity(StationInfoModel model)
        {
            return new StationInfo { Id = model.Id, Name = model.Name };
        }

        public static FacilityModel FacilityToModel(Facility entity)
        {
            // The model is built before its day plans so that each day plan, and every chart and
            // route inside it, can be given this same object as its facility.
            var model = new FacilityModel
            {
                Id = entity.Id,
                Name = entity.Name,
                Description = entity.Description,
                StationInfoId = entity.StationInfoId
            };
            // Each day plan maps its charts and routes anew, so a route used by two day plans
            // becomes two ScheduleModel objects with the same Id; such models match by Id, not by
            // reference.
            model.ScheduleDayModels = entity.ScheduleDay.Select(it => scheduleDayToModel(it, model)).ToList();
            return model;
        }

        public static Facility FacilityModelToEntity(FacilityModel model)
        {
            // The day plans are not copied; ScheduleDayModelToEntity writes each one with its
            // facility's Id.
            return new Facility
            {
                Id = model.Id,
                Name = model.Name,
                Description = model.Description,
                StationInfoId = model.StationInfoId
            };
        }

        public static PointInfoModel PointInfoToModel(this PointInfo entity)
        {
            return new PointInfoModel { Id = entity.Id, MarkId = entity.MarkId, FacilityId = entity.FacilityId };
        }

        public static PointInfo PointInfoModelToEntity(this PointInfoModel model)
        {
            return new PointInfo { Id = model.Id, MarkId = model.MarkId, FacilityId = model.FacilityId };
        }

        #endregion

        #region Routes and charts

        /// <summary>
        /// Route points keep their offsets in seconds. Duration comes back in whole seconds because
        /// ScheduleModelToEntity truncates it: 10 min 30.7 s is stored as 630 and read back as
        /// 00:10:30.
        /// </summary>
        public static ScheduleModel ScheduleToModel(this Schedule entity, FacilityModel facilityModel)
        {
            return new ScheduleModel
            {
                Id = entity.Id,
                Name = entity.Name,
                Description = entity.Description,
                Duration = TimeSpan.FromSeconds(entity.DurationInSeconds),
                FacilityModel = facilityModel,
                SchedulePoints = entity.SchedulePoint.Select(it => new SchedulePointModel
                {
                    Id = it.Id,
                    ScheduleId = it.ScheduleId,
                    MarkId = it.MarkId,
                    StartTime = it.StartFromInSeconds,
                    EndTime = it.EndToInSeconds
                }).ToList()
            };
        }

        public static Schedule ScheduleModelToEntity(this ScheduleModel model)
        {
            // FacilityModel must be set, because the foreign key is taken from it. The route's
            // points are saved separately through SchedulePointModelToEntity.
            return new Schedule
            {
                Id = model.Id,
                Name = model.Name,
                Description = model.Description,
                DurationInSeconds = (long)model.Duration.TotalSeconds,
                FacilityId = model.FacilityModel.Id
            };
        }

        public static SchedulePoint SchedulePointModelToEntity(this SchedulePointModel model)
        {
            // PointName stores the point's MarkDescription as it is at the moment of the save;
            // ScheduleToModel does not read it back.
            return new SchedulePoint
            {
                Id = model.Id,
                ScheduleId = model.ScheduleId,
                MarkId = model.MarkId,
                PointName = model.MarkDescription,
                StartFromInSeconds = model.StartTime,
                EndToInSeconds = model.EndTime
            };
        }

        public static ShiftModel ShiftToModel(this Shift entity, FacilityModel facilityModel)
        {
            // Each route placed on the chart is reached through it.Schedule and mapped with
            // ScheduleToModel, so the same route placed twice gives two separate models.
            return new ShiftModel
            {
                Id = entity.Id,
                Name = entity.Name,
                Description = entity.Description,
                Duration = TimeSpan.FromSeconds(entity.DurationInSeconds),
                FacilityModel = facilityModel,
                ScheduleInShiftModels = entity.ScheduleInShift.Select(it => new ScheduleInShiftModel
                {
                    Id = it.Id,
                    ShiftId = it.ShiftId,
                    StartFromInSeconds = it.StartFromInSeconds,
                    ScheduleModel = it.Schedule.ScheduleToModel(facilityModel)
                }).ToList()
            };
        }

        public static Shift ShiftModelToEntity(this ShiftModel model)
        {
            // Duration is truncated to whole seconds, as in ScheduleModelToEntity. The chart's
            // route placements are saved through ScheduleInShiftModelToEntity.
            return new Shift
            {
                Id = model.Id,
                Name = model.Name,
                Description = model.Description,
                DurationInSeconds = (long)model.Duration.TotalSeconds,
                FacilityId = model.FacilityModel.Id
            };
        }

        public static ScheduleInShift ScheduleInShiftModelToEntity(this ScheduleInShiftModel model)
        {
            // The route is referenced by ScheduleModel.Id, so ScheduleModel must be set. ShiftId
            // is copied from the model as it stands, not taken from a ShiftModel.
            return new ScheduleInShift
            {
                Id = model.Id,
                ShiftId = model.ShiftId,
                ScheduleId = model.ScheduleModel.Id,
                StartFromInSeconds = model.StartFromInSeconds
            };
        }

        #endregion

        #region Day plans

        private static ScheduleDayModel scheduleDayToModel(ScheduleDay entity, FacilityModel facilityModel)
        {
            // The day plan's charts, routes, points and rules are read from the entity's
            // collections. Charts and routes are mapped whole through ShiftToModel and
            // ScheduleToModel with the shared facility model. SelectedRepeateRules holds the
            // ScheduleDayRepeateRule entity rows themselves, not models.
            return new ScheduleDayModel
            {
                Id = entity.Id,
                Name = entity.Name,
                Description = entity.Description,
                StartFromInSeconds = entity.StartFromInSeconds,
                Facility = facilityModel,
                ShiftInScheduleDayModels = entity.ShiftInScheduleDay.Select(it => new ShiftInScheduleDayModel
                {
                    Id = it.Id,
                    ScheduleDayId = it.SheduleDayId,
                    StartFromInSeconds = it.StartFromInSeconds,
                    ShiftModel = it.Shift.ShiftToModel(facilityModel)
                }).ToList(),
                ScheduleInScheduleDayModels = entity.ScheduleInScheduleDay.Select(it => new ScheduleInScheduleDayModel
                {
                    Id = it.Id,
                    ScheduleDayId = it.ScheduleDayId,
                    StartFromInSeconds = it.StartFromInSeconds,
                    ScheduleModel = it.Schedule.ScheduleToModel(facilityModel)
                }).ToList(),
                PointInScheduleDayModels = entity.PointInScheduleDay.Select(it => new PointInScheduleDayModel
                {
                    Id = it.Id,
                    ScheduleDayId = it.ScheduleDayId,
                    MarkId = it.MarkId,
                    StartTime = it.StartFromInSeconds,
                    EndTime = it.EndToInSeconds
                }).ToList(),
                // IsChecked is left to the views, which set it from SelectedRepeateRules.
                RepeateRules = entity.RepeateRule.Select(it => new RepeateRuleModel
                {
                    Id = it.Id,
                    Name = it.Name,
                    IsMonday = it.IsMonday,
                    IsTuesday = it.IsTuesday,
                    IsWednesday = it.IsWednesday,
                    IsThursday = it.IsThursday,
                    IsFriday = it.IsFriday,
                    IsSaturday = it.IsSaturday,
                    IsSunday = it.IsSunday,
                    ScheduleDayId = it.ScheduleDayId,
                    DateList = it.DateRecord.Select(date => date.Date).ToList()
                }).ToList(),
                SelectedRepeateRules = entity.ScheduleDayRepeateRule.ToList()
            };
        }

        public static ScheduleDay ScheduleDayModelToEntity(this ScheduleDayModel model)
        {
            // Facility must be set. The charts, routes, points and rules placed in the day plan
            // are written by the mappers below.
            return new ScheduleDay
            {
                Id = model.Id,
                Name = model.Name,
                Description = model.Description,
                FacilityId = model.Facility.Id,
                StartFromInSeconds = model.StartFromInSeconds
            };
        }

        public static ShiftInScheduleDay ShiftInScheduleDayModelToEntity(this ShiftInScheduleDayModel model)
        {
            // The day plan's key goes to SheduleDayId, and the chart is referenced by
            // ShiftModel.Id, so ShiftModel must be set.
            return new ShiftInScheduleDay
            {
                Id = model.Id,
                SheduleDayId = model.ScheduleDayId,
                ShiftId = model.ShiftModel.Id,
                StartFromInSeconds = model.StartFromInSeconds
            };
        }

        public static ScheduleInScheduleDay ScheduleInScheduleDayToEntity(this ScheduleInScheduleDayModel model)
        {
            return new ScheduleInScheduleDay
            {
                Id = model.Id,
                ScheduleDayId = model.ScheduleDayId,
                ScheduleId = model.ScheduleModel.Id,
                StartFromInSeconds = model.StartFromInSeconds
            };
        }

        public static PointInScheduleDay PointInScheduleDayToEntity(this PointInScheduleDayModel model)
        {
            // StartTime and EndTime go to the seconds columns that scheduleDayToModel reads them
            // from.
            return new PointInScheduleDay
            {
                Id = model.Id,
                ScheduleDayId = model.ScheduleDayId,
                MarkId = model.MarkId,
                StartFromInSeconds = model.StartTime,
                EndToInSeconds = model.EndTime
            };
        }

        public static RepeateRule RepeateRuleModelToEntity(this RepeateRuleModel model)
        {
            // DateList and IsChecked are not copied, so the rule's dates are kept as separate
            // DateRecord rows. A null ScheduleDayId is written as the default value of its type
            // rather than left empty.
            return new RepeateRule
            {
                Id = model.Id,
                Name = model.Name,
                IsMonday = model.IsMonday,
                IsTuesday = model.IsTuesday,
                IsWednesday = model.IsWednesday,
                IsThursday = model.IsThursday,
                IsFriday = model.IsFriday,
                IsSaturday = model.IsSaturday,
                IsSunday = model.IsSunday,
                ScheduleDayId = model.ScheduleDayId.GetValueOrDefault()
            };
        }

        #endregion
    }
}
