/*
 * Shows a document page tied to DocumentViewPageVM, whose back button returns to the previous page
 * by popping the navigation stack.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [ViewFor(typeof(DocumentViewPageVM))]

    public partial class DocumentViewerPage : NavMasterContentPage, ISelfRegistration
    {
        public DocumentViewerPage(IMasterContentPageArgs args, ILogger logger) : base(args)
        {
            // Builds the page content from its compiled XAML, so it must run before any element
            // named in the markup is used.
            InitializeComponent();
        }

        /// <summary>
        /// The event-handler signature requires async void, so a caller cannot await the pop or
        /// observe its exceptions.
        /// </summary>
        private async void BackButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }

}
