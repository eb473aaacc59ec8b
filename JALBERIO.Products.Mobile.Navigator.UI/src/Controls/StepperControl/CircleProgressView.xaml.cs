/*
 * A round, numbered button for one step of a stepper. Its number text and progress state are
 * two-way bindable properties. Setting the state swaps the button's style for one that is looked
 * up in the application resources under the name of a ProgressButtonStyleEnum value. Style changes
 * are posted to the main thread. A click passes StepperIndex to StepperTapAction, so the owner
 * learns which step was tapped.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CircleProgressView : ContentView
    {
        public CircleProgressView()
        {
            InitializeComponent();
        }

        #region Public Methods

        /// <summary>
        /// Replaces the current state style with the invalid style; any later ProgressState
        /// assignment restyles the button again.
        /// </summary>
        public void SetInvalidStyle()
        {
            _ = MainThread.InvokeOnMainThreadAsync(() =>
                                 {
                                     this.ProgressButton.Style = (Style)Application.Current.Resources[ProgressButtonStyleEnum.InvalidCircleButtonStyle.ToString()];
                                     return this.ProgressButton.Style;
                                 });
        }

        #endregion


        #region BindableProperty

        /// <summary>
        /// Both properties default to null and bind two-way, so a bound source can read back values
        /// set on the control.
        /// </summary>
        public static readonly BindableProperty ProgressNumberProperty = BindableProperty.Create(nameof(ProgressNumber), typeof(string), typeof(CircleProgressView), null, BindingMode.TwoWay, null, null, null, null, null);
        public static readonly BindableProperty ProgressStateProperty = BindableProperty.Create(nameof(ProgressState), typeof(StepperProgressStateEnum), typeof(CircleProgressView), null, BindingMode.TwoWay, null, null, null, null, null);

        #endregion


        #region Public Properties
        /// <summary>
        /// Receives StepperIndex on each click; while it is null, clicks do nothing.
        /// </summary>
        public Action<int> StepperTapAction { get; set; }

        public int StepperIndex { get; set; }

        public string ProgressNumber
        {
            get { return (string)GetValue(ProgressNumberProperty); }
            set
            {
                SetValue(ProgressNumberProperty, value);
                // Also copies the text onto the button, so the shown number follows each
                // assignment made through this property.
                ProgressButton.Text = value;
            }
        }

        public StepperProgressStateEnum ProgressState
        {
            get
            {
                return (StepperProgressStateEnum)GetValue(ProgressStateProperty);
            }
            set
            {
                SetValue(ProgressStateProperty, value);
                // Reads the stored value back and restyles the button to match it.
                SetProgressViewState(ProgressState);
            }
        }
        #endregion
        #region private Method
        private void SetProgressViewState(StepperProgressStateEnum state)
        {
            // Starts from the not-completed style, so any enum value without its own case falls
            // back to it.
            Style selectedStyle = (Style)Application.Current.Resources[ProgressButtonStyleEnum.NotCompletedCircleButtonStyle.ToString()];
            switch (state)
            {
                case StepperProgressStateEnum.Completed:
                    selectedStyle = (Style)Application.Current.Resources[ProgressButtonStyleEnum.CompletedCircleButtonStyle.ToString()];
                    break;
                case StepperProgressStateEnum.NotCompleted:
                    selectedStyle = (Style)Application.Current.Resources[ProgressButtonStyleEnum.NotCompletedCircleButtonStyle.ToString()];
                    break;
                case StepperProgressStateEnum.Active:
                    selectedStyle = (Style)Application.Current.Resources[ProgressButtonStyleEnum.ActiveCircleButtonStyle.ToString()];
                    break;
                default:
                    selectedStyle = (Style)Application.Current.Resources[ProgressButtonStyleEnum.NotCompletedCircleButtonStyle.ToString()];
                    break;
            }
            // Only the assignment is marshalled to the main thread; the lookup above runs on the
            // calling thread, and the returned task is discarded, so the setter does not wait for
            // the style to apply.
            _ = MainThread.InvokeOnMainThreadAsync(() =>
            {
                return this.ProgressButton.Style = selectedStyle;
            });
        }
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Height is not yet positive before the first layout pass, so the radius stays
            // untouched until a real size exists.
            if (ProgressButton.Height > 0)
            {
                // Half the height, truncated, makes the button a circle: a height of 41.6 gives
                // (int)41.6 = 41, and 41 / 2 = 20 by integer division.
                ProgressButton.CornerRadius = ((int)ProgressButton.Height) / 2;
            }
        }
        #endregion
        #region

        private void ProgressButton_Clicked(object sender, EventArgs e)
        {
            this.StepperTapAction?.Invoke(this.StepperIndex);
        }
        #endregion
    }


}
