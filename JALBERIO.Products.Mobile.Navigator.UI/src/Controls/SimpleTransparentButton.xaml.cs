/*
 * Reports a click to the OnClicked callback with this control's Index, so one handler can tell
 * several such buttons apart.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleTransparentButton : ContentView
    {
        public int Index { get; set; }

        public Action<int> OnClicked;

        public SimpleTransparentButton()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Nothing happens when no callback is assigned.
            OnClicked?.Invoke(Index);
        }
    }
}
