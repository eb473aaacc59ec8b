// Stands in for ZXing.Net.Mobile.Forms: a scanner view with no camera; a test or host hands it a scan through DeliverResult.
using Xamarin.Forms;

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public static readonly BindableProperty IsTorchOnProperty =
            BindableProperty.Create(nameof(IsTorchOn), typeof(bool), typeof(ZXingScannerView), false);

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning
        {
            get { return (bool)GetValue(IsScanningProperty); }
            set { SetValue(IsScanningProperty, value); }
        }

        public bool IsTorchOn
        {
            get { return (bool)GetValue(IsTorchOnProperty); }
            set { SetValue(IsTorchOnProperty, value); }
        }

        public void ToggleTorch()
        {
            IsTorchOn = !IsTorchOn;
        }

        /// <summary>
        /// What the camera would do on reading a code: raises OnScanResult while scanning. Returns whether it was delivered.
        /// </summary>
        public bool DeliverResult(Result result)
        {
            if (!IsScanning)
            {
                return false;
            }

            OnScanResult?.Invoke(result);
            return true;
        }
    }
}
