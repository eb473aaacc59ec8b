namespace JALBERIO.Products.Mobile.Navigator.Business.Core
{
    using Xamarin.Forms;

    /// <summary>
    /// These are Font Awesome icon name strings. Several names map to the same icon: Call and
    /// Phonealt both use "phone-alt"; FileIcon, FileImage and ImageIcon use "file-image"; FilePdf
    /// and PdfImage use "file-pdf"; FileWord and WordIcon use "file-word"; FileCSV and CSVIcon use
    /// "file-csv". Changing one of these does not change the others.
    /// </summary>
    public static class FontAwesomeIcon
    {
        /// <summary>
        /// The check circle icon
        /// </summary>
        public static readonly string CheckCircle = "check-circle";

        /// <summary>
        /// The sheets icon
        /// </summary>
        public static readonly string Sheets = "clone";


        /// <summary>
        /// The call icon
        /// </summary>
        public static readonly string Call = "phone-alt";

        /// <summary>
        /// The file alt icon
        /// </summary>
        public static readonly string FileAlt = "file-alt";

        /// <summary>
        /// The check square
        /// </summary>
        public static readonly string CheckSquare = "check-square";
        /// <summary>
        /// The open book icon
        /// </summary>
        public static readonly string OpenBook = "book-open";
        /// <summary>
        /// The download icon
        /// </summary>
        public static readonly string Download = "download";
        /// <summary>
        /// The note icon
        /// </summary>
        public static readonly string Note = "sticky-note";
        /// <summary>
        /// The QR Code icon
        /// </summary>
        public static readonly string QRCode = "qrcode";

        /// <summary>
        /// The phone alt icons
        /// </summary>
        public static readonly string Phonealt = "phone-alt";

        /// <summary>
        /// The link icon
        /// </summary>
        public static readonly string Link = "link";

        /// <summary>
        /// The info icon
        /// </summary>
        public static readonly string Info = "info-circle";
        /// <summary>
        /// The exclamation icon
        /// </summary>
        public static readonly string Exclamation = "exclamation-circle";
        /// <summary>
        /// The cog wheel icon
        /// </summary>
        public static readonly string Cog = "cog";
        /// <summary>
        /// The flash icon
        /// </summary>
        public static readonly string Flash = "lightbulb";
        /// <summary>
        /// The eye visibility icon
        /// </summary>
        public static readonly string Eye = "eye";
        /// <summary>
        /// The eye visibility icon
        /// </summary>
        public static readonly string EyeSlash = "eye-slash";
        /// <summary>
        /// The chevron down icon
        /// </summary>
        public static readonly string ChevronDown = "chevron-down";
        /// <summary>
        /// The chevron left icon
        /// </summary>
        public static readonly string ChevronLeft = "chevron-left";
        /// <summary>
        /// The chevron up icon
        /// </summary>
        public static readonly string ChevronUp = "chevron-up";
        /// <summary>
        /// The file image icon
        /// </summary>
        public static readonly string FileIcon = "file-image";

        /// <summary>
        /// The cancel icon
        /// </summary>
        public static readonly string Cancel = "times";

        /// <summary>
        /// The circle icon
        /// </summary>
        public static readonly string Circle = "circle";

        /// <summary>
        /// The exclamation triangle icon
        /// </summary>
        public static readonly string ExclamationTriangle = "exclamation-triangle";

        /// <summary>
        /// The chart bar icon
        /// </summary>
        public static readonly string ChartBar = "chart-bar";
        /// <summary>
        /// The file pdf icon
        /// </summary>
        public static readonly string FilePdf = "file-pdf";
        /// <summary>
        /// The file image icon
        /// </summary>
        public static readonly string FileImage = "file-image";
        /// <summary>
        /// The file upload icon
        /// </summary>
        public static readonly string UploadImage = "file-upload";
        /// <summary>
        /// The search icon
        /// </summary>
        public static readonly string Search = "search";
        /// <summary>
        /// The file csv icon
        /// </summary>
        public static readonly string FileCSV = "file-csv";
        /// <summary>
        /// The support icon
        /// </summary>
        public static readonly string Support = "headset";
        /// <summary>
        /// The phone icon
        /// </summary>
        public static readonly string Phone = "phone-volume";
        /// <summary>
        /// The email icon
        /// </summary>
        public static readonly string Email = "envelope";
        /// <summary>
        /// sign out icon 
        /// </summary>
        public static readonly string SignOut = "sign-out-alt";
        /// <summary>
        /// hamburger menu icon
        /// </summary>
        public static readonly string MenuIcon = "bars";
        /// <summary>
        /// The pdf file type icon
        /// </summary>
        public static readonly string PdfImage = "file-pdf";
        /// <summary>
        /// The word file type icon
        /// </summary>
        public static readonly string FileWord = "file-word";
        /// <summary>
        /// The excel file type icon
        /// </summary>
        public static readonly string FileExcel = "file-excel";
        /// <summary>
        /// The power point file type icon
        /// </summary>
        public static readonly string FilePowerPoint = "file-powerpoint";
        /// <summary>
        /// The video file type icon
        /// </summary>
        public static readonly string FileVideo = "file-video";
        /// <summary>
        /// The archive/zip file type icon
        /// </summary>
        public static readonly string FileArchive = "file-archive";
        /// <summary>
        /// The arrow left icon
        /// </summary>
        public static readonly string ArrowLeft = "arrow-left";
        /// <summary>
        /// The word icon
        /// </summary>
        public static readonly string WordIcon = "file-word";
        /// <summary>
        /// The csv icon
        /// </summary>
        public static readonly string CSVIcon = "file-csv";
        /// <summary>
        /// The image icon
        /// </summary>
        public static readonly string ImageIcon = "file-image";
        /// <summary>
        /// The share icon
        /// </summary>
        public static readonly string ShareIcon = "share-alt";
        /// <summary>
        /// The playSymbol icon
        /// </summary>
        public static readonly string Play = "play";

    }
}
