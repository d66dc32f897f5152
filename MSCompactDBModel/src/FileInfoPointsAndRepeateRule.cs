/*
 * Entity classes for the MSModel model, each deriving from EntityObject so an Entity Framework
 * ObjectContext can track, save and serialize them. Every scalar setter follows one pattern: it
 * calls ReportPropertyChanging, checks the value with StructuralObject.SetValidValue, writes the
 * private field, then calls ReportPropertyChanged. Related objects are never stored in fields. The
 * navigation properties ask the inherited RelationshipManager for a collection or reference, using
 * an association name and role string that must match the model metadata exactly. The static
 * Create methods fill only the non-nullable scalars and return a detached object, which must be
 * added to a context before it can be saved.
 */
using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace MSCompactDBModel
{
/// <summary>
/// Mapped to the FileInfo entity type. IsReference=true makes the data-contract serializer write a
/// shared object once and refer to it after that, so graphs reached through the navigation
/// properties can contain cycles without recursing forever.
/// </summary>
[EdmEntityTypeAttribute(NamespaceName="MSModel", Name="FileInfo")]
[Serializable()]
[DataContractAttribute(IsReference=true)]
public class FileInfo : EntityObject
{
    /// <summary>
    /// Fills the six non-nullable scalars and leaves StartReadAfter and Description null. Each
    /// assignment goes through the public setter, so a null personalNumTM or personalNumRM makes
    /// SetValidValue throw, and no object is returned.
    /// </summary>
    public static FileInfo CreateFileInfo(global::System.Guid id, global::System.Int64 voyageTime, global::System.Int64 massStoreTime, global::System.String personalNumTM, global::System.String personalNumRM, global::System.Int64 lastRecordNum)
    {
        FileInfo fileInfo = new FileInfo();
        fileInfo.Id = id;
        fileInfo.VoyageTime = voyageTime;
        fileInfo.MassStoreTime = massStoreTime;
        fileInfo.PersonalNumTM = personalNumTM;
        fileInfo.PersonalNumRM = personalNumRM;
        fileInfo.LastRecordNum = lastRecordNum;
        return fileInfo;
    }
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid Id
    {
        get
        {
            return _Id;
        }
        set
        {
            // Key setters report a change only when the Guid differs, so assigning the current Id
            // again never reaches the change tracker. Entity Framework rejects a real key change
            // on an entity that is already attached to a context.
            if (_Id != value)
            {
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
    }
    private global::System.Guid _Id;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Int64 VoyageTime
    {
        get
        {
            return _VoyageTime;
        }
        set
        {
            // Unlike the key setter there is no equality check, so every assignment is reported.
            // Changing must be raised before the field is written so the tracker can capture the
            // old value, and Changed is raised after it.
            ReportPropertyChanging("VoyageTime");
            // For a non-nullable value type, SetValidValue returns the value unchanged; every
            // Int64 is accepted, including negatives.
            _VoyageTime = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("VoyageTime");
        }
    }
    private global::System.Int64 _VoyageTime;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Int64 MassStoreTime
    {
        get
        {
            return _MassStoreTime;
        }
        set
        {
            ReportPropertyChanging("MassStoreTime");
            _MassStoreTime = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("MassStoreTime");
        }
    }
    private global::System.Int64 _MassStoreTime;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String PersonalNumTM
    {
        get
        {
            return _PersonalNumTM;
        }
        set
        {
            ReportPropertyChanging("PersonalNumTM");
            // Passing false means null is not allowed: SetValidValue throws a ConstraintException
            // for null, which matches IsNullable=false on the attribute, and the field is not
            // written. An empty string passes.
            _PersonalNumTM = StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("PersonalNumTM");
        }
    }
    private global::System.String _PersonalNumTM;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String PersonalNumRM
    {
        get
        {
            return _PersonalNumRM;
        }
        set
        {
            ReportPropertyChanging("PersonalNumRM");
            _PersonalNumRM = StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("PersonalNumRM");
        }
    }
    private global::System.String _PersonalNumRM;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Int64 LastRecordNum
    {
        get
        {
            return _LastRecordNum;
        }
        set
        {
            ReportPropertyChanging("LastRecordNum");
            _LastRecordNum = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("LastRecordNum");
        }
    }
    private global::System.Int64 _LastRecordNum;
    /// <summary>
    /// The only nullable Int64 here. The factory never sets it, so a new FileInfo starts with null,
    /// and null can be assigned back later.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.Nullable<global::System.Int64> StartReadAfter
    {
        get
        {
            return _StartReadAfter;
        }
        set
        {
            ReportPropertyChanging("StartReadAfter");
            _StartReadAfter = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("StartReadAfter");
        }
    }
    private global::System.Nullable<global::System.Int64> _StartReadAfter;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.String Description
    {
        get
        {
            return _Description;
        }
        set
        {
            ReportPropertyChanging("Description");
            // Passing true lets null through, which matches IsNullable=true. This is the only
            // string on FileInfo that may be left unset.
            _Description = StructuralObject.SetValidValue(value, true);
            ReportPropertyChanged("Description");
        }
    }
    private global::System.String _Description;

    /// <summary>
    /// XmlIgnore and SoapIgnore stop the XML and SOAP serializers from walking this relationship,
    /// while DataMember still includes it in data-contract serialization.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_EventModel_1", "EventModel")]
    public EntityCollection<EventModel> EventModel
    {
        get
        {
            // Returns the collection the RelationshipManager keeps for role EventModel of
            // MSModel.FK_EventModel_1, creating an empty one on first access, so this getter does
            // not return null.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EventModel>("MSModel.FK_EventModel_1", "EventModel");
        }
        set
        {
            // A null assignment is ignored and the existing collection stays. A non-null one is
            // handed to InitializeRelatedCollection, which is how a deserializer attaches a
            // collection built outside the manager.
            if ((value != null))
            {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EventModel>("MSModel.FK_EventModel_1", "EventModel", value);
            }
        }
    }
}

/// <summary>
/// Keyed by the Guid Id, although the factory takes it last. It has no navigation properties, so
/// any tie to other entities that hold the same MarkId string has to be made by queries.
/// </summary>
[EdmEntityTypeAttribute(NamespaceName="MSModel", Name="PointDictionary")]
[Serializable()]
[DataContractAttribute(IsReference=true)]
public class PointDictionary : EntityObject
{
    /// <summary>
    /// Example: CreatePointDictionary("A1", "Gate", g) sets MarkId "A1", then PointName "Gate",
    /// then Id g. Passing null for either string throws before Id is assigned.
    /// </summary>
    public static PointDictionary CreatePointDictionary(global::System.String markId, global::System.String pointName, global::System.Guid id)
    {
        PointDictionary pointDictionary = new PointDictionary();
        pointDictionary.MarkId = markId;
        pointDictionary.PointName = pointName;
        pointDictionary.Id = id;
        return pointDictionary;
    }
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String MarkId
    {
        get
        {
            return _MarkId;
        }
        set
        {
            ReportPropertyChanging("MarkId");
            _MarkId = StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("MarkId");
        }
    }
    private global::System.String _MarkId;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String PointName
    {
        get
        {
            return _PointName;
        }
        set
        {
            ReportPropertyChanging("PointName");
            _PointName = StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("PointName");
        }
    }
    private global::System.String _PointName;
    /// <summary>
    /// Same guarded key setter as the other entities; only a differing Guid raises change
    /// notifications.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid Id
    {
        get
        {
            return _Id;
        }
        set
        {
            if (_Id != value)
            {
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
    }
    private global::System.Guid _Id;
}

/// <summary>
/// Carries the related facility two ways: as the scalar FacilityId, and as the Facility navigation
/// property on association FK_PointInfo_0. The setters shown write only one side each.
/// </summary>
[EdmEntityTypeAttribute(NamespaceName="MSModel", Name="PointInfo")]
[Serializable()]
[DataContractAttribute(IsReference=true)]
public class PointInfo : EntityObject
{
    /// <summary>
    /// Sets FacilityId but attaches no Facility object, so the Facility property on the new object
    /// stays null until a Facility is assigned or loaded.
    /// </summary>
    public static PointInfo CreatePointInfo(global::System.Guid id, global::System.String markId, global::System.Guid facilityId)
    {
        PointInfo pointInfo = new PointInfo();
        pointInfo.Id = id;
        pointInfo.MarkId = markId;
        pointInfo.FacilityId = facilityId;
        return pointInfo;
    }
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid Id
    {
        get
        {
            return _Id;
        }
        set
        {
            if (_Id != value)
            {
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
    }
    private global::System.Guid _Id;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String MarkId
    {
        get
        {
            return _MarkId;
        }
        set
        {
            ReportPropertyChanging("MarkId");
            _MarkId = StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("MarkId");
        }
    }
    private global::System.String _MarkId;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid FacilityId
    {
        get
        {
            return _FacilityId;
        }
        set
        {
            // Writes only the scalar Guid field; it does not touch the Facility reference kept by
            // the RelationshipManager.
            ReportPropertyChanging("FacilityId");
            _FacilityId = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("FacilityId");
        }
    }
    private global::System.Guid _FacilityId;

    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_PointInfo_0", "Facility")]
    public Facility Facility
    {
        get
        {
            // Reads Value from the EntityReference for role Facility, which is null when no
            // related Facility has been assigned or loaded.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_PointInfo_0", "Facility").Value;
        }
        // Assigning Value replaces the related Facility, and assigning null removes the
        // relationship. The change goes to the shared EntityReference, not to a field.
        set
        {
            ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_PointInfo_0", "Facility").Value = value;
        }
    }
    /// <summary>
    /// Exposes the same EntityReference that Facility reads, through the same association and role,
    /// so calling Load on it changes what Facility returns. Browsable(false) hides it from property
    /// grids.
    /// </summary>
    [DataMemberAttribute()]
    [BrowsableAttribute(false)]
    public EntityReference<Facility> FacilityReference
    {
        get
        {
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_PointInfo_0", "Facility");
        }
        set
        {
            // Null is ignored. A non-null reference goes to InitializeRelatedReference, the path
            // used when a reference is built outside the manager, for example during
            // deserialization.
            if ((value != null))
            {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Facility>("MSModel.FK_PointInfo_0", "Facility", value);
            }
        }
    }
}

/// <summary>
/// Ties a MarkId string to a ScheduleDay, both through the ScheduleDayId Guid and through the
/// ScheduleDay navigation on FK_PointInScheduleDay_0, and stores two Int64 values.
/// </summary>
[EdmEntityTypeAttribute(NamespaceName="MSModel", Name="PointInScheduleDay")]
[Serializable()]
[DataContractAttribute(IsReference=true)]
public class PointInScheduleDay : EntityObject
{
    /// <summary>
    /// All five arguments are required. Example: CreatePointInScheduleDay(id, dayId, "A1", 3600,
    /// 7200) stores 3600 and 7200 exactly as given; only a null markId stops it, by throwing in the
    /// MarkId setter.
    /// </summary>
    public static PointInScheduleDay CreatePointInScheduleDay(global::System.Guid id, global::System.Guid scheduleDayId, global::System.String markId, global::System.Int64 startFromInSeconds, global::System.Int64 endToInSeconds)
    {
        PointInScheduleDay pointInScheduleDay = new PointInScheduleDay();
        pointInScheduleDay.Id = id;
        pointInScheduleDay.ScheduleDayId = scheduleDayId;
        pointInScheduleDay.MarkId = markId;
        pointInScheduleDay.StartFromInSeconds = startFromInSeconds;
        pointInScheduleDay.EndToInSeconds = endToInSeconds;
        return pointInScheduleDay;
    }
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid Id
    {
        get
        {
            return _Id;
        }
        set
        {
            if (_Id != value)
            {
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
    }
    private global::System.Guid _Id;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid ScheduleDayId
    {
        get
        {
            return _ScheduleDayId;
        }
        set
        {
            // Writes only the scalar field; the ScheduleDay reference is held separately by the
            // RelationshipManager.
            ReportPropertyChanging("ScheduleDayId");
            _ScheduleDayId = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("ScheduleDayId");
        }
    }
    private global::System.Guid _ScheduleDayId;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String MarkId
    {
        get
        {
            return _MarkId;
        }
        set
        {
            ReportPropertyChanging("MarkId");
            _MarkId = StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("MarkId");
        }
    }
    private global::System.String _MarkId;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Int64 StartFromInSeconds
    {
        get
        {
            return _StartFromInSeconds;
        }
        set
        {
            // Stored as given. The setters of StartFromInSeconds and EndToInSeconds do not compare
            // the two values with each other.
            ReportPropertyChanging("StartFromInSeconds");
            _StartFromInSeconds = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("StartFromInSeconds");
        }
    }
    private global::System.Int64 _StartFromInSeconds;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Int64 EndToInSeconds
    {
        get
        {
            return _EndToInSeconds;
        }
        set
        {
            ReportPropertyChanging("EndToInSeconds");
            _EndToInSeconds = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("EndToInSeconds");
        }
    }
    private global::System.Int64 _EndToInSeconds;

    /// <summary>
    /// XmlIgnore and SoapIgnore keep the XML and SOAP serializers off this reference. The getter
    /// returns null when no ScheduleDay has been assigned or loaded.
    /// </summary>
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_PointInScheduleDay_0", "ScheduleDay")]
    public ScheduleDay ScheduleDay
    {
        get
        {
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_PointInScheduleDay_0", "ScheduleDay").Value;
        }
        set
        {
            ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_PointInScheduleDay_0", "ScheduleDay").Value = value;
        }
    }
    /// <summary>
    /// Same EntityReference that ScheduleDay reads, through association FK_PointInScheduleDay_0 and
    /// role ScheduleDay. A null assignment is ignored.
    /// </summary>
    [DataMemberAttribute()]
    [BrowsableAttribute(false)]
    public EntityReference<ScheduleDay> ScheduleDayReference
    {
        get
        {
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_PointInScheduleDay_0", "ScheduleDay");
        }
        set
        {
            if ((value != null))
            {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ScheduleDay>("MSModel.FK_PointInScheduleDay_0", "ScheduleDay", value);
            }
        }
    }
}

/// <summary>
/// Holds seven independent day-of-week flags, a required Name and a ScheduleDayId. It links to
/// ScheduleDay through two different associations: one reference and one collection of
/// ScheduleDayRepeateRule.
/// </summary>
[EdmEntityTypeAttribute(NamespaceName="MSModel", Name="RepeateRule")]
[Serializable()]
[DataContractAttribute(IsReference=true)]
public class RepeateRule : EntityObject
{
    /// <summary>
    /// Every flag must be passed. Example: a Monday-to-Friday rule passes true five times and false
    /// for isSaturday and isSunday. The flags are assigned in week order, then name; a null name
    /// throws before scheduleDayId is set.
    /// </summary>
    public static RepeateRule CreateRepeateRule(global::System.Guid id, global::System.Boolean isMonday, global::System.Boolean isTuesday, global::System.Boolean isWednesday, global::System.Boolean isThursday, global::System.Boolean isFriday, global::System.Boolean isSaturday, global::System.Boolean isSunday, global::System.String name, global::System.Guid scheduleDayId)
    {
        RepeateRule repeateRule = new RepeateRule();
        repeateRule.Id = id;
        repeateRule.IsMonday = isMonday;
        repeateRule.IsTuesday = isTuesday;
        repeateRule.IsWednesday = isWednesday;
        repeateRule.IsThursday = isThursday;
        repeateRule.IsFriday = isFriday;
        repeateRule.IsSaturday = isSaturday;
        repeateRule.IsSunday = isSunday;
        repeateRule.Name = name;
        repeateRule.ScheduleDayId = scheduleDayId;
        return repeateRule;
    }
    [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid Id
    {
        get
        {
            return _Id;
        }
        set
        {
            if (_Id != value)
            {
                ReportPropertyChanging("Id");
                _Id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Id");
            }
        }
    }
    private global::System.Guid _Id;
    /// <summary>
    /// The seven flags are stored separately. Nothing here requires any of them to be true, so a
    /// rule with all seven false is accepted.
    /// </summary>
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Boolean IsMonday
    {
        get
        {
            return _IsMonday;
        }
        set
        {
            ReportPropertyChanging("IsMonday");
            _IsMonday = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsMonday");
        }
    }
    private global::System.Boolean _IsMonday;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Boolean IsTuesday
    {
        get
        {
            return _IsTuesday;
        }
        set
        {
            ReportPropertyChanging("IsTuesday");
            _IsTuesday = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsTuesday");
        }
    }
    private global::System.Boolean _IsTuesday;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Boolean IsWednesday
    {
        get
        {
            return _IsWednesday;
        }
        set
        {
            ReportPropertyChanging("IsWednesday");
            _IsWednesday = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsWednesday");
        }
    }
    private global::System.Boolean _IsWednesday;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Boolean IsThursday
    {
        get
        {
            return _IsThursday;
        }
        set
        {
            ReportPropertyChanging("IsThursday");
            _IsThursday = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsThursday");
        }
    }
    private global::System.Boolean _IsThursday;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Boolean IsFriday
    {
        get
        {
            return _IsFriday;
        }
        set
        {
            ReportPropertyChanging("IsFriday");
            _IsFriday = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsFriday");
        }
    }
    private global::System.Boolean _IsFriday;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Boolean IsSaturday
    {
        get
        {
            return _IsSaturday;
        }
        set
        {
            ReportPropertyChanging("IsSaturday");
            _IsSaturday = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsSaturday");
        }
    }
    private global::System.Boolean _IsSaturday;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Boolean IsSunday
    {
        get
        {
            return _IsSunday;
        }
        set
        {
            ReportPropertyChanging("IsSunday");
            _IsSunday = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("IsSunday");
        }
    }
    private global::System.Boolean _IsSunday;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String Name
    {
        get
        {
            return _Name;
        }
        set
        {
            ReportPropertyChanging("Name");
            // Non-null like the other required strings: SetValidValue with false throws on null.
            _Name = StructuralObject.SetValidValue(value, false);
            ReportPropertyChanged("Name");
        }
    }
    private global::System.String _Name;
    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.Guid ScheduleDayId
    {
        get
        {
            return _ScheduleDayId;
        }
        set
        {
            ReportPropertyChanging("ScheduleDayId");
            // Writes only the scalar Guid; the ScheduleDay reference on FK_ScheduleDayRepeateRule1
            // is kept apart by the RelationshipManager.
            _ScheduleDayId = StructuralObject.SetValidValue(value);
            ReportPropertyChanged("ScheduleDayId");
        }
    }
    private global::System.Guid _ScheduleDayId;

    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_DateRecord_0", "DateRecord")]
    public EntityCollection<DateRecord> DateRecord
    {
        get
        {
            // The collection of DateRecord entities for association FK_DateRecord_0, created empty
            // by the manager on first access.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DateRecord>("MSModel.FK_DateRecord_0", "DateRecord");
        }
        set
        {
            // As with the other collection setters, null is ignored and a non-null collection is
            // passed to InitializeRelatedCollection.
            if ((value != null))
            {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DateRecord>("MSModel.FK_DateRecord_0", "DateRecord", value);
            }
        }
    }
    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDayRepeateRule_1", "ScheduleDayRepeateRule")]
    public EntityCollection<ScheduleDayRepeateRule> ScheduleDayRepeateRule
    {
        get
        {
            // Uses FK_ScheduleDayRepeateRule_1, which differs from FK_ScheduleDayRepeateRule1 used
            // by ScheduleDay below only by an underscore. They are two separate associations, so
            // each string must be kept exactly as written.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScheduleDayRepeateRule>("MSModel.FK_ScheduleDayRepeateRule_1", "ScheduleDayRepeateRule");
        }
        set
        {
            if ((value != null))
            {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScheduleDayRepeateRule>("MSModel.FK_ScheduleDayRepeateRule_1", "ScheduleDayRepeateRule", value);
            }
        }
    }

    [XmlIgnoreAttribute()]
    [SoapIgnoreAttribute()]
    [DataMemberAttribute()]
    [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDayRepeateRule1", "ScheduleDay")]
    public ScheduleDay ScheduleDay
    {
        get
        {
            // Reads the ScheduleDay at the end of FK_ScheduleDayRepeateRule1, or null when none is
            // assigned or loaded. Assigning through the setter replaces or clears that
            // relationship.
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule1", "ScheduleDay").Value;
        }
        set
        {
            ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule1", "ScheduleDay").Value = value;
        }
    }
    /// <summary>
    /// The same EntityReference that ScheduleDay uses, exposed so callers can call Load on it or
    /// read its key. It is hidden from property grids, and a null assignment is ignored.
    /// </summary>
    [DataMemberAttribute()]
    [BrowsableAttribute(false)]
    public EntityReference<ScheduleDay> ScheduleDayReference
    {
        get
        {
            return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule1", "ScheduleDay");
        }
        set
        {
            if ((value != null))
            {
                ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule1", "ScheduleDay", value);
            }
        }
    }
}

}
