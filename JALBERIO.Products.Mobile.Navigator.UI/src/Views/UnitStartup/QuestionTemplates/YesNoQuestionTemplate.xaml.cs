/*
 * Presents a yes/no question and stores the user's pick as a boolean on the answer bound to the
 * view. When the binding context is set, the view keeps a reference to its answer; each later
 * selection writes true or false into that answer's BoolVal, so a selection must come after the
 * binding context.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Sharpnado.MaterialFrame;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YesNoQuestionTemplate : BaseParentBindableView
    {
        AnswerModel currentAnswerMode { get; set; }
        /// <summary>
        /// Pairs localized display text with its value: Yes maps to true, No to false.
        /// </summary>
        List<KeyValuePair<string, bool>> yesNoListItem { get; set; }
        public YesNoQuestionTemplate()
        {
            InitializeComponent();
            yesNoListItem = new List<KeyValuePair<string, bool>>
            {
                new KeyValuePair<string,bool>(AppResources.YesText, true),
                new KeyValuePair<string,bool>(AppResources.NoText, false)
            };
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext != null)
            {
                // Writes go to this Answer object, so changes appear on the bound model.
                var model = (BindingContext as StartupAnswerModel).Answer;
                currentAnswerMode = model;
            }
        }
        void YesNoButtonSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection leaves BoolVal at its last value.
            if (e.CurrentSelection == null || e.CurrentSelection.Count == 0) return;
            var keyValue = ((KeyValuePair<string, bool>)e.CurrentSelection[0]);
            currentAnswerMode.BoolVal = keyValue.Value;
        }
    }
}
