/*
 * Subclass of ObservableCollection of Items that adds no members, giving that collection type its
 * own name.
 */
using System.Collections.ObjectModel;
using Syncfusion.SfRangeSlider.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.ConnectedData
{
    public class ObservableCollectionList : ObservableCollection<Items>
    {
        public ObservableCollectionList()
        {
        }
    }
}
