/*
 * Code-behind for a XAML view, compiled at build time, whose constructor only loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormulaQuestionDisplayTemplate : BaseParentBindableView
    {
        public FormulaQuestionDisplayTemplate()
        {
            // Builds the controls declared in the XAML markup; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
