/*
 * Base for view models that notify bindings of property changes, always posting the notification
 * to the UI thread. Setters call RaiseAndSetIfChanged, which writes the backing field and notifies
 * only when the value differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.Business.ViewModels
{
    public class NotificationBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged([CallerMemberName]string propName = null)
        {
            // The event is raised later on the main thread, not before this method returns, and
            // the handler null check runs at that time.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propName));
                }
            });
        }

        protected prop RaiseAndSetIfChanged<prop>(ref prop oldValue, prop newvalue, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new Exception("PropertyName cannot be null");
            }

            // Uses default equality, so assigning 5 over 5 returns without raising anything.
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
            // An empty property name tells bindings that every property may have changed.
            RaisePropertyChanged(string.Empty);
        }
    }

}
