namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    /// <summary>
    /// Constants for different styles of progress titles.
    /// </summary>
    public enum ProgressTitleStyleEnum
    {
        /// <summary>
        /// Represents a focused title, typically indicating an active state.
        /// </summary>
        FocusedTitleStyle,

        /// <summary>
        /// Represents an unfocused title style, usually indicating a non-interacted state.
        /// </summary>
        UnFocusedTitleStyle,
    }
}
