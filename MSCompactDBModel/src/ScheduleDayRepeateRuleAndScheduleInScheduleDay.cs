/*
 * Defines two Entity Framework entity classes, each a link row joining a ScheduleDay to one other
 * entity: ScheduleDayRepeateRule pairs it with a RepeateRule, and ScheduleInScheduleDay pairs it
 * with a Schedule and a StartFromInSeconds value. Each class stores its foreign keys as plain Guid
 * properties. It also exposes the same links as navigation properties, which reach the related
 * objects through the entity's RelationshipManager by association name. Every scalar setter runs
 * the same sequence: partial Changing hook, ReportPropertyChanging, store, ReportPropertyChanged,
 * partial Changed hook. Change tracking and any partial-class extensions therefore see each write
 * in that order.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace MSCompactDBModel
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MSModel", Name="ScheduleDayRepeateRule")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ScheduleDayRepeateRule : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new ScheduleDayRepeateRule object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="repateRuleId">Initial value of the RepateRuleId property.</param>
        /// <param name="scheduleDayId">Initial value of the ScheduleDayId property.</param>
        public static ScheduleDayRepeateRule CreateScheduleDayRepeateRule(global::System.Guid id, global::System.Guid repateRuleId, global::System.Guid scheduleDayId)
        {
            // The factory is the way to build an instance with every non-nullable scalar filled
            // in; navigation properties are left unset, so the related RepeateRule and ScheduleDay
            // must be attached separately or resolved from the keys later.
            ScheduleDayRepeateRule scheduleDayRepeateRule = new ScheduleDayRepeateRule();
            // Assigning through the public setters rather than the fields means the partial hooks
            // and change notifications fire even here, on an object not yet attached to any
            // context.
            scheduleDayRepeateRule.Id = id;
            scheduleDayRepeateRule.RepateRuleId = repateRuleId;
            scheduleDayRepeateRule.ScheduleDayId = scheduleDayId;
            return scheduleDayRepeateRule;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Id
        {
            // Returns the stored key without touching the relationship manager or the database.
            get
            {
                return _Id;
            }
            set
            {
                // Only the key property guards against same-value writes, so reassigning an equal
                // Guid raises no events; the other scalar setters below report a change on every
                // write, even when the value is unchanged.
                if (_Id != value)
                {
                    // The Changing hook runs before ReportPropertyChanging so a partial-class
                    // implementation can inspect or reject the new value while the field still
                    // holds the old one.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // ReportPropertyChanging has already let the state manager note the original
                    // value, which is why the assignment must sit between the two Report calls;
                    // for an entity tracked by a context, Entity Framework refuses edits to a key
                    // property at this point.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; it starts as the default Guid until the factory or a
        /// setter assigns it.
        /// </summary>
        private global::System.Guid _Id;
        /// <summary>
        /// Partial methods with no body in another part of the class are dropped along with their
        /// calls, so these hooks cost nothing unless implemented.
        /// </summary>
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RepateRuleId
        {
            get
            {
                return _RepateRuleId;
            }
            set
            {
                // No equality check here, so every assignment of RepateRuleId marks the property
                // as changed for the tracker.
                OnRepateRuleIdChanging(value);
                ReportPropertyChanging("RepateRuleId");
                // Holds the foreign key to the RepeateRule end of FK_ScheduleDayRepeateRule_1; the
                // RepeateRule navigation property below describes the same link by object.
                _RepateRuleId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RepateRuleId");
                OnRepateRuleIdChanged();
            }
        }
        private global::System.Guid _RepateRuleId;
        partial void OnRepateRuleIdChanging(global::System.Guid value);
        partial void OnRepateRuleIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // Foreign key to the ScheduleDay end of FK_ScheduleDayRepeateRule_0, written with
                // the same unconditional notify sequence as RepateRuleId.
                OnScheduleDayIdChanging(value);
                ReportPropertyChanging("ScheduleDayId");
                _ScheduleDayId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleDayId");
                OnScheduleDayIdChanged();
            }
        }
        private global::System.Guid _ScheduleDayId;
        partial void OnScheduleDayIdChanging(global::System.Guid value);
        partial void OnScheduleDayIdChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDayRepeateRule_1", "RepeateRule")]
        public RepeateRule RepeateRule
        {
            get
            {
                // Reads the Value of the EntityReference for FK_ScheduleDayRepeateRule_1; it is
                // null when the related RepeateRule has not been loaded or attached, even if
                // RepateRuleId holds a key.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RepeateRule>("MSModel.FK_ScheduleDayRepeateRule_1", "RepeateRule").Value;
            }
            // Assigning through the reference's Value lets the relationship manager update both
            // ends of the association; assigning null clears the link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RepeateRule>("MSModel.FK_ScheduleDayRepeateRule_1", "RepeateRule").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<RepeateRule> RepeateRuleReference
        {
            get
            {
                // Exposes the EntityReference itself so callers can call Load or check IsLoaded
                // before reading RepeateRule.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RepeateRule>("MSModel.FK_ScheduleDayRepeateRule_1", "RepeateRule");
            }
            set
            {
                // A null value is ignored rather than clearing anything; a non-null reference,
                // such as one produced by data-contract deserialization, is adopted through
                // InitializeRelatedReference as this entity's end of the association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RepeateRule>("MSModel.FK_ScheduleDayRepeateRule_1", "RepeateRule", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDayRepeateRule_0", "ScheduleDay")]
        public ScheduleDay ScheduleDay
        {
            get
            {
                // Same lookup as RepeateRule but for association FK_ScheduleDayRepeateRule_0,
                // whose target role is named ScheduleDay.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule_0", "ScheduleDay").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule_0", "ScheduleDay").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ScheduleDay> ScheduleDayReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule_0", "ScheduleDay");
            }
            set
            {
                // Null is silently skipped here too, so this setter cannot be used to detach the
                // ScheduleDay link; assign ScheduleDay = null for that.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ScheduleDay>("MSModel.FK_ScheduleDayRepeateRule_0", "ScheduleDay", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MSModel", Name="ScheduleInScheduleDay")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class ScheduleInScheduleDay : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new ScheduleInScheduleDay object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="startFromInSeconds">Initial value of the StartFromInSeconds property.</param>
        /// <param name="scheduleDayId">Initial value of the ScheduleDayId property.</param>
        /// <param name="scheduleId">Initial value of the ScheduleId property.</param>
        public static ScheduleInScheduleDay CreateScheduleInScheduleDay(global::System.Guid id, global::System.Int64 startFromInSeconds, global::System.Guid scheduleDayId, global::System.Guid scheduleId)
        {
            // Takes all four non-nullable scalars; Schedule and ScheduleDay navigation properties
            // stay unset until attached or loaded.
            ScheduleInScheduleDay scheduleInScheduleDay = new ScheduleInScheduleDay();
            scheduleInScheduleDay.Id = id;
            // StartFromInSeconds is stored as a 64-bit count with no range enforced anywhere in
            // this class, so a value such as 5400 or a negative number is kept exactly as given.
            scheduleInScheduleDay.StartFromInSeconds = startFromInSeconds;
            scheduleInScheduleDay.ScheduleDayId = scheduleDayId;
            scheduleInScheduleDay.ScheduleId = scheduleId;
            return scheduleInScheduleDay;
        }

        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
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
                // As with the other entity, only the key setter skips events when the new Guid
                // equals the current one.
                if (_Id != value)
                {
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
        public global::System.Int64 StartFromInSeconds
        {
            get
            {
                return _StartFromInSeconds;
            }
            set
            {
                // StartFromInSeconds reports a change on every write, including writes of the same
                // number, which marks the entity modified if it is tracked.
                OnStartFromInSecondsChanging(value);
                ReportPropertyChanging("StartFromInSeconds");
                _StartFromInSeconds = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartFromInSeconds");
                OnStartFromInSecondsChanged();
            }
        }
        /// <summary>
        /// Backing field for StartFromInSeconds; Int64 matches the factory parameter, so values
        /// beyond the Int32 range fit without conversion.
        /// </summary>
        private global::System.Int64 _StartFromInSeconds;
        partial void OnStartFromInSecondsChanging(global::System.Int64 value);
        partial void OnStartFromInSecondsChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                // Foreign key to the ScheduleDay end of FK_ScheduleInScheduleDay_1, paired with
                // the ScheduleDay navigation property below.
                OnScheduleDayIdChanging(value);
                ReportPropertyChanging("ScheduleDayId");
                _ScheduleDayId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleDayId");
                OnScheduleDayIdChanged();
            }
        }
        private global::System.Guid _ScheduleDayId;
        partial void OnScheduleDayIdChanging(global::System.Guid value);
        partial void OnScheduleDayIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ScheduleId
        {
            get
            {
                return _ScheduleId;
            }
            set
            {
                // Foreign key to the Schedule end of FK_ScheduleInScheduleDay_0, paired with the
                // Schedule navigation property below.
                OnScheduleIdChanging(value);
                ReportPropertyChanging("ScheduleId");
                _ScheduleId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleId");
                OnScheduleIdChanged();
            }
        }
        private global::System.Guid _ScheduleId;
        partial void OnScheduleIdChanging(global::System.Guid value);
        partial void OnScheduleIdChanged();

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInScheduleDay_0", "Schedule")]
        public Schedule Schedule
        {
            get
            {
                // Returns the Schedule attached through FK_ScheduleInScheduleDay_0, or null when
                // that end has not been loaded into the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_ScheduleInScheduleDay_0", "Schedule").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_ScheduleInScheduleDay_0", "Schedule").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<Schedule> ScheduleReference
        {
            get
            {
                // The returned EntityReference is the one the Schedule property reads, so loading
                // it here makes Schedule non-null afterwards.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Schedule>("MSModel.FK_ScheduleInScheduleDay_0", "Schedule");
            }
            set
            {
                // Only non-null references are adopted; passing null leaves the existing Schedule
                // link untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Schedule>("MSModel.FK_ScheduleInScheduleDay_0", "Schedule", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInScheduleDay_1", "ScheduleDay")]
        public ScheduleDay ScheduleDay
        {
            get
            {
                // Note the association numbering differs from ScheduleDayRepeateRule: here
                // ScheduleDay lives on FK_ScheduleInScheduleDay_1, and the name string must match
                // the model exactly or the lookup fails at runtime.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleInScheduleDay_1", "ScheduleDay").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleInScheduleDay_1", "ScheduleDay").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ScheduleDay> ScheduleDayReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ScheduleDay>("MSModel.FK_ScheduleInScheduleDay_1", "ScheduleDay");
            }
            set
            {
                // Like the other Reference setters, this adopts a supplied EntityReference and
                // does nothing when given null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ScheduleDay>("MSModel.FK_ScheduleInScheduleDay_1", "ScheduleDay", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
