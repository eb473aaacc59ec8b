/*
 * Presents a yes/no startup question and writes the chosen value into the bound answer. The
 * constructor builds two label/boolean pairs, a binding-context change stores the bound answer,
 * and the selection handler copies the picked pair's boolean onto that stored answer, so a binding
 * context must be set before any selection.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmationQuestionDisplayTemplate : BaseParentBindableView
    {
        #region Private Properties

        AnswerModel currentAnswerMode { get; set; }
        List<KeyValuePair<string, bool>> yesNoListItem { get; set; }

        #endregion

        #region Constructor

        public ConfirmationQuestionDisplayTemplate()
        {
            InitializeComponent();

            // Labels come from localized resources; the paired booleans carry the meaning.
            yesNoListItem = new List<KeyValuePair<string, bool>>()
            {
                new KeyValuePair<string, bool>(AppResources.YesText,true),
                new KeyValuePair<string, bool>(AppResources.NoText,false),
            };
        }

        #endregion

        #region Overriden Methods

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext != null)
            {
                // Requires the binding context to be a StartupAnswerModel.
                var answer = (BindingContext as StartupAnswerModel).Answer;
                currentAnswerMode = answer;
            }
        }
        #endregion

        #region Private Methods

        void YesNoButtonSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection leaves the answer unchanged.
            if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
            {
                return;
            }

            // Picking the NoText entry sets BoolVal to false.
            var selection = (KeyValuePair<string, bool>)e.CurrentSelection[0];
            currentAnswerMode.BoolVal = selection.Value;
        }

        #endregion
    }
}
