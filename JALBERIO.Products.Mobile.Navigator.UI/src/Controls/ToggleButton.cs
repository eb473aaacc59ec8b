/*
 * Keeps a bindable on/off flag, false by default, and mirrors it into the ToggledOn or ToggledOff
 * visual state whenever the flag changes and when the button gets a parent.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    /// <summary>
    /// Button with an on/off state, shown through the "ToggledOn"/"ToggledOff" visual states.
    /// </summary>
    public class ToggleButton : Button
    {
        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(ToggleButton), false,
            propertyChanged: (bindable, oldValue, newValue) => ((ToggleButton)bindable).UpdateState());

        public bool IsToggled
        {
            get => (bool)GetValue(IsToggledProperty);
            set => SetValue(IsToggledProperty, value);
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // The default false never raises propertyChanged, so without this call the button
            // would not enter ToggledOff.
            UpdateState();
        }

        private void UpdateState()
        {
            VisualStateManager.GoToState(this, IsToggled ? "ToggledOn" : "ToggledOff");
        }
    }
}
