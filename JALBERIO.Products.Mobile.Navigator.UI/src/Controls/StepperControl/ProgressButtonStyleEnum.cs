namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    /// <summary>
    /// This enum defines the constants for the type of button.
    /// </summary>
    public enum ProgressButtonStyleEnum
    {
        /// <summary>
        /// Constant for specifying a circle button with a completed style.
        /// </summary>
        CompletedCircleButtonStyle,

        /// <summary>
        /// Represents the circle button style used when a task is not yet completed.
        /// </summary>
        NotCompletedCircleButtonStyle,

        /// <summary>
        /// Represents the style of a circle button that has not yet been reached.
        /// </summary>
        NotReachedCircleButtonStyle,

        /// <summary>
        /// Represents a circle button style indicating that it's currently active.
        /// </summary>
        ActiveCircleButtonStyle,

        /// <summary>
        /// Represents the style of a circle button that has an invalid state.
        /// </summary>
        InvalidCircleButtonStyle,
    }
}
