/*
 * Gives view models a shared event aggregator and raises PropertyChanged with the name read from a
 * property lambda such as () => Name, so no string name is written by hand.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Model.MVVMCore
{
    /// <summary>
    /// Base of the view models: holds the event aggregator and raises PropertyChanged by a
    /// property expression.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        protected ViewModelBase(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }

        /// <summary>
        /// Without an aggregator, the shared EventManager.EventAggregator is used.
        /// </summary>
        protected ViewModelBase()
            : this(EventManager.EventAggregator)
        {
        }

        public IEventAggregator EventAggregator { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            // The lambda body must be a member access; something like () => a + b makes this cast
            // throw.
            var member = (MemberExpression)property.Body;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(member.Member.Name));
        }
    }
}
