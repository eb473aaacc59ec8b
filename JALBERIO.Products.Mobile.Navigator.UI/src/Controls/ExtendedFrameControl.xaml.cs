/*
 * A frame control, bound to itself, that reports taps through its FrameClicked event. A tap
 * reaches TapGestureRecognizer_Tapped, which forwards to AddTapGestureToControl. When
 * ApplyClickAnimation is on, that method first grows and dims the control, then restores its scale
 * and opacity, and only afterwards raises FrameClicked with the original sender and arguments.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtendedFrameControl
    {
        public event EventHandler FrameClicked;

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(propertyName: "Command",
            returnType: typeof(ICommand), declaringType: typeof(ExtendedFrameControl), defaultValue: null);

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            propertyName: "CommandParameter", returnType: typeof(object), declaringType: typeof(ExtendedFrameControl), defaultValue: null);

        public static readonly BindableProperty ApplyClickAnimationProperty =
            BindableProperty.Create(propertyName: "ApplyClickAnimation", returnType: typeof(bool),
                declaringType: typeof(ExtendedFrameControl), defaultValue: false);

        /// <summary>
        /// Base animation duration in milliseconds; the first step scales over twice this value
        /// while fading over it once.
        /// </summary>
        uint exitLength = 250;

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public bool ApplyClickAnimation
        {
            get { return (bool)GetValue(ApplyClickAnimationProperty); }
            set { SetValue(ApplyClickAnimationProperty, value); }
        }

        public ExtendedFrameControl()
        {
            InitializeComponent();
            this.BindingContext = this;
        }

        async void AddTapGestureToControl(object sender, EventArgs arg)
        {
            // With the animation off, FrameClicked is raised at once.
            if (ApplyClickAnimation)
            {
            // WhenAll finishes when the longer animation ends: 500 ms of scaling against 250 ms of
            // fading.
            _ = await Task.WhenAll(
            this.ScaleTo(1.05, exitLength + exitLength),
            this.FadeTo(0.8, exitLength));

            // Returns scale and opacity to 1, both over 250 ms.
            _ = await Task.WhenAll(
                this.ScaleTo(1.0f, exitLength),
                this.FadeTo(1f, exitLength));
            }

            // When ApplyClickAnimation is set, FrameClicked fires only after both animation steps
            // finish, so listeners run roughly 750 ms after the tap.
            FrameClicked?.Invoke(sender, arg);
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e) => this.AddTapGestureToControl(sender, e);
    }
}
