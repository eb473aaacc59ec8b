/*
 * Entry whose DisplayText joins ModelChar and Heading, e.g. 'A' and 'Voltage' give 'A (Voltage)'.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class NomenItem
    {
        public string ModelChar { get; set; }
        public string Text { get; set; }
        public string Heading { get; set; }
        public int SortOrder { get; set; }

        public string DisplayText { get => ModelChar +" ("+Heading + ")"; }
    }
}
