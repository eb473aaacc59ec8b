/*
 * Backs a text-answer question view: text typed into the entry is copied into the bound answer
 * model, and entry focus is re-raised as this view's event so a parent can react.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextQuestionTemplate : BaseParentBindableView
    {
        public bool IsEntryFocused { get; set; }
        public event EventHandler OnFocusedActionHandler;
        public TextQuestionTemplate()
        {
            InitializeComponent();
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The binding context may be another type; the cast then yields null and nothing
                // is written.
                var viewModel = this.BindingContext as StartupAnswerModel;
                // Empty or whitespace text is never stored, so deleting "a" leaves StringVal as
                // "a".
                if (viewModel != null && !string.IsNullOrWhiteSpace(e.NewTextValue))
                {
                    viewModel.Answer.StringVal = e.NewTextValue;
                }
            }
            catch (Exception ex)
            {
                UltraLogger.Error(this, ex, nameof(Entry_TextChanged));
            }
        }

        private void Entry_Focused(object sender, FocusEventArgs e)
        {
            // Subscribers receive this view as sender, not the entry.
            OnFocusedActionHandler.Invoke(this, e);
        }

        internal View GetFocusableElement()
        {
            // Gives a parent the entry control so it can move focus there.
            return DataEntry;
        }
    }
}
