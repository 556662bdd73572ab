using System;
using System.ComponentModel;
using System.Diagnostics;


namespace AdBlockerLibrary.ViewModel
{

    /// <summary>
    /// Base for the view models. It raises PropertyChanged for a named property, and in DEBUG
    /// builds it can check that name against the object's public properties.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        // Public Events
        public event PropertyChangedEventHandler PropertyChanged;

        // Constructor(s)
        protected ViewModelBase()
        {
            // This sets the backing field. A derived class that overrides the virtual getter
            // supplies its own value instead.
            ThrowOnInvalidPropertyName = true;
        }

        // Public Properties

        /// <summary>
        /// Raises the PropertyChange event for the property specified.
        /// </summary>
        /// <param name="propertyName">Name of the property being changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event field is read once, so a handler removed at the same moment cannot cause a
            // call on null.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Gets/sets whether to throw an exception when an attempt is made to notify observers
        /// of a change in the value of a property that does not exist for this object.  
        /// </summary>
        /// <seealso cref="OnPropertyChanged"/>
        protected virtual bool ThrowOnInvalidPropertyName { get; }

        // Public Methods

        /// <summary>
        /// Warns users of mistakes in property names sent in in events.
        /// </summary>
        /// <remarks>By making this a conditional compilation, only compile this function
        /// when in debug mode.</remarks>
        [Conditional("DEBUG"), DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real, public, instance property of this object
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                // Calls to VerifyPropertyName are removed unless DEBUG is defined, so this check
                // never runs in builds without it.
                string message = "Invalid property name: " + propertyName;
                // When throwing is turned off, an unknown name is ignored and the message is
                // discarded.
                if (ThrowOnInvalidPropertyName == true)
                {
                    throw new Exception(message);
                }
            }
        }
    }
}
