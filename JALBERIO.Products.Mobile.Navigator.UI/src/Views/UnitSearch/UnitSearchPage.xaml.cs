/*
 * Lets the user find a unit by serial number, either typed into the entry or read from a QR code
 * with the camera. The scan button toggles a single reused scanner view in and out of ZXingStack,
 * and ScannerEnabled keeps the button text, entry visibility and the scan-result subscription in
 * step with it. A scan removes the scanner, parses the text as a URI and passes its last path
 * segment to the view model, just as Find passes the typed text.
 */
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using JALBERIO.Products.Mobile.Navigator.UI.Utils;
using System;
using System.Linq;
using ZXing;
using ZXing.Net.Mobile.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitSearch
{
   [ViewFor(typeof(UnitSearchViewModel))]
    public partial class UnitSearchPage : NavMasterContentPage, ISelfRegistration
    {
        private UnitSearchViewModel viewModel;
        /// <summary>
        /// Created once per page and reused across toggles; the stack holds it only while scanning.
        /// </summary>
        ZXingScannerView zXingScannerView = new ZXingScannerView();

        public UnitSearchPage(IMasterContentPageArgs args) : base(args)
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            // Cached for the click and scan handlers; the explicit cast throws if the binding
            // context is another type.
            viewModel = (UnitSearchViewModel) BindingContext;
            base.OnBindingContextChanged();
        }

        private void QrScan_Clicked(object sender, EventArgs e)
        {
            Scanner();
        }

        private async void Find_Clicked(object sender, EventArgs e)
        {
            await viewModel.ValidateAndNavigateHomeCommand.ExecuteAsync(serial_no.Text);
        }

        public async void Scanner()
        {
            // Any child means the scanner is showing, because only the scanner view is added here.
            if (ZXingStack.Children.Any())
            {
                ScannerEnabled(false);
                ZXingStack.Children.Remove(zXingScannerView);
            }
            else
            {
                // The continuation can run off the UI thread, so view changes are marshalled
                // below; a denied permission leaves the page unchanged.
                await PermissionService.CheckAndRequestCameraPermission().ContinueWith(async result =>
                {              
                    if (await result == PermissionStatus.Granted)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            zXingScannerView.IsScanning = true;
                            ZXingStack.Children.Add(zXingScannerView);
                            ScannerEnabled(true);
                        });
                    }
                });
            }          
        }

        private void ScannerEnabled(bool isAvailable)
        {
            if (isAvailable)
            {
                ScanButton.Text = AppResources.StopScanText;
                ScanIcon.IsVisible = false;
                EntryContainer.IsVisible = false;
                // Subscribed only while shown and removed on hide, so each show adds exactly one
                // handler.
                zXingScannerView.OnScanResult += ZXingScannerView_OnScanResult;
            }
            else
            {
                ScanButton.Text = AppResources.ScanText;
                ScanIcon.IsVisible = true;
                EntryContainer.IsVisible = true;
                zXingScannerView.OnScanResult -= ZXingScannerView_OnScanResult;
            }
        }

        private void onScanComplete(string resultText)
        {
            // Runs the view changes on the UI thread whichever thread raised the scan result.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (ZXingStack.Children.Any())
                {
                    ZXingStack.Children.Remove(zXingScannerView);
                }
               
                // Unsubscribing here stops later frames from re-entering this method after the
                // first result.
                ScannerEnabled(false);
                Uri uri = null;
                try
                {
                    // Text that is not an absolute URI, such as a bare serial, throws here, and
                    // uri stays null.
                    uri = new Uri(resultText);
                }
                catch (Exception)
                {
                    viewModel.Message = "Invalid QR Code Format";
                }

                if (uri != null)
                {
                    if (uri.Segments.Length < 3)
                    {
                        viewModel.Message = "Invalid QR Code URL Format";
                        return;
                    }
                   
                    // The serial is the last segment, as in the app's own links (App.AppLinkUri).
                    var serial_no = uri.Segments[uri.Segments.Length - 1].Trim('/');
                    await viewModel.ValidateAndNavigateHome(serial_no);
                                    
                }
            });
        }

        private void TurnOnFlash(object sender, EventArgs e)
        {
            zXingScannerView.ToggleTorch();
            // IsTorchOn is read after the toggle, so the label colour reflects the new torch
            // state.
            TorchLabel.TextColor = zXingScannerView.IsTorchOn
                ? (Color) Application.Current.Resources["BlackTextColor"]
                : (Color) Application.Current.Resources["WhiteColor"];
        }

        private void ZXingScannerView_OnScanResult(Result result)
        {
            onScanComplete(result.Text);
        }

    }
}
