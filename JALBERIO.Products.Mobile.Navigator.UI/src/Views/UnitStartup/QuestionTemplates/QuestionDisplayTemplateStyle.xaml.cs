/*
 * Code-behind for XAML markup compiled at build time; its only behavior is loading that markup.
 */
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionDisplayTemplateStyle
    {
        public QuestionDisplayTemplateStyle()
        {
            // Must run here, or nothing declared in the XAML is ever created.
            InitializeComponent();
        }
    }
}
