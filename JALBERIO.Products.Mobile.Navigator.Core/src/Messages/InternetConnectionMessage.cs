namespace JALBERIO.Products.Mobile.Navigator.Core.Messages
{
    /// <summary>
    /// Published to tell subscribers whether network access is currently available.
    /// </summary>
    public class InternetConnectionMessage
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance has network.
        /// </summary>
        public bool HasNetwork { get; set; }
    }
}
