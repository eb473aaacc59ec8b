/*
 * Code-behind for a note question view that passes its entry's focus event on to subscribers of
 * OnFocusedActionHandler.
 */
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoteQuestionTemplate 
    {
        public event EventHandler OnFocusedActionHandler;

        public NoteQuestionTemplate()
        {            
            InitializeComponent();
        }

        #region Internal Event Handlers
        void Entry_Focused(object sender, FocusEventArgs e)
        {
            // Passes the template itself as sender, not the entry, and keeps the original focus
            // arguments.
            OnFocusedActionHandler.Invoke(this, e);
        }
        #endregion

    }
}
