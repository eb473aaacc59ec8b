/*
 * Hosts a tile list whose markup binds to this control's own bindable properties, which is why the
 * constructor makes the control its own binding context. Selection changes in the list are passed
 * on through TileSelectionChanged. A tile click runs TileSelectionChangedCommand. Tapping a tile's
 * eye icon opens an InfoPage modally for that item.
 */
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Home;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TilesControl : ContentView
    {
        private const int defaultHeight = 1000;
        public static readonly BindableProperty TilesItemsSourceProperty = BindableProperty.Create(
            "TilesItemsSource", typeof(System.Collections.IList), typeof(TilesControl), null, propertyChanged: onTilesItemsSourceChanged);

        /// <summary>
        /// Defaults to two-way binding, so a selection written here flows back to the bound source
        /// without a Mode on the binding.
        /// </summary>
        public static readonly BindableProperty TilesSelectedItemProperty = BindableProperty.Create(
            "TilesSelectedItem", typeof(object), typeof(TilesControl), null, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => { });

        public static readonly BindableProperty TileSelectionChangedCommandProperty = BindableProperty.Create(
            "TileSelectionChangedCommand", typeof(System.Windows.Input.ICommand), typeof(TilesControl), null, BindingMode.TwoWay);

        public static readonly BindableProperty TileSelectionChangedCommandParameterProperty = BindableProperty.Create(
            "TileSelectionChangedCommandParameter", typeof(object), typeof(TilesControl), null);

        /// <summary>
        /// The eye icon starts shown (true) and the SVG image starts hidden (false) unless a
        /// binding or setter changes them.
        /// </summary>
        public static readonly BindableProperty IsEyeIconVisibleProperty = BindableProperty.Create(
            "IsEyeIconVisible", typeof(bool), typeof(TilesControl), true, BindingMode.TwoWay);

        public static readonly BindableProperty IsSvgVisibleProperty = BindableProperty.Create(
            "IsSvgVisible", typeof(bool), typeof(TilesControl), false, BindingMode.TwoWay);
        /// <summary>
        /// An int-typed property registered on this control with a default of 1000. It is separate
        /// from VisualElement's double HeightRequest, and the int property at the end of the class
        /// exposes it.
        /// </summary>
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(int), typeof(TilesControl), defaultHeight, BindingMode.TwoWay);

        public System.Collections.IList TilesItemsSource
        {
            set { SetValue(TilesItemsSourceProperty, value); }
            get { return (System.Collections.IList)GetValue(TilesItemsSourceProperty); }
        }

        public object TilesSelectedItem
        {
            set { SetValue(TilesSelectedItemProperty, value); }
            get { return GetValue(TilesSelectedItemProperty); }
        }

        public System.Windows.Input.ICommand TileSelectionChangedCommand
        {
            set { SetValue(TileSelectionChangedCommandProperty, value); }
            get { return (System.Windows.Input.ICommand)GetValue(TileSelectionChangedCommandProperty); }
        }

        public object TileSelectionChangedCommandParameter
        {
            set { SetValue(TileSelectionChangedCommandParameterProperty, value); }
            get { return GetValue(TileSelectionChangedCommandParameterProperty); }
        }
        //Eye Icon and svg image property
        public bool IsEyeIconVisible
        {
            set { SetValue(IsEyeIconVisibleProperty, value); }
            get { return (bool)GetValue(IsEyeIconVisibleProperty); }
        }
        public bool IsSvgVisible
        {
            set { SetValue(IsSvgVisibleProperty, value); }
            get { return (bool)GetValue(IsSvgVisibleProperty); }
        }

        public event EventHandler TileSelectionChanged;

        public TilesControl()
        {
            InitializeComponent();
            // Bindings in the markup then resolve against this instance. As a result, the control
            // does not inherit the page's binding context, so a binding placed on one of its
            // properties from outside needs an explicit Source to reach the page's data.
            this.BindingContext = this;
        }

        private static void onTilesItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            _ = (TilesControl)bindable;
        }

        private void TileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Passes on the original sender and SelectionChangedEventArgs unchanged, so
            // subscribers can read CurrentSelection and PreviousSelection.
            TileSelectionChanged?.Invoke(sender, e);
        }

        private async void EyeTappedEvent(object sender, EventArgs e)
        {
            // Returns without action when the tap carries no parameter or the parameter is not a
            // GenericListItem.
            if (!((e as TappedEventArgs)?.Parameter is GenericListItem selectedItem))
            {
                return;
            }
            // The page's header and description come from the tapped item's DisplayText and
            // Description.
            await Navigation?.PushModalAsync(new InfoPage { HeaderText = selectedItem.DisplayText, DescriptionText = selectedItem.Description });
        }

        private void TileClicked(object sender, EventArgs e)
        {
            // The command receives the click's EventArgs as its parameter, and Execute is called
            // without checking CanExecute.
            TileSelectionChangedCommand?.Execute(e);
        }

        public int HeightRequest
        {
            get { return (int)GetValue(HeightRequestProperty); }
            set { SetValue(HeightRequestProperty, value); }
        }
    }
}
