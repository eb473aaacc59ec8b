namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates {
    using System;
    using System.Collections.Generic;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
    using JALBERIO.Products.Mobile.Navigator.Business.Locale;
    
    
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class RangeConfirmationQuestionDisplayTemplate : BaseParentBindableView {

        private AnswerModel currentAnswerMode { get; set; }

        private List<KeyValuePair<String, Boolean>> yesNoListItem { get; set; }
        
        public RangeConfirmationQuestionDisplayTemplate() {
            this.InitializeComponent();
            
            yesNoListItem = new List<KeyValuePair<string, bool>>() { 
                new KeyValuePair<string, bool>(AppResources.YesText, true),
                new KeyValuePair<string, bool>(AppResources.NoText, false)
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext != null)
            {
                AnswerModel answerModel  = (BindingContext as StartupAnswerModel).Answer;

                currentAnswerMode = answerModel;
            }
        }

        private void YesNoButtonSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection == null || e.CurrentSelection.Count == 0)
                return;
            
            KeyValuePair<string, bool> item = (KeyValuePair<string, bool>)e.CurrentSelection[0];
            currentAnswerMode.BoolVal = item.Value;
        }
    }
}
