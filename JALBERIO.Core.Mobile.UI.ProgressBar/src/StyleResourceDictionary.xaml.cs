using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Core.Mobile.UI.ProgressBar
{
    /// <summary>
    /// Style Resource Dictionary
    /// </summary>
    public partial class StyleResourceDictionary : ResourceDictionary
    {
        /// <summary>
        /// Instance
        /// </summary>
        public static StyleResourceDictionary Instance = new StyleResourceDictionary();
        /// <summary>
        /// Cosntructor
        /// </summary>
        public StyleResourceDictionary()
        {
            // Loads the resources declared in the paired XAML file; the static Instance runs this
            // once when the type is first used.
            InitializeComponent();
        }
    }
}
