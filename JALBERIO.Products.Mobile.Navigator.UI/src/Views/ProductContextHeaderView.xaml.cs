/*
 * Code-behind for a StackLayout header whose content is declared in its XAML; it adds no logic of
 * its own.
 */
using Xamarin.Forms;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Core.Mobile.UI.Themes.Models;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    public partial class ProductContextHeaderView : StackLayout, ISelfRegistration
    {
        #region Constructors

        public ProductContextHeaderView()
        {
            // Builds the child views declared in the XAML markup.
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        protected override void OnBindingContextChanged()
        {
            // Only forwards to the base, so bindings in the markup still refresh when the context
            // changes.
            base.OnBindingContextChanged();
        }

        #endregion
    }
}
