/*
 * A stack layout that serves as the line between steps. It is restyled each time ProgressState is
 * assigned, using a style looked up in the application resources under a ProgressLineStyleEnum
 * name. The style is applied on the main thread.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    public class ProgressStackLayout : StackLayout
    {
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
            Style selectedStyle = (Style)Application.Current.Resources[ProgressLineStyleEnum.InCompleteLineStyle.ToString()];
            switch (state)
            {
                case StepperProgressStateEnum.Completed:
                    selectedStyle = (Style)Application.Current.Resources[ProgressLineStyleEnum.CompletedLineStyle.ToString()];
                    break;
                case StepperProgressStateEnum.NotCompleted:
                    selectedStyle = (Style)Application.Current.Resources[ProgressLineStyleEnum.InCompleteLineStyle.ToString()];
                    break;
                // Active, and any other state without a case, keeps the incomplete-line style that
                // was set as the starting value.
                default:
                    break;
            }
            _ = MainThread.InvokeOnMainThreadAsync(() =>
            {
                return this.Style = selectedStyle;
            });

        }
    }
}
