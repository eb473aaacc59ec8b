#region Using Directives

using FFImageLoading.Forms;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Logging.BusinessInfo;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.EventArgs;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Interfaces;
using JALBERIO.Products.Mobile.Navigator.UI.Extensions;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ActionPopup;
using JALBERIO.Products.Mobile.Navigator.UI.Views.BrowserPage;
using JALBERIO.Products.Mobile.Navigator.UI.Views.DocumentDetailPage;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Popup;
using JALBERIO.Products.Mobile.Navigator.UI.Views.ReaderPage.Instance;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

#endregion

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryDocumentList
{
    /// <summary>
    /// THIS CLASS IS USED TO DISPLAY CATEGORY AND CATEGORY DOCUMENTS, CATEGORY SEARCH RESULT AND CATEGORY DOCUMENTS SEARCH RESULT.
    /// </summary>
    [ViewFor(typeof(CategoryDocumentListViewModel))]
    public partial class CategoryDocumentListPage : NavMasterContentPage, ISelfRegistration
    {
        #region Initializers

        /// <summary>
        /// Binds all the events callbacks to Page events
        /// </summary>
        private void BindPageEvents()
        {
            // Both handlers work only on the icon image's Source. Disposing clears it and Reload
            // reassigns it, so they must be attached before the image can raise either event.
            this._IconImage.Disposing += this.__IconImageDisposing;
            this._IconImage.Reload += this.__IconImageReload;
        }

        #region Event Handlers
        #region Icon Image Events

        /// <summary>
        /// Icon image disposing event handler
        /// </summary>
        /// <param name="sender">Sender of an event</param>
        /// <param name="e">Event argument associated to the event</param>
        private void __IconImageDisposing(object sender, EventArgs e)
        {
            // Clearing the source when the image is disposed lets it drop its reference to the
            // loaded picture, so a disposed icon keeps no image data alive.
            this._IconImage.Source = null;
        }

        /// <summary>
        /// Icon image reload event handler
        /// </summary>
        /// <param name="sender">Sender of an event</param>
        /// <param name="e">Event argument associated to the event</param>
        private void __IconImageReload(object sender, EventArgs e)
        {
            // This reload keeps the icon's current source rather than choosing a new one, so the
            // same category icon is requested again.
            this._IconImage.Source = this._IconImage.Source;
        }

        #endregion
        #endregion
        #endregion
    }
}
