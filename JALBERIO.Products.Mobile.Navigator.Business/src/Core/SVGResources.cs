/*
 * Central table of image and icon identifiers. Logo SVG names are built from Path, the
 * resource-URI prefix. The QR images use ResourcePath, the same embedded-resource name without the
 * scheme, so the two families are resolved differently by whatever consumes them. The remaining
 * single-character strings are glyphs of an icon font and render correctly only with that font.
 * LoginIcon and LogoutIcon are the pair chosen by BaseViewModelEx.RaiseLoginStateChange.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Core
{
    public static class SVGResources
    {

        /// <summary>
        /// Ends with a dot so that a file name can be appended directly, as the fields below do.
        /// </summary>
        public static readonly string Path = "resource://JALBERIO.Products.Mobile.Navigator.Business.Core.SVG.";

        public static readonly string ResourcePath = "JALBERIO.Products.Mobile.Navigator.Business.Core.SVG.";

        public static readonly string LightSolreTraLogoIcon = $"{Path}LightSolreTraLogo.svg";

        public static readonly string DarkSolreTraLogoIcon = $"{Path}DarkSolreTraLogo.svg";

        /// <summary>
        /// The logo glyphs are get-only properties that return a constant, unlike the readonly
        /// fields below; callers read both kinds in the same way.
        /// </summary>
        public static string SolreTraLogoIcon => "\ue906";

        public static readonly string LightIxviLixLogoIcon = $"{Path}LightIxviLixLogo.svg";

        public static readonly string DarkIxviLixLogoIcon = $"{Path}DarkIxviLixLogo.svg";

        public static string IxviLixLogoIcon => "\ue90e";

        public static readonly string LightJalrarelLogoIcon = $"{Path}LightJalrarelLogo.svg";

        public static readonly string DarkJalrarelLogoIcon = $"{Path}DarkJalrarelLogo.svg";

        public static string JalrarelLogoIcon => "\ue905";

        // The icon font's glyphs for these logos are not in the project: blank placeholders.
        public static string DranotraControlsLogoIcon => string.Empty;

        public static string TempMasterLogoIcon => string.Empty;

        public static string YorkLogoIcon => string.Empty;

        public static readonly string QRIcon = $"{ResourcePath}qr.svg";

        public static readonly string QROverlayIcon = $"{ResourcePath}qroverlay.svg";

        /// <summary>
        /// WeightIcon and Parts hold the same glyph, so both render identically.
        /// </summary>
        public static readonly string WeightIcon = "\ue912";

        public static readonly string Wire = "\ue911";

        public static readonly string Nomen = "\ue913";

        public static readonly string PerfomReport = "\ue914";

        public static readonly string UnitDiagram = "\ue915";

        public static readonly string Warranty = "\ue920";

        public static readonly string Literature = "\ue917";

        public static readonly string Contact = "\ue910";

        public static readonly string GettingStarted = "\ue916";

        public static readonly string ProductDetail = "\ue91c";

        public static readonly string Startup = "\ue91f";

        public static readonly string OPI = "\ue91a";

        public static readonly string ProductFeature = "\ue91d";

        public static readonly string ProductVideo = "\ue91e";

        public static readonly string Parts = "\ue912";

        public static readonly string SuppDrawingRep = "\ue90b";

        public static readonly string EOLRep = "\ue903";

        public static readonly string UnitInfo = "\ue900";

        public static readonly string Links = "\ue90d";

        public static readonly string FAQ = "\ue90a";

        public static readonly string Settings = "\ue90c";

        public static readonly string About = "\ue909";

        public static readonly string Search = "\ue902";

        public static readonly string Clear = "\ue901";

        public static readonly string Controls = "\ue907";

        public static readonly string UploadDownload = "\ue908";

        public static readonly string CallCenterIcon = "\ue904";

        public static readonly string LoginIcon = "\ue90f";

        public static readonly string LogoutIcon = "\ue918";
    }
}
