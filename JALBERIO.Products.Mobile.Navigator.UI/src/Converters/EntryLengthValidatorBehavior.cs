/*
 * Behavior that limits the text length of Entry controls using the numeric keyboard to MaxLength
 * by undoing any edit that goes past it.
 */
using System;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Converters
{
    public class EntryLengthValidatorBehavior: Behavior<Entry>  
    {  
        /// <summary>
        /// Defaults to 0, which undoes every non-empty edit on a numeric entry until a limit is
        /// set.
        /// </summary>
        public int MaxLength { get; set; }  
  
        protected override void OnAttachedTo(Entry bindable)  
        {  
            base.OnAttachedTo(bindable);  
            bindable.TextChanged += OnEntryTextChanged;  
        }  
  
        protected override void OnDetachingFrom(Entry bindable)  
        {  
            base.OnDetachingFrom(bindable);  
            bindable.TextChanged -= OnEntryTextChanged;  
        }  
  
        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)  
        {  
            try
            {
                Entry entry = (Entry)sender;
                // Entries with any other keyboard are not limited.
                if (entry.Keyboard != Keyboard.Numeric)
                    return;

                // Null text skips the check. With MaxLength 3, typing a fourth digit after "123"
                // puts back "123".
                if (entry.Text?.Length> MaxLength)  
                {  
                  entry.Text =  e.OldTextValue;
                }  
            }  
            catch (Exception exception)
            {
                SoftwareSolutions.MobileCoe.Diagnostics.UltraLogger.Error(this, exception,nameof(OnEntryTextChanged));
            }
        }
    }
  }
