/*
 * Base for bindable objects: it raises PropertyChanged for a named property and offers a setter
 * helper that stores a value and notifies only when that value actually changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base
{
    public class NotificationBase :  INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        /// <summary>
        /// The name comes from the calling property, and passing null explicitly throws. Equality
        /// uses the type's default comparer, and the new value is returned whether or not it was
        /// stored.
        /// </summary>
        protected prop RaiseAndSetIfChanged<prop>(ref prop oldValue, prop newvalue, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new System.Exception("PropertyName cannot be null");
            }
            if (System.Collections.Generic.EqualityComparer<prop>.Default.Equals(oldValue, newvalue))
                return newvalue;

            oldValue = newvalue;
            RaisePropertyChanged(propertyName);
            return oldValue;
        }
        protected void RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);
    }
}
