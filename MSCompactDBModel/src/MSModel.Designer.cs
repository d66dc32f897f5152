namespace MSCompactDBModel
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class MSModelContainer : global::System.Data.Objects.ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new MSModelContainer object using the connection string found in the 'MSModelContainer' section of the application configuration file.
        /// </summary>
        public MSModelContainer() : 
                base("name=MSModelContainer", "MSModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new MSModelContainer object.
        /// </summary>
        public MSModelContainer(string connectionString) : 
                base(connectionString, "MSModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        /// <summary>
        /// Initialize a new MSModelContainer object.
        /// </summary>
        public MSModelContainer(global::System.Data.EntityClient.EntityConnection connection) : 
                base(connection, "MSModelContainer")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        #endregion

        #region Partial Methods
    
        partial void OnContextCreated();

        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<DateRecord> DateRecord
        {
            get
            {
                if ((this._DateRecord == null))
                {
                    this._DateRecord = base.CreateObjectSet<DateRecord>("DateRecord");
                }
                return this._DateRecord;
            }
        }
        private global::System.Data.Objects.ObjectSet<DateRecord> _DateRecord;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<EventModel> EventModel
        {
            get
            {
                if ((this._EventModel == null))
                {
                    this._EventModel = base.CreateObjectSet<EventModel>("EventModel");
                }
                return this._EventModel;
            }
        }
        private global::System.Data.Objects.ObjectSet<EventModel> _EventModel;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Facility> Facility
        {
            get
            {
                if ((this._Facility == null))
                {
                    this._Facility = base.CreateObjectSet<Facility>("Facility");
                }
                return this._Facility;
            }
        }
        private global::System.Data.Objects.ObjectSet<Facility> _Facility;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<FileInfo> FileInfo
        {
            get
            {
                if ((this._FileInfo == null))
                {
                    this._FileInfo = base.CreateObjectSet<FileInfo>("FileInfo");
                }
                return this._FileInfo;
            }
        }
        private global::System.Data.Objects.ObjectSet<FileInfo> _FileInfo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<PointDictionary> PointDictionary
        {
            get
            {
                if ((this._PointDictionary == null))
                {
                    this._PointDictionary = base.CreateObjectSet<PointDictionary>("PointDictionary");
                }
                return this._PointDictionary;
            }
        }
        private global::System.Data.Objects.ObjectSet<PointDictionary> _PointDictionary;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<PointInfo> PointInfo
        {
            get
            {
                if ((this._PointInfo == null))
                {
                    this._PointInfo = base.CreateObjectSet<PointInfo>("PointInfo");
                }
                return this._PointInfo;
            }
        }
        private global::System.Data.Objects.ObjectSet<PointInfo> _PointInfo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<PointInScheduleDay> PointInScheduleDay
        {
            get
            {
                if ((this._PointInScheduleDay == null))
                {
                    this._PointInScheduleDay = base.CreateObjectSet<PointInScheduleDay>("PointInScheduleDay");
                }
                return this._PointInScheduleDay;
            }
        }
        private global::System.Data.Objects.ObjectSet<PointInScheduleDay> _PointInScheduleDay;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<RepeateRule> RepeateRule
        {
            get
            {
                if ((this._RepeateRule == null))
                {
                    this._RepeateRule = base.CreateObjectSet<RepeateRule>("RepeateRule");
                }
                return this._RepeateRule;
            }
        }
        private global::System.Data.Objects.ObjectSet<RepeateRule> _RepeateRule;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Schedule> Schedule
        {
            get
            {
                if ((this._Schedule == null))
                {
                    this._Schedule = base.CreateObjectSet<Schedule>("Schedule");
                }
                return this._Schedule;
            }
        }
        private global::System.Data.Objects.ObjectSet<Schedule> _Schedule;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ScheduleDay> ScheduleDay
        {
            get
            {
                if ((this._ScheduleDay == null))
                {
                    this._ScheduleDay = base.CreateObjectSet<ScheduleDay>("ScheduleDay");
                }
                return this._ScheduleDay;
            }
        }
        private global::System.Data.Objects.ObjectSet<ScheduleDay> _ScheduleDay;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ScheduleDayRepeateRule> ScheduleDayRepeateRule
        {
            get
            {
                if ((this._ScheduleDayRepeateRule == null))
                {
                    this._ScheduleDayRepeateRule = base.CreateObjectSet<ScheduleDayRepeateRule>("ScheduleDayRepeateRule");
                }
                return this._ScheduleDayRepeateRule;
            }
        }
        private global::System.Data.Objects.ObjectSet<ScheduleDayRepeateRule> _ScheduleDayRepeateRule;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ScheduleInScheduleDay> ScheduleInScheduleDay
        {
            get
            {
                if ((this._ScheduleInScheduleDay == null))
                {
                    this._ScheduleInScheduleDay = base.CreateObjectSet<ScheduleInScheduleDay>("ScheduleInScheduleDay");
                }
                return this._ScheduleInScheduleDay;
            }
        }
        private global::System.Data.Objects.ObjectSet<ScheduleInScheduleDay> _ScheduleInScheduleDay;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ScheduleInShift> ScheduleInShift
        {
            get
            {
                if ((this._ScheduleInShift == null))
                {
                    this._ScheduleInShift = base.CreateObjectSet<ScheduleInShift>("ScheduleInShift");
                }
                return this._ScheduleInShift;
            }
        }
        private global::System.Data.Objects.ObjectSet<ScheduleInShift> _ScheduleInShift;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<SchedulePoint> SchedulePoint
        {
            get
            {
                if ((this._SchedulePoint == null))
                {
                    this._SchedulePoint = base.CreateObjectSet<SchedulePoint>("SchedulePoint");
                }
                return this._SchedulePoint;
            }
        }
        private global::System.Data.Objects.ObjectSet<SchedulePoint> _SchedulePoint;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<Shift> Shift
        {
            get
            {
                if ((this._Shift == null))
                {
                    this._Shift = base.CreateObjectSet<Shift>("Shift");
                }
                return this._Shift;
            }
        }
        private global::System.Data.Objects.ObjectSet<Shift> _Shift;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ShiftInScheduleDay> ShiftInScheduleDay
        {
            get
            {
                if ((this._ShiftInScheduleDay == null))
                {
                    this._ShiftInScheduleDay = base.CreateObjectSet<ShiftInScheduleDay>("ShiftInScheduleDay");
                }
                return this._ShiftInScheduleDay;
            }
        }
        private global::System.Data.Objects.ObjectSet<ShiftInScheduleDay> _ShiftInScheduleDay;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<StationInfo> StationInfo
        {
            get
            {
                if ((this._StationInfo == null))
                {
                    this._StationInfo = base.CreateObjectSet<StationInfo>("StationInfo");
                }
                return this._StationInfo;
            }
        }
        private global::System.Data.Objects.ObjectSet<StationInfo> _StationInfo;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the DateRecord EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDateRecord(DateRecord dateRecord)
        {
            base.AddObject("DateRecord", dateRecord);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the EventModel EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEventModel(EventModel eventModel)
        {
            base.AddObject("EventModel", eventModel);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Facility EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFacility(Facility facility)
        {
            base.AddObject("Facility", facility);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the FileInfo EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFileInfo(FileInfo fileInfo)
        {
            base.AddObject("FileInfo", fileInfo);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PointDictionary EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPointDictionary(PointDictionary pointDictionary)
        {
            base.AddObject("PointDictionary", pointDictionary);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PointInfo EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPointInfo(PointInfo pointInfo)
        {
            base.AddObject("PointInfo", pointInfo);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the PointInScheduleDay EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToPointInScheduleDay(PointInScheduleDay pointInScheduleDay)
        {
            base.AddObject("PointInScheduleDay", pointInScheduleDay);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the RepeateRule EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRepeateRule(RepeateRule repeateRule)
        {
            base.AddObject("RepeateRule", repeateRule);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Schedule EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSchedule(Schedule schedule)
        {
            base.AddObject("Schedule", schedule);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ScheduleDay EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToScheduleDay(ScheduleDay scheduleDay)
        {
            base.AddObject("ScheduleDay", scheduleDay);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ScheduleDayRepeateRule EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToScheduleDayRepeateRule(ScheduleDayRepeateRule scheduleDayRepeateRule)
        {
            base.AddObject("ScheduleDayRepeateRule", scheduleDayRepeateRule);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ScheduleInScheduleDay EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToScheduleInScheduleDay(ScheduleInScheduleDay scheduleInScheduleDay)
        {
            base.AddObject("ScheduleInScheduleDay", scheduleInScheduleDay);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ScheduleInShift EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToScheduleInShift(ScheduleInShift scheduleInShift)
        {
            base.AddObject("ScheduleInShift", scheduleInShift);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the SchedulePoint EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToSchedulePoint(SchedulePoint schedulePoint)
        {
            base.AddObject("SchedulePoint", schedulePoint);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Shift EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToShift(Shift shift)
        {
            base.AddObject("Shift", shift);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ShiftInScheduleDay EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToShiftInScheduleDay(ShiftInScheduleDay shiftInScheduleDay)
        {
            base.AddObject("ShiftInScheduleDay", shiftInScheduleDay);
        }
    
        /// <summary>
        /// Deprecated Method for adding a new object to the StationInfo EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToStationInfo(StationInfo stationInfo)
        {
            base.AddObject("StationInfo", stationInfo);
        }
        #endregion
    }

    #endregion
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="DateRecord")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class DateRecord : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new DateRecord object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="date">Initial value of the Date property.</param>
        /// <param name="repeateRuleId">Initial value of the RepeateRuleId property.</param>
        public static DateRecord CreateDateRecord(global::System.Guid id, global::System.DateTime date, global::System.Guid repeateRuleId)
        {
            DateRecord dateRecord = new DateRecord();
            dateRecord.Id = id;
            dateRecord.Date = date;
            dateRecord.RepeateRuleId = repeateRuleId;
            return dateRecord;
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
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                OnDateChanging(value);
                ReportPropertyChanging("Date");
                _Date = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
                OnDateChanged();
            }
        }
        private global::System.DateTime _Date;
        partial void OnDateChanging(global::System.DateTime value);
        partial void OnDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid RepeateRuleId
        {
            get
            {
                return _RepeateRuleId;
            }
            set
            {
                OnRepeateRuleIdChanging(value);
                ReportPropertyChanging("RepeateRuleId");
                _RepeateRuleId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RepeateRuleId");
                OnRepeateRuleIdChanged();
            }
        }
        private global::System.Guid _RepeateRuleId;
        partial void OnRepeateRuleIdChanging(global::System.Guid value);
        partial void OnRepeateRuleIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_DateRecord_0", "RepeateRule")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public RepeateRule RepeateRule
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RepeateRule>("MSModel.FK_DateRecord_0", "RepeateRule").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RepeateRule>("MSModel.FK_DateRecord_0", "RepeateRule").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<RepeateRule> RepeateRuleReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RepeateRule>("MSModel.FK_DateRecord_0", "RepeateRule");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RepeateRule>("MSModel.FK_DateRecord_0", "RepeateRule", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="EventModel")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class EventModel : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EventModel object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="recNum">Initial value of the RecNum property.</param>
        /// <param name="recTime">Initial value of the RecTime property.</param>
        /// <param name="markId">Initial value of the MarkId property.</param>
        /// <param name="fileInfoId">Initial value of the FileInfoId property.</param>
        public static EventModel CreateEventModel(global::System.Guid id, global::System.Int64 recNum, global::System.DateTime recTime, global::System.String markId, global::System.Guid fileInfoId)
        {
            EventModel eventModel = new EventModel();
            eventModel.Id = id;
            eventModel.RecNum = recNum;
            eventModel.RecTime = recTime;
            eventModel.MarkId = markId;
            eventModel.FileInfoId = fileInfoId;
            return eventModel;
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
        private global::System.Guid _Id;
        partial void OnIdChanging(global::System.Guid value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 RecNum
        {
            get
            {
                return _RecNum;
            }
            set
            {
                OnRecNumChanging(value);
                ReportPropertyChanging("RecNum");
                _RecNum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecNum");
                OnRecNumChanged();
            }
        }
        private global::System.Int64 _RecNum;
        partial void OnRecNumChanging(global::System.Int64 value);
        partial void OnRecNumChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime RecTime
        {
            get
            {
                return _RecTime;
            }
            set
            {
                OnRecTimeChanging(value);
                ReportPropertyChanging("RecTime");
                _RecTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecTime");
                OnRecTimeChanged();
            }
        }
        private global::System.DateTime _RecTime;
        partial void OnRecTimeChanging(global::System.DateTime value);
        partial void OnRecTimeChanged();
    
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
                OnMarkIdChanging(value);
                ReportPropertyChanging("MarkId");
                _MarkId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MarkId");
                OnMarkIdChanged();
            }
        }
        private global::System.String _MarkId;
        partial void OnMarkIdChanging(global::System.String value);
        partial void OnMarkIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ScheduleActualStart
        {
            get
            {
                return _ScheduleActualStart;
            }
            set
            {
                OnScheduleActualStartChanging(value);
                ReportPropertyChanging("ScheduleActualStart");
                _ScheduleActualStart = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleActualStart");
                OnScheduleActualStartChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _ScheduleActualStart;
        partial void OnScheduleActualStartChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnScheduleActualStartChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ScheduleActualEndTime
        {
            get
            {
                return _ScheduleActualEndTime;
            }
            set
            {
                OnScheduleActualEndTimeChanging(value);
                ReportPropertyChanging("ScheduleActualEndTime");
                _ScheduleActualEndTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleActualEndTime");
                OnScheduleActualEndTimeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _ScheduleActualEndTime;
        partial void OnScheduleActualEndTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnScheduleActualEndTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid FileInfoId
        {
            get
            {
                return _FileInfoId;
            }
            set
            {
                OnFileInfoIdChanging(value);
                ReportPropertyChanging("FileInfoId");
                _FileInfoId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FileInfoId");
                OnFileInfoIdChanged();
            }
        }
        private global::System.Guid _FileInfoId;
        partial void OnFileInfoIdChanging(global::System.Guid value);
        partial void OnFileInfoIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> FacilityId
        {
            get
            {
                return _FacilityId;
            }
            set
            {
                OnFacilityIdChanging(value);
                ReportPropertyChanging("FacilityId");
                _FacilityId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FacilityId");
                OnFacilityIdChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _FacilityId;
        partial void OnFacilityIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnFacilityIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_EventModel_0", "Facility")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Facility Facility
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_EventModel_0", "Facility").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_EventModel_0", "Facility").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Facility> FacilityReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Facility>("MSModel.FK_EventModel_0", "Facility");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Facility>("MSModel.FK_EventModel_0", "Facility", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_EventModel_1", "FileInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public FileInfo FileInfo
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FileInfo>("MSModel.FK_EventModel_1", "FileInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FileInfo>("MSModel.FK_EventModel_1", "FileInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<FileInfo> FileInfoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<FileInfo>("MSModel.FK_EventModel_1", "FileInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<FileInfo>("MSModel.FK_EventModel_1", "FileInfo", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="MSModel", Name="Facility")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Facility : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Facility object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static Facility CreateFacility(global::System.Guid id, global::System.String name)
        {
            Facility facility = new Facility();
            facility.Id = id;
            facility.Name = name;
            return facility;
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
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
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
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> StationInfoId
        {
            get
            {
                return _StationInfoId;
            }
            set
            {
                OnStationInfoIdChanging(value);
                ReportPropertyChanging("StationInfoId");
                _StationInfoId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StationInfoId");
                OnStationInfoIdChanged();
            }
        }
        private global::System.Nullable<global::System.Guid> _StationInfoId;
        partial void OnStationInfoIdChanging(global::System.Nullable<global::System.Guid> value);
        partial void OnStationInfoIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_EventModel_0", "EventModel")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<EventModel> EventModel
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EventModel>("MSModel.FK_EventModel_0", "EventModel");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EventModel>("MSModel.FK_EventModel_0", "EventModel", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_Facility_0", "StationInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public StationInfo StationInfo
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<StationInfo>("MSModel.FK_Facility_0", "StationInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<StationInfo>("MSModel.FK_Facility_0", "StationInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<StationInfo> StationInfoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<StationInfo>("MSModel.FK_Facility_0", "StationInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<StationInfo>("MSModel.FK_Facility_0", "StationInfo", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_PointInfo_0", "PointInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<PointInfo> PointInfo
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PointInfo>("MSModel.FK_PointInfo_0", "PointInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PointInfo>("MSModel.FK_PointInfo_0", "PointInfo", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_Schedule_0", "Schedule")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Schedule> Schedule
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Schedule>("MSModel.FK_Schedule_0", "Schedule");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Schedule>("MSModel.FK_Schedule_0", "Schedule", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_ScheduleDay_0", "ScheduleDay")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ScheduleDay> ScheduleDay
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ScheduleDay>("MSModel.FK_ScheduleDay_0", "ScheduleDay");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ScheduleDay>("MSModel.FK_ScheduleDay_0", "ScheduleDay", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("MSModel", "FK_Shift_0", "Shift")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Shift> Shift
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Shift>("MSModel.FK_Shift_0", "Shift");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Shift>("MSModel.FK_Shift_0", "Shift", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
