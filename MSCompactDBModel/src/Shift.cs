/*
 * Maps an Entity Framework entity of model MSModel keyed by Id. It has a required Name, an
 * optional Description, a length in seconds and a FacilityId foreign key. It holds a reference to
 * the Facility of FK_Shift_0. It also holds collections of ScheduleInShift and ShiftInScheduleDay
 * entities through FK_ScheduleInShift_0 and FK_ShiftInScheduleDay_0, the same relationship names
 * those classes use for their Shift property, so both sides read one relationship. Scalar setters
 * run the hook, report, store, report, hook sequence, while navigation properties keep no fields
 * and go to the RelationshipManager on each access.
 */
namespace MSCompactDBModel
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="Shift")]
    public partial class Shift : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Shift object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="durationInSeconds">Initial value of the DurationInSeconds property.</param>
        /// <param name="facilityId">Initial value of the FacilityId property.</param>
        public static Shift CreateShift(global::System.Guid id, global::System.String name, global::System.Int64 durationInSeconds, global::System.Guid facilityId)
        {
            // Description is not a factory parameter because the model lets it be null, and it
            // stays null until set. A null name makes the factory throw from the Name setter after
            // Id has already been assigned on the object being built.
            Shift shift = new Shift();
            shift.Id = id;
            shift.Name = name;
            shift.DurationInSeconds = durationInSeconds;
            shift.FacilityId = facilityId;
            return shift;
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
                // The guard skips the hooks and reports for an unchanged key, which keeps
                // re-assigning the same Id on an attached Shift from triggering Entity Framework's
                // refusal to change keys.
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
        /// Backing field for the entity key; the attribute marks it EntityKeyProperty.
        /// </summary>
        private global::System.Guid _Id;
        /// <summary>
        /// Partial hooks: the calls vanish when no body is declared; a declared OnIdChanging
        /// receives the new key before the changing report.
        /// </summary>
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // The hook receives the value before SetValidValue checks it, so it runs even for
                // a null that is then refused.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument marks Name as non-nullable. SetValidValue throws on null
                // after ReportPropertyChanging has fired, so neither ReportPropertyChanged nor
                // OnNameChanged runs for that assignment.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        /// <summary>
        /// Holds null on an instance made with new until Name is assigned, although the model
        /// requires a value.
        /// </summary>
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The true argument lets null through, matching IsNullable=true. Description is
                // the only string property among these entity classes stored this way.
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 DurationInSeconds
        {
            get
            {
                return _DurationInSeconds;
            }
            set
            {
                // No equality check here, so re-assigning the same length still reports a change.
                OnDurationInSecondsChanging(value);
                ReportPropertyChanging("DurationInSeconds");
                // Any Int64 is stored, zero and negative values included. Nothing here compares it
                // with the StartFromInSeconds values held by ScheduleInShift or
                // ShiftInScheduleDay.
                _DurationInSeconds = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid FacilityId
        {
            get
            {
                return _FacilityId;
            }
            set
            {
                // The value pairs with association FK_Shift_0; changing it does not by itself
                // update the loaded Facility reference.
                OnFacilityIdChanging(value);
                ReportPropertyChanging("FacilityId");
                _FacilityId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FacilityId");
                OnFacilityIdChanged();
            }
        }
        /// <summary>
        /// Reads of FacilityId return this field. Facility and FacilityReference read the
        /// relationship instead, so the two can disagree until one is brought into line with the
        /// other.
        /// </summary>
        private global::System.Guid _FacilityId;
        partial void OnFacilityIdChanging(global::System.Guid value);
        partial void OnFacilityIdChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_Shift_0", "Facility")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Facility Facility
        {
            get
            {
                // Each read looks up the EntityReference for role Facility of FK_Shift_0 and
                // returns its Value, which is null when the reference holds no Facility.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_Shift_0", "Facility").Value;
            }
            // Assigning a Facility sets the relationship, and null removes it; FacilityId keeps
            // whatever value it had.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_Shift_0", "Facility").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<Facility> FacilityReference
        {
            get
            {
                // Returns the EntityReference itself, for Load or EntityKey access, rather than
                // the Facility it may hold.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_Shift_0", "Facility");
            }
            set
            {
                // Null is ignored; only a non-null reference is handed to
                // InitializeRelatedReference for this relationship and role.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Facility>("MSModel.FK_Shift_0", "Facility", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleInShift_0", "ScheduleInShift")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ScheduleInShift> ScheduleInShift
        {
            get
            {
                // Returns the EntityCollection for role ScheduleInShift of FK_ScheduleInShift_0.
                // Adding or removing items changes the relationships of this Shift. This
                // collection is the other side of ScheduleInShift.Shift.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScheduleInShift>("MSModel.FK_ScheduleInShift_0", "ScheduleInShift");
            }
            set
            {
                // The property cannot be set to null: such an assignment is ignored. A non-null
                // collection goes to InitializeRelatedCollection and becomes this entity's
                // collection for the relationship.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScheduleInShift>("MSModel.FK_ScheduleInShift_0", "ScheduleInShift", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ShiftInScheduleDay_0", "ShiftInScheduleDay")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ShiftInScheduleDay> ShiftInScheduleDay
        {
            get
            {
                // Returns the EntityCollection for role ShiftInScheduleDay of
                // FK_ShiftInScheduleDay_0. It is the other side of ShiftInScheduleDay.Shift, so
                // its items are the entities whose Shift navigation points here.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ShiftInScheduleDay>("MSModel.FK_ShiftInScheduleDay_0", "ShiftInScheduleDay");
            }
            set
            {
                // Null is ignored; only a non-null collection is passed to
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ShiftInScheduleDay>("MSModel.FK_ShiftInScheduleDay_0", "ShiftInScheduleDay", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
