/*
 * Maps an Entity Framework entity of model MSModel keyed by Id, with a start offset in seconds and
 * two Guid foreign keys, SheduleDayId and ShiftId. Its ScheduleDay and Shift navigation properties
 * follow FK_ShiftInScheduleDay_1 and FK_ShiftInScheduleDay_0. The second relationship is the one
 * Shift.ShiftInScheduleDay reads as a collection. Scalar values are kept in private fields and set
 * through the hook, report, store, report, hook sequence. Navigation properties query the
 * RelationshipManager on every access, and this class does not synchronise them with the Guid
 * fields.
 */
namespace MSCompactDBModel
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="ShiftInScheduleDay")]
    public partial class ShiftInScheduleDay : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ShiftInScheduleDay object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="startFromInSeconds">Initial value of the StartFromInSeconds property.</param>
        /// <param name="sheduleDayId">Initial value of the SheduleDayId property.</param>
        /// <param name="shiftId">Initial value of the ShiftId property.</param>
        public static ShiftInScheduleDay CreateShiftInScheduleDay(global::System.Guid id, global::System.Int64 startFromInSeconds, global::System.Guid sheduleDayId, global::System.Guid shiftId)
        {
            // Only scalar values are filled, each through its setter, so hooks and reports run for
            // every argument. ScheduleDay and Shift are left for the caller to set or load.
            ShiftInScheduleDay shiftInScheduleDay = new ShiftInScheduleDay();
            shiftInScheduleDay.Id = id;
            shiftInScheduleDay.StartFromInSeconds = startFromInSeconds;
            shiftInScheduleDay.SheduleDayId = sheduleDayId;
            shiftInScheduleDay.ShiftId = shiftId;
            return shiftInScheduleDay;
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
                // Id on an attached entity avoids Entity Framework's key-change refusal.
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
        /// Backing field for the entity key marked EntityKeyProperty.
        /// </summary>
        private global::System.Guid _Id;
        /// <summary>
        /// Partial hooks whose calls the compiler removes when no body is declared.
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
                // Hooks and reports run even for an unchanged value, and any Int64, negative
                // included, is stored without a range check.
                OnStartFromInSecondsChanging(value);
                ReportPropertyChanging("StartFromInSeconds");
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
        public global::System.Guid SheduleDayId
        {
            get
            {
                return _SheduleDayId;
            }
            set
            {
                OnSheduleDayIdChanging(value);
                // The string passed here must match the property name exactly, spelling included.
                // Entity Framework finds the member to track by this name, so renaming the
                // property without changing the strings would break change reporting.
                ReportPropertyChanging("SheduleDayId");
                // Writes only the field. The ScheduleDay navigation property below is resolved
                // from FK_ShiftInScheduleDay_1, and this setter does not update it.
                _SheduleDayId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SheduleDayId");
                OnSheduleDayIdChanged();
            }
        }
        private global::System.Guid _SheduleDayId;
        partial void OnSheduleDayIdChanging(global::System.Guid value);
        partial void OnSheduleDayIdChanged();
    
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
                // Like SheduleDayId, this touches only _ShiftId and leaves the Shift navigation
                // property and Shift.ShiftInScheduleDay as they were.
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
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ShiftInScheduleDay_1", "ScheduleDay")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ScheduleDay ScheduleDay
        {
            get
            {
                // Each read looks up the EntityReference for role ScheduleDay of
                // FK_ShiftInScheduleDay_1 and returns its Value, which is null when the reference
                // holds no ScheduleDay.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ShiftInScheduleDay_1", "ScheduleDay").Value;
            }
            // Assigning sets or replaces the relationship, and null removes it; SheduleDayId is
            // not written.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ShiftInScheduleDay_1", "ScheduleDay").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<ScheduleDay> ScheduleDayReference
        {
            get
            {
                // Returns the EntityReference rather than the ScheduleDay, giving Load and
                // EntityKey access; each call asks the RelationshipManager afresh.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ShiftInScheduleDay_1", "ScheduleDay");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is passed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ScheduleDay>("MSModel.FK_ShiftInScheduleDay_1", "ScheduleDay", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ShiftInScheduleDay_0", "Shift")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Shift Shift
        {
            get
            {
                // Reads role Shift of FK_ShiftInScheduleDay_0, the relationship that
                // Shift.ShiftInScheduleDay exposes as a collection from the other end.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Shift>("MSModel.FK_ShiftInScheduleDay_0", "Shift").Value;
            }
            // Setting a Shift moves this entity into that Shift's ShiftInScheduleDay collection
            // through the shared relationship; null removes the link, and ShiftId keeps its old
            // value.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Shift>("MSModel.FK_ShiftInScheduleDay_0", "Shift").Value = value;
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
                // Returns the EntityReference itself, for Load or EntityKey access.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Shift>("MSModel.FK_ShiftInScheduleDay_0", "Shift");
            }
            set
            {
                // Only a non-null reference is handed to InitializeRelatedReference; null does
                // nothing.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Shift>("MSModel.FK_ShiftInScheduleDay_0", "Shift", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
