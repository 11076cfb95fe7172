/*
 * Relays property-change notifications from a wrapped data object to this source's own listeners.
 * The constructor checks and stores the object, then subscribes a private handler that passes each
 * property name to the overridable raise method, which re-raises the event with this instance as
 * sender.
 */
using System;
using System.ComponentModel;
using BrariVan.Utility.Common;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// CSLA BindingSource does not implement the INotifyPropertyChanged interface. This class helps to implement it.
    /// </summary>
    public abstract class BaseBindingDataSource : INotifyPropertyChanged
    {
        /// <summary>
        /// This event handler is fired when the data object is updated.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Object on which the belonging data source is based on.
        /// </summary>
        protected INotifyPropertyChanged _dataObject;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="dataObject">Object whose property changes are forwarded.</param>
        public BaseBindingDataSource(INotifyPropertyChanged dataObject)
        {
            ValueUtility.AssertNotNullObject("dataObject", dataObject);
            _dataObject = dataObject;
            // From here on, each change the data object reports is forwarded through this source.
            _dataObject.PropertyChanged += new PropertyChangedEventHandler(_dataObject_PropertyChanged);
        }

        void _dataObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the property name is carried over; listeners receive this source, not the data
            // object, as sender.
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Fires PropertyChanged event
        /// </summary>
        /// <param name="propertyName">Name of the property that has been modified.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips raising when no listener is attached, since invoking a null delegate would
            // throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
