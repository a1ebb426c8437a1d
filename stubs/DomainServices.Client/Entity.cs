// Stands in for WCF RIA Services' Entity: change notices, validation against the
// DataAnnotations attributes, and the identity that the entity sets track.
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Runtime.Serialization;

namespace System.ServiceModel.DomainServices.Client
{
    [DataContract]
    public abstract class Entity : INotifyPropertyChanged, INotifyPropertyChanging
    {
        // Set by the entity set that tracks this entity; null while it is in no context.
        internal EntityContainer EntityContainer;

        // Members marked Editable(false, AllowInitialValue = true) that took their first value.
        // Created on first use: the serializer does not run initializers.
        private HashSet<string> _initialValuesTaken;

        public event PropertyChangedEventHandler PropertyChanged;

        public event PropertyChangingEventHandler PropertyChanging;

        public virtual object GetIdentity()
        {
            return null;
        }

        protected void RaiseDataMemberChanging(string propertyName)
        {
            this.PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }

        protected void RaiseDataMemberChanged(string propertyName)
        {
            this.RaisePropertyChanged(propertyName);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // Throws ValidationException for a value that breaks the property's attributes, and
        // InvalidOperationException for a change to a member that is not editable.
        protected void ValidateProperty(string propertyName, object value)
        {
            Validator.ValidateProperty(value, new ValidationContext(this) { MemberName = propertyName });
            EditableAttribute editable = this.GetType().GetProperty(propertyName).GetCustomAttribute<EditableAttribute>();
            if (editable != null && !editable.AllowEdit
                && (!editable.AllowInitialValue || !(this._initialValuesTaken ??= new HashSet<string>()).Add(propertyName)))
            {
                throw new InvalidOperationException($"{propertyName} can't be changed once it has a value.");
            }
        }
    }
}
