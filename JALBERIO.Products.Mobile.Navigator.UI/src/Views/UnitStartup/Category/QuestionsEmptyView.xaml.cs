using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionsEmptyView : ContentView
    {
        /// <summary>
        /// Loads the compiled XAML that shows the centred empty-questions message.
        /// </summary>
        public QuestionsEmptyView()
        {
            InitializeComponent();
        }
    }
}
