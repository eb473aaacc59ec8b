/*
 * Backs a page that displays a local file and lets the user share it. OnInitialized takes the file
 * path, header text and an image flag from its arguments; when the flag is true, it also loads an
 * image from that same path. The share command reads the path and header, so it does nothing until
 * initialization has set a non-empty path. Each property setter raises a change notification
 * through RaiseAndSetIfChanged so bound views refresh.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using Xamarin.Forms;
using System.Drawing;
using Xamarin.Essentials;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels {
    public class DocumentViewPageVM : BaseViewModelEx, ISelfRegistration {
        private string pdfDocumentPath;
        private string documentHeaderText;
        private ImageSource localImageSource;
        private bool isImageFile;


        public ICommand ShareFileCommand { set; get; }


        public DocumentViewPageVM(IItemService dataStore, IBaseViewModelArgs args) :
            base(args) {
            // A null or empty path makes the command a no-op, and the header text becomes the
            // share title.
            ShareFileCommand = new Command(async () => {
                if (!string.IsNullOrEmpty(PdfDocumentPath)) {
                    await Share.RequestAsync(new ShareFileRequest {
                        Title = DocumentHeaderText,
                        File = new ShareFile(PdfDocumentPath),
                        PresentationSourceBounds = DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Idiom == DeviceIdiom.Tablet
                        ? new System.Drawing.Rectangle(0, 20, 0, 0)
                        : System.Drawing.Rectangle.Empty
                    });
                }
            });
        }

        public override Task OnInitialized(params object[] args) {
            bool isImage = false;
            // The arguments are expected in the order path, header, flag; with fewer than three,
            // no property changes.
            if (args != null &&  args.Length >= 3) {
                this.PdfDocumentPath = args[0] as string;
                // The assignment inside the condition sets isImage, so the image state changes
                // only when args[2] is a boolean true; false or a non-bool value leaves it as it
                // was.
                if (args[2] is bool && (isImage = (bool)args[2])) {
                    this.IsImageFile = isImage;
                    this.LocalImageSource = ImageSource.FromFile(this.PdfDocumentPath);
                }
                this.DocumentHeaderText = args[1] as string;
            }
            return base.OnInitialized(args);
        }
        public string DocumentHeaderText {
            get { return documentHeaderText; }
            set { this.RaiseAndSetIfChanged(ref documentHeaderText, value); }
        }

        /// <summary>
        /// Holds the file path for PDFs and images alike.
        /// </summary>
        public string PdfDocumentPath {
            get { return pdfDocumentPath; }
            set { this.RaiseAndSetIfChanged(ref pdfDocumentPath, value); }
        }

        public bool IsImageFile {
            get { return isImageFile; }
            set { this.RaiseAndSetIfChanged(ref isImageFile, value); }
        }

        public ImageSource LocalImageSource {
            get { return localImageSource; }
            set { this.RaiseAndSetIfChanged(ref localImageSource, value); }
        }
    }
}
