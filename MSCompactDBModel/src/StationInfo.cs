/*
 * Maps an Entity Framework entity of model MSModel keyed by Id, with a required Name. Its single
 * navigation property is a collection of Facility entities through FK_Facility_0, so it sits on
 * the collection side of that association. Both scalar setters run the hook, report, store,
 * report, hook sequence, and the collection is fetched from the RelationshipManager on each read.
 */
namespace MSCompactDBModel
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="StationInfo")]
    public partial class StationInfo : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new StationInfo object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static StationInfo CreateStationInfo(global::System.Guid id, global::System.String name)
        {
            // Both values go through their setters, Id first. A null name throws from
            // SetValidValue, and the factory returns nothing.
            StationInfo stationInfo = new StationInfo();
            stationInfo.Id = id;
            stationInfo.Name = name;
            return stationInfo;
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
                // The guard skips the hooks and reports when the key is unchanged. Re-assigning
                // the same Id on an attached entity therefore avoids Entity Framework's refusal to
                // change keys.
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
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument refuses null, matching IsNullable=false. OnNameChanging and
                // ReportPropertyChanging have already run by the time it throws, while
                // ReportPropertyChanged and OnNameChanged do not run.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        /// <summary>
        /// Starts null on an instance built with new until Name is assigned, although the model
        /// requires a value.
        /// </summary>
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_Facility_0", "Facility")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Facility> Facility
        {
            get
            {
                // Returns the EntityCollection for role Facility of FK_Facility_0. Adding or
                // removing Facility items changes the relationships tracked for this entity.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Facility>("MSModel.FK_Facility_0", "Facility");
            }
            set
            {
                // Null assignments are ignored; only a non-null collection is passed to
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Facility>("MSModel.FK_Facility_0", "Facility", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
