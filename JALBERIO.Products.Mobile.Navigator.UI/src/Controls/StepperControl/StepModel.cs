/*
 * Holds one step's data. Changing IsInvalid or Title pushes the new value to the matching
 * callback, so a view can update itself.
 */
using System;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    public class StepModel
    {
        private bool isInvalid;
        private string title;

        public int Id { get; set; }
        public ContentView Content { get; set; }
        public Action<bool> UpdateInvalidAction { get; set; }
        public Action<string> UpdateTitleAction { get; set; }
        public bool IsVisited { get; set; }

        public bool IsInvalid
        {
            get { return isInvalid; }
            set
            {
                isInvalid = value;
                // Fires on every assignment, even if the value is unchanged; when no callback is
                // set, only the field changes.
                this.UpdateInvalidAction?.Invoke(value);
            }
        }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                this.UpdateTitleAction?.Invoke(value);
            }
        }

    }
}
