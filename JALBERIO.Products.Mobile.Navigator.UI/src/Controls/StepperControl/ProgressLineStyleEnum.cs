namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    /// <summary>
    /// This enum defines the constants for the type of lines.
    /// </summary>
    public enum ProgressLineStyleEnum
    {
        /// <summary>
        /// Represents the completed line style.
        /// </summary>
        CompletedLineStyle,

        /// <summary>
        /// Represents the line style needed to display the incomplete progress line.
        /// </summary>
        InCompleteLineStyle,
    }
}
