/*
 * Drives a yes/no pair of toggle buttons from an AnswerModel binding context. When the context
 * changes, BoolVal decides which button is toggled. A click toggles one button, untoggles the
 * other and writes the choice back to BoolVal. IsControlEnabled enables or disables both buttons
 * together, whether it is set in code or through a binding.
 */
namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
    using System;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class TriStateControl
    {
        /// <summary>
        /// Values that come in through a binding skip the CLR setter, so propertyChanged calls it
        /// to update the buttons; the SetValue it repeats holds an equal value and raises no
        /// further change.
        /// </summary>
        public static readonly BindableProperty IsControlEnabledProperty =
            BindableProperty.Create(nameof(IsControlEnabled), typeof(bool), typeof(TriStateControl), true, BindingMode.TwoWay, validateValue: (b, v) => true, propertyChanged: (binder, oldValue, newValue) => ((TriStateControl)binder).IsControlEnabled = (bool)newValue);

        public TriStateControl()
        {
            this.InitializeComponent();
        }

        public bool IsControlEnabled
        {
            get => (bool)this.GetValue(TriStateControl.IsControlEnabledProperty);

            set
            {
                this.SetValue(TriStateControl.IsControlEnabledProperty, value);
                this.btnYes.IsEnabled = this.btnNo.IsEnabled = value;
            }
        }

        protected override void OnBindingContextChanged()
        {
            // The context must be an AnswerModel or null; any other type throws on this cast.
            var answerModel = (AnswerModel)this.BindingContext;

            // With a null context both comparisons are false, so neither button shows as toggled.
            this.btnNo.IsToggled = answerModel?.BoolVal == false;
            this.btnYes.IsToggled = answerModel?.BoolVal == true;
            this.btnNo.IsEnabled = this.IsControlEnabled;
            this.btnYes.IsEnabled = this.IsControlEnabled;
            base.OnBindingContextChanged();
        }

        private void No_Clicked(object sender, EventArgs e)
        {
            this.btnYes.IsToggled = false;
            this.btnNo.IsToggled = true;
            this.setValue(false);
        }

        private void Yes_Clicked(object sender, EventArgs e)
        {
            this.btnYes.IsToggled = true;
            this.btnNo.IsToggled = false;
            this.setValue(true);
        }

        private void NA_Clicked(object sender, EventArgs e)
        {
        }

        private void setValue(bool val)
        {
            // The context must be a non-null AnswerModel when a button is clicked, or this write
            // throws.
            var thisBinding = (AnswerModel)this.BindingContext;
            thisBinding.BoolVal = val;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }
    }
}
