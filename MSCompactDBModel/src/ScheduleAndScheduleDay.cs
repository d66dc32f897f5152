using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MSCompactDBModel {
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MSModel", Name="Schedule")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Schedule : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new Schedule object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="durationInSeconds">Initial value of the DurationInSeconds property.</param>
        /// <param name="facilityId">Initial value of the FacilityId property.</param>
        public static Schedule CreateSchedule(global::System.Guid id, global::System.String name, global::System.Int64 durationInSeconds, global::System.Guid facilityId) {
            Schedule schedule = new Schedule();
            schedule.Id = id;
            schedule.Name = name;
            schedule.DurationInSeconds = durationInSeconds;
            schedule.FacilityId = facilityId;
            return schedule;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description {
            get {
                return _Description;
            }
            set {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();

        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 DurationInSeconds {
            get {
                return _DurationInSeconds;
            }
            set {
                OnDurationInSecondsChanging(value);
                ReportPropertyChanging("DurationInSeconds");
                _DurationInSeconds = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DurationInSeconds");
                OnDurationInSecondsChanged();
            }
        }
        private global::System.Int64 _DurationInSeconds;
        partial void OnDurationInSecondsChanging(global::System.Int64 value);
        partial void OnDurationInSecondsChanged();

        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid FacilityId {
            get {
                return _FacilityId;
            }
            set {
                OnFacilityIdChanging(value);
                ReportPropertyChanging("FacilityId");
                _FacilityId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FacilityId");
                OnFacilityIdChanged();
            }
        }
        private global::System.Guid _FacilityId;
        partial void OnFacilityIdChanging(global::System.Guid value);
        partial void OnFacilityIdChanged();

        #endregion

    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_Schedule_0", "Facility")]
        public Facility Facility {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_Schedule_0", "Facility").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_Schedule_0", "Facility").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Facility> FacilityReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_Schedule_0", "Facility");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Facility>("MSModel.FK_Schedule_0", "Facility", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInScheduleDay_0", "ScheduleInScheduleDay")]
        public EntityCollection<ScheduleInScheduleDay> ScheduleInScheduleDay {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScheduleInScheduleDay>("MSModel.FK_ScheduleInScheduleDay_0", "ScheduleInScheduleDay");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScheduleInScheduleDay>("MSModel.FK_ScheduleInScheduleDay_0", "ScheduleInScheduleDay", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInShift_1", "ScheduleInShift")]
        public EntityCollection<ScheduleInShift> ScheduleInShift {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScheduleInShift>("MSModel.FK_ScheduleInShift_1", "ScheduleInShift");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScheduleInShift>("MSModel.FK_ScheduleInShift_1", "ScheduleInShift", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_SchedulePoint_0", "SchedulePoint")]
        public EntityCollection<SchedulePoint> SchedulePoint {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SchedulePoint>("MSModel.FK_SchedulePoint_0", "SchedulePoint");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SchedulePoint>("MSModel.FK_SchedulePoint_0", "SchedulePoint", value);
                }
            }
        }
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MSModel", Name="ScheduleDay")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ScheduleDay : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new ScheduleDay object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="facilityId">Initial value of the FacilityId property.</param>
        public static ScheduleDay CreateScheduleDay(global::System.Guid id, global::System.String name, global::System.Guid facilityId) {
            ScheduleDay scheduleDay = new ScheduleDay();
            scheduleDay.Id = id;
            scheduleDay.Name = name;
            scheduleDay.FacilityId = facilityId;
            return scheduleDay;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description {
            get {
                return _Description;
            }
            set {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();

        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid FacilityId {
            get {
                return _FacilityId;
            }
            set {
                OnFacilityIdChanging(value);
                ReportPropertyChanging("FacilityId");
                _FacilityId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FacilityId");
                OnFacilityIdChanged();
            }
        }
        private global::System.Guid _FacilityId;
        partial void OnFacilityIdChanging(global::System.Guid value);
        partial void OnFacilityIdChanged();

        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> StartFromInSeconds {
            get {
                return _StartFromInSeconds;
            }
            set {
                OnStartFromInSecondsChanging(value);
                ReportPropertyChanging("StartFromInSeconds");
                _StartFromInSeconds = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartFromInSeconds");
                OnStartFromInSecondsChanged();
            }
        }
        private global::System.Nullable<global::System.Int64> _StartFromInSeconds;
        partial void OnStartFromInSecondsChanging(global::System.Nullable<global::System.Int64> value);
        partial void OnStartFromInSecondsChanged();

        #endregion

    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDay_0", "Facility")]
        public Facility Facility {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_ScheduleDay_0", "Facility").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_ScheduleDay_0", "Facility").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Facility> FacilityReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_ScheduleDay_0", "Facility");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Facility>("MSModel.FK_ScheduleDay_0", "Facility", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_PointInScheduleDay_0", "PointInScheduleDay")]
        public EntityCollection<PointInScheduleDay> PointInScheduleDay {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PointInScheduleDay>("MSModel.FK_PointInScheduleDay_0", "PointInScheduleDay");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PointInScheduleDay>("MSModel.FK_PointInScheduleDay_0", "PointInScheduleDay", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDayRepeateRule1", "RepeateRule")]
        public EntityCollection<RepeateRule> RepeateRule {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RepeateRule>("MSModel.FK_ScheduleDayRepeateRule1", "RepeateRule");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RepeateRule>("MSModel.FK_ScheduleDayRepeateRule1", "RepeateRule", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDayRepeateRule_0", "ScheduleDayRepeateRule")]
        public EntityCollection<ScheduleDayRepeateRule> ScheduleDayRepeateRule {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScheduleDayRepeateRule>("MSModel.FK_ScheduleDayRepeateRule_0", "ScheduleDayRepeateRule");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScheduleDayRepeateRule>("MSModel.FK_ScheduleDayRepeateRule_0", "ScheduleDayRepeateRule", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInScheduleDay_1", "ScheduleInScheduleDay")]
        public EntityCollection<ScheduleInScheduleDay> ScheduleInScheduleDay {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScheduleInScheduleDay>("MSModel.FK_ScheduleInScheduleDay_1", "ScheduleInScheduleDay");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScheduleInScheduleDay>("MSModel.FK_ScheduleInScheduleDay_1", "ScheduleInScheduleDay", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ShiftInScheduleDay_1", "ShiftInScheduleDay")]
        public EntityCollection<ShiftInScheduleDay> ShiftInScheduleDay {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ShiftInScheduleDay>("MSModel.FK_ShiftInScheduleDay_1", "ShiftInScheduleDay");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ShiftInScheduleDay>("MSModel.FK_ShiftInScheduleDay_1", "ShiftInScheduleDay", value);
                }
            }
        }
        #endregion

    }

    #region ComplexTypes
    #endregion

}
