// The model's assembly-level metadata: EdmSchema marks the entity classes as attribute-mapped, and
// the relationships that the navigation properties name (MSModel.FK_...) let the entities'
// RelationshipManager find them, attached or not. The same associations are in MSModel.csdl.
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using MSCompactDBModel;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("MSModel", "FK_DateRecord_0", "RepeateRule", RelationshipMultiplicity.One, typeof(RepeateRule), "DateRecord", RelationshipMultiplicity.Many, typeof(DateRecord), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_EventModel_0", "Facility", RelationshipMultiplicity.ZeroOrOne, typeof(Facility), "EventModel", RelationshipMultiplicity.Many, typeof(EventModel), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_EventModel_1", "FileInfo", RelationshipMultiplicity.One, typeof(FileInfo), "EventModel", RelationshipMultiplicity.Many, typeof(EventModel), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_Facility_0", "StationInfo", RelationshipMultiplicity.ZeroOrOne, typeof(StationInfo), "Facility", RelationshipMultiplicity.Many, typeof(Facility), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_PointInfo_0", "Facility", RelationshipMultiplicity.One, typeof(Facility), "PointInfo", RelationshipMultiplicity.Many, typeof(PointInfo), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_PointInScheduleDay_0", "ScheduleDay", RelationshipMultiplicity.One, typeof(ScheduleDay), "PointInScheduleDay", RelationshipMultiplicity.Many, typeof(PointInScheduleDay), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_Schedule_0", "Facility", RelationshipMultiplicity.One, typeof(Facility), "Schedule", RelationshipMultiplicity.Many, typeof(Schedule), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleDay_0", "Facility", RelationshipMultiplicity.One, typeof(Facility), "ScheduleDay", RelationshipMultiplicity.Many, typeof(ScheduleDay), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleDayRepeateRule_0", "ScheduleDay", RelationshipMultiplicity.One, typeof(ScheduleDay), "ScheduleDayRepeateRule", RelationshipMultiplicity.Many, typeof(ScheduleDayRepeateRule), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleDayRepeateRule_1", "RepeateRule", RelationshipMultiplicity.One, typeof(RepeateRule), "ScheduleDayRepeateRule", RelationshipMultiplicity.Many, typeof(ScheduleDayRepeateRule), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleDayRepeateRule1", "ScheduleDay", RelationshipMultiplicity.One, typeof(ScheduleDay), "RepeateRule", RelationshipMultiplicity.Many, typeof(RepeateRule), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleInScheduleDay_0", "Schedule", RelationshipMultiplicity.One, typeof(Schedule), "ScheduleInScheduleDay", RelationshipMultiplicity.Many, typeof(ScheduleInScheduleDay), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleInScheduleDay_1", "ScheduleDay", RelationshipMultiplicity.One, typeof(ScheduleDay), "ScheduleInScheduleDay", RelationshipMultiplicity.Many, typeof(ScheduleInScheduleDay), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleInShift_0", "Shift", RelationshipMultiplicity.One, typeof(Shift), "ScheduleInShift", RelationshipMultiplicity.Many, typeof(ScheduleInShift), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ScheduleInShift_1", "Schedule", RelationshipMultiplicity.One, typeof(Schedule), "ScheduleInShift", RelationshipMultiplicity.Many, typeof(ScheduleInShift), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_SchedulePoint_0", "Schedule", RelationshipMultiplicity.One, typeof(Schedule), "SchedulePoint", RelationshipMultiplicity.Many, typeof(SchedulePoint), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_Shift_0", "Facility", RelationshipMultiplicity.One, typeof(Facility), "Shift", RelationshipMultiplicity.Many, typeof(Shift), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ShiftInScheduleDay_0", "Shift", RelationshipMultiplicity.One, typeof(Shift), "ShiftInScheduleDay", RelationshipMultiplicity.Many, typeof(ShiftInScheduleDay), true)]
[assembly: EdmRelationshipAttribute("MSModel", "FK_ShiftInScheduleDay_1", "ScheduleDay", RelationshipMultiplicity.One, typeof(ScheduleDay), "ShiftInScheduleDay", RelationshipMultiplicity.Many, typeof(ShiftInScheduleDay), true)]
