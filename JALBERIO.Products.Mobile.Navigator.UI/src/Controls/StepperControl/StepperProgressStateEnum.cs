namespace JALBERIO.Products.Mobile.Navigator.UI.Controls.StepperControl
{
    /// <summary>
    /// The progress enum indicates the state of current status.
    /// </summary>
    /// <remarks>
    /// The progress view they can be only one state at the same time.
    /// </remarks>
    public enum StepperProgressStateEnum
    {
        /// <summary>
        /// This will indicate the state of the progress as Completed.
        /// </summary>
        Completed,

        /// <summary>
        /// This will indicate the state of the progress as Not started.
        /// </summary>
        NotCompleted,

        /// <summary>
        /// This will indicate the state of the progress as Started.
        /// </summary>
        Active,
    }
}
