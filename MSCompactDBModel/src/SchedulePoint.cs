/*
 * Maps an Entity Framework entity of model MSModel keyed by Id. It carries a ScheduleId foreign
 * key, two required strings MarkId and PointName, and a start and an end offset in seconds. One
 * navigation property reaches the Schedule at the far end of FK_SchedulePoint_0. Each scalar
 * setter runs a partial Changing hook, ReportPropertyChanging, a store through
 * StructuralObject.SetValidValue, ReportPropertyChanged and a partial Changed hook, in that order.
 * The Schedule navigation property goes through the RelationshipManager, and this class does not
 * keep it in step with ScheduleId.
 */
namespace MSCompactDBModel
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="SchedulePoint")]
    public partial class SchedulePoint : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new SchedulePoint object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="scheduleId">Initial value of the ScheduleId property.</param>
        /// <param name="markId">Initial value of the MarkId property.</param>
        /// <param name="pointName">Initial value of the PointName property.</param>
        /// <param name="startFromInSeconds">Initial value of the StartFromInSeconds property.</param>
        /// <param name="endToInSeconds">Initial value of the EndToInSeconds property.</param>
        public static SchedulePoint CreateSchedulePoint(global::System.Guid id, global::System.Guid scheduleId, global::System.String markId, global::System.String pointName, global::System.Int64 startFromInSeconds, global::System.Int64 endToInSeconds)
        {
            // All six arguments go through their setters, with MarkId set before PointName. A null
            // markId therefore makes the factory throw from SetValidValue first. If markId is
            // given but pointName is null, the throw comes one step later. Either way, no object
            // is returned.
            SchedulePoint schedulePoint = new SchedulePoint();
            schedulePoint.Id = id;
            schedulePoint.ScheduleId = scheduleId;
            schedulePoint.MarkId = markId;
            schedulePoint.PointName = pointName;
            schedulePoint.StartFromInSeconds = startFromInSeconds;
            schedulePoint.EndToInSeconds = endToInSeconds;
            return schedulePoint;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Skips the hooks and reports when the key is unchanged, so writing back the same
                // Id on an attached entity does not raise Entity Framework's key-change refusal.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key marked EntityKeyProperty; Entity Framework identifies
        /// the object by it.
        /// </summary>
        private global::System.Guid _Id;
        /// <summary>
        /// Partial hooks: the compiler drops these calls when no body is declared. A declared
        /// OnIdChanging receives the new key before any report.
        /// </summary>
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ScheduleId
        {
            get
            {
                return _ScheduleId;
            }
            set
            {
                // This setter writes only _ScheduleId. The Schedule reference below is a separate
                // path to the same association, and this setter leaves it as it was.
                OnScheduleIdChanging(value);
                ReportPropertyChanging("ScheduleId");
                _ScheduleId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleId");
                OnScheduleIdChanged();
            }
        }
        private global::System.Guid _ScheduleId;
        partial void OnScheduleIdChanging(global::System.Guid value);
        partial void OnScheduleIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MarkId
        {
            get
            {
                return _MarkId;
            }
            set
            {
                // The hook sees the raw value before validation, so OnMarkIdChanging is called
                // even with a null that SetValidValue is about to refuse.
                OnMarkIdChanging(value);
                ReportPropertyChanging("MarkId");
                // The false argument marks the string as non-nullable, matching IsNullable=false
                // in the attribute. SetValidValue throws on null, and because
                // ReportPropertyChanging has already run, the changed report and OnMarkIdChanged
                // are skipped for that assignment.
                _MarkId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MarkId");
                OnMarkIdChanged();
            }
        }
        /// <summary>
        /// An instance created with new instead of the factory keeps null here until MarkId is
        /// assigned, even though the model declares the value non-nullable.
        /// </summary>
        private global::System.String _MarkId;
        partial void OnMarkIdChanging(global::System.String value);
        partial void OnMarkIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PointName
        {
            get
            {
                return _PointName;
            }
            set
            {
                // Same order as MarkId: the hook and the changing report run before the null
                // check.
                OnPointNameChanging(value);
                ReportPropertyChanging("PointName");
                // The false argument enforces the same non-null rule as MarkId, with the same
                // throw before ReportPropertyChanged.
                _PointName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PointName");
                OnPointNameChanged();
            }
        }
        /// <summary>
        /// Starts null on an instance built with new, until PointName is set.
        /// </summary>
        private global::System.String _PointName;
        partial void OnPointNameChanging(global::System.String value);
        partial void OnPointNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 StartFromInSeconds
        {
            get
            {
                return _StartFromInSeconds;
            }
            set
            {
                OnStartFromInSecondsChanging(value);
                ReportPropertyChanging("StartFromInSeconds");
                // No check ties StartFromInSeconds to EndToInSeconds. For example, a start of 7200
                // and an end of 3600 are both accepted, in either assignment order.
                _StartFromInSeconds = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartFromInSeconds");
                OnStartFromInSecondsChanged();
            }
        }
        private global::System.Int64 _StartFromInSeconds;
        partial void OnStartFromInSecondsChanging(global::System.Int64 value);
        partial void OnStartFromInSecondsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 EndToInSeconds
        {
            get
            {
                return _EndToInSeconds;
            }
            set
            {
                OnEndToInSecondsChanging(value);
                ReportPropertyChanging("EndToInSeconds");
                // Any Int64 is accepted, negative values included, and the hooks and reports run
                // even when the value is unchanged.
                _EndToInSeconds = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndToInSeconds");
                OnEndToInSecondsChanged();
            }
        }
        private global::System.Int64 _EndToInSeconds;
        partial void OnEndToInSecondsChanging(global::System.Int64 value);
        partial void OnEndToInSecondsChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_SchedulePoint_0", "Schedule")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Schedule Schedule
        {
            get
            {
                // Each read looks up the EntityReference for role Schedule of FK_SchedulePoint_0
                // and returns its Value, which is null when the reference holds no Schedule.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_SchedulePoint_0", "Schedule").Value;
            }
            // Setting Value adds or replaces the relationship, and null removes it; ScheduleId is
            // not updated here.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_SchedulePoint_0", "Schedule").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Schedule> ScheduleReference
        {
            get
            {
                // Returns the EntityReference rather than the entity, giving callers Load and
                // EntityKey; each call asks the RelationshipManager afresh.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_SchedulePoint_0", "Schedule");
            }
            set
            {
                // A null assignment does nothing. A non-null reference is passed to
                // InitializeRelatedReference to serve as this entity's reference for the
                // relationship.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Schedule>("MSModel.FK_SchedulePoint_0", "Schedule", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
