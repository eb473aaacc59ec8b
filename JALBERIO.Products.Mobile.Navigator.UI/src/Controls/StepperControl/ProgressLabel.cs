/*
 * A step title label whose style follows a progress state. Assigning ProgressState stores the
 * value and looks up a style in the application resources under a ProgressTitleStyleEnum name. It
 * then applies that style on the main thread. Only the Active state gets the focused style.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    public class ProgressLabel : Label
    {
        /// <summary>
        /// A plain backing field, not a bindable property, so ProgressState cannot be the target of
        /// a data binding.
        /// </summary>
        private StepperProgressStateEnum progressState;
        public StepperProgressStateEnum ProgressState
        {
            get { return progressState; }
            set
            {
                progressState = value;
                SetProgressViewState(value);
            }
        }

        private void SetProgressViewState(StepperProgressStateEnum state)
        {
            // Completed, NotCompleted and any unlisted value all resolve to this unfocused style.
            Style selectedStyle = (Style)Application.Current.Resources[ProgressTitleStyleEnum.UnFocusedTitleStyle.ToString()];
            switch (state)
            {
                case StepperProgressStateEnum.Completed:
                    selectedStyle = (Style)Application.Current.Resources[ProgressTitleStyleEnum.UnFocusedTitleStyle.ToString()];
                    break;
                case StepperProgressStateEnum.Active:
                    selectedStyle = (Style)Application.Current.Resources[ProgressTitleStyleEnum.FocusedTitleStyle.ToString()];
                    break;
                case StepperProgressStateEnum.NotCompleted:
                    selectedStyle = (Style)Application.Current.Resources[ProgressTitleStyleEnum.UnFocusedTitleStyle.ToString()];
                    break;
                default:
                    selectedStyle = (Style)Application.Current.Resources[ProgressTitleStyleEnum.UnFocusedTitleStyle.ToString()];
                    break;
            }
            // The task is discarded, so the setter returns before the new style is applied.
            _ = MainThread.InvokeOnMainThreadAsync(() =>
            {
                return this.Style = selectedStyle;
            });
        }
    }
}
