namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ContactNumberSearch
{
    /// <summary>
    /// The ContactNumberSearch No public contacts view cell.
    /// </summary>
    public partial class ContactNumberSearchNoPublicContactsViewCell : Xamarin.Forms.ViewCell
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactNumberSearchNoPublicContactsViewCell"/> class.
        /// </summary>
        public ContactNumberSearchNoPublicContactsViewCell()
        {
            // Loads the XAML layout; the cell's bindings expect a context with Brand.BrandCode,
            // Product and ModelNumber.
            InitializeComponent();
        }
    }
}
