/*
 * Base for view models that raise INotifyPropertyChanged on the UI thread. RaiseAndSetIfChanged
 * writes through a ref field and raises only on a real change. RaisePropertyChanged posts the
 * event to the main thread and drops it when the device idiom is unsupported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class NotificationBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName] string propName = null)
        {
            // With an unsupported idiom the notification is dropped rather than raised
            // synchronously. The handler is read inside the posted action, so subscribers added
            // before it runs are notified.
            if (Device.Idiom != TargetIdiom.Unsupported)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propName));
                    }
                });
            }
        }

        /// <summary>
        /// Sets and calls OnPropertyChanged if needed
        /// </summary>
        /// <typeparam name="prop"></typeparam>
        /// <param name="oldValue">Property to set</param>
        /// <param name="newvalue">Value to set</param>
        /// <param name="propertyName">Name of the property for OnPropertyName.</param>
        /// <returns></returns>
        protected prop RaiseAndSetIfChanged<prop>(ref prop oldValue, prop newvalue,
            [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new Exception("PropertyName cannot be null");
            }
            // Equal values return early, so no event is raised and the field is left untouched.
            if (EqualityComparer<prop>.Default.Equals(oldValue, newvalue))
            {
                return newvalue;
            }
            oldValue = newvalue;
            RaisePropertyChanged(propertyName);
            return oldValue;
        }

        protected void RaiseAllPropertiesChanged()
        {
            // An empty property name tells bindings that every property changed.
            RaisePropertyChanged(string.Empty);
        }
    }
}
