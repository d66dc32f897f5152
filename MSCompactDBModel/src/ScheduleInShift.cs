/*
 * Maps an Entity Framework entity of model MSModel that is keyed by Id. It holds a start offset in
 * seconds and two Guid foreign keys, ScheduleId and ShiftId. Its navigation properties reach a
 * Schedule through FK_ScheduleInShift_1 and a Shift through FK_ScheduleInShift_0. Scalar values
 * live in private fields, and every scalar setter runs a partial Changing hook,
 * ReportPropertyChanging, a store through StructuralObject.SetValidValue, ReportPropertyChanged
 * and a partial Changed hook, in that order. Navigation properties keep no fields; they ask the
 * entity's RelationshipManager on each access, by relationship name and role.
 */
namespace MSCompactDBModel
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="ScheduleInShift")]
    public partial class ScheduleInShift : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ScheduleInShift object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="startFromInSeconds">Initial value of the StartFromInSeconds property.</param>
        /// <param name="scheduleId">Initial value of the ScheduleId property.</param>
        /// <param name="shiftId">Initial value of the ShiftId property.</param>
        public static ScheduleInShift CreateScheduleInShift(global::System.Guid id, global::System.Int64 startFromInSeconds, global::System.Guid scheduleId, global::System.Guid shiftId)
        {
            // The factory assigns through the public setters, not the fields, so each argument
            // passes the same hooks and change reports as a later assignment. It fills only the
            // scalar values; the Schedule and Shift navigation properties are left for the caller
            // to set or load.
            ScheduleInShift scheduleInShift = new ScheduleInShift();
            scheduleInShift.Id = id;
            scheduleInShift.StartFromInSeconds = startFromInSeconds;
            scheduleInShift.ScheduleId = scheduleId;
            scheduleInShift.ShiftId = shiftId;
            return scheduleInShift;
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
                // The guard turns re-assigning the same key into a no-op with no hooks and no
                // reports. Writing back an unchanged Id on an entity attached to an ObjectContext
                // therefore avoids the key-change report, which Entity Framework refuses for
                // attached entities.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // For a Guid, SetValidValue hands the value back as given; only the string
                    // overloads in these classes do any checking.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
               }
            }
        }
        /// <summary>
        /// Backing field for the entity key; the attribute marks it EntityKeyProperty, so Entity
        /// Framework identifies this object by its value.
        /// </summary>
        private global::System.Guid _Id;
        /// <summary>
        /// These are partial methods: when no part of the class declares a body for them, the
        /// compiler removes the calls. A body that is declared receives the incoming value before
        /// any report is made.
        /// </summary>
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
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
                // Unlike Id there is no equality check, so an unchanged value still runs both
                // hooks and both reports.
                OnStartFromInSecondsChanging(value);
                ReportPropertyChanging("StartFromInSeconds");
                // Any Int64 is kept as given, negative values included; this setter does no range
                // check.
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
        public global::System.Guid ScheduleId
        {
            get
            {
                return _ScheduleId;
            }
            // Changing this foreign key value does not by itself update the loaded Schedule
            // reference; the two are linked through the association
            // FK_ScheduleInShift_1.
            set
            {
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
        public global::System.Guid ShiftId
        {
            get
            {
                return _ShiftId;
            }
            set
            {
                // Like ScheduleId, this setter writes only _ShiftId and never touches the
                // RelationshipManager, so the Shift navigation property below may still point at a
                // different Shift.
                OnShiftIdChanging(value);
                ReportPropertyChanging("ShiftId");
                _ShiftId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShiftId");
                OnShiftIdChanged();
            }
        }
        private global::System.Guid _ShiftId;
        partial void OnShiftIdChanging(global::System.Guid value);
        partial void OnShiftIdChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInShift_1", "Schedule")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Schedule Schedule
        {
            // Each read looks up the EntityReference for role Schedule of FK_ScheduleInShift_1 and
            // returns its Value. That is null when the reference holds no Schedule.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_ScheduleInShift_1", "Schedule").Value;
            }
            // Setting Value adds or replaces the relationship through the RelationshipManager, and
            // assigning null removes it; ScheduleId is not written by this setter.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_ScheduleInShift_1", "Schedule").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Schedule> ScheduleReference
        {
            // Returns the EntityReference itself rather than its Value, which gives callers Load
            // and the EntityKey of the related Schedule.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_ScheduleInShift_1", "Schedule");
            }
            set
            {
                // A null assignment is silently ignored. A non-null EntityReference is handed to
                // InitializeRelatedReference, which wires it in as this entity's reference for the
                // same relationship and role.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Schedule>("MSModel.FK_ScheduleInShift_1", "Schedule", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInShift_0", "Shift")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Shift Shift
        {
            get
            {
                // Same pattern for role Shift of FK_ScheduleInShift_0. Shift.ScheduleInShift reads
                // this same relationship from the other end as a collection, so changing one side
                // is visible from the other.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Shift>("MSModel.FK_ScheduleInShift_0", "Shift").Value;
            }
            // Assigning a Shift sets the relationship, and null removes it; ShiftId keeps its old
            // value.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Shift>("MSModel.FK_ScheduleInShift_0", "Shift").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Shift> ShiftReference
        {
            get
            {
                // Returns the EntityReference rather than the Shift, for Load or EntityKey access;
                // each call asks the RelationshipManager afresh.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Shift>("MSModel.FK_ScheduleInShift_0", "Shift");
            }
            set
            {
                // Null is ignored, so this property cannot be cleared through its setter; only a
                // non-null reference reaches InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Shift>("MSModel.FK_ScheduleInShift_0", "Shift", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
