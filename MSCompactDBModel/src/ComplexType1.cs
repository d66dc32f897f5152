/*
 * Defines a value with no key of its own. It holds one Guid, ScheduleDayId, and is declared as a
 * complex type named ComplexType1 in the model namespace MSModel. CreateComplexType1 assigns its
 * argument through the property setter. The factory therefore runs the same partial hooks and
 * change reports that any later assignment would.
 */
namespace MSCompactDBModel
{
    #region Complex Types
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmComplexTypeAttribute(NamespaceName="MSModel", Name="ComplexType1")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class ComplexType1 : global::System.Data.Objects.DataClasses.ComplexObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ComplexType1 object.
        /// </summary>
        /// <param name="scheduleDayId">Initial value of the ScheduleDayId property.</param>
        public static ComplexType1 CreateComplexType1(global::System.Guid scheduleDayId)
        {
            ComplexType1 complexType1 = new ComplexType1();
            complexType1.ScheduleDayId = scheduleDayId;
            return complexType1;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid ScheduleDayId
        {
            get
            {
                return _ScheduleDayId;
            }
            set
            {
                // Nothing compares the new value with the old one, so assigning the current value
                // again still calls both hooks and both reports. They run in this order: the
                // Changing hook, ReportPropertyChanging, the store, ReportPropertyChanged, then
                // the Changed hook.
                OnScheduleDayIdChanging(value);
                ReportPropertyChanging("ScheduleDayId");
                _ScheduleDayId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ScheduleDayId");
                OnScheduleDayIdChanged();
            }
        }
        private global::System.Guid _ScheduleDayId;
        partial void OnScheduleDayIdChanging(global::System.Guid value);
        partial void OnScheduleDayIdChanged();

        #endregion
    }
    
    #endregion
    
}
