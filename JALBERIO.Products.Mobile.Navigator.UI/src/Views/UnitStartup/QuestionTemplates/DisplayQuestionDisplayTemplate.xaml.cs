/*
 * Code-behind for a build-time-compiled XAML view whose only work is loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisplayQuestionDisplayTemplate : BaseParentBindableView
    {
        public DisplayQuestionDisplayTemplate()
        {
            // Builds the controls declared in the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
