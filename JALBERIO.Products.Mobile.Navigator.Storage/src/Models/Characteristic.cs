/*
 * Holds one characteristic: a name, an untyped value and a tab name, with descriptions for the
 * name and the value.
 */
namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class Characteristic
    {
        public string charName { get; set; }
        public string charNameDesc { get; set; }
        public object charValue { get; set; }
        public string charValueDesc { get; set; }
        public string charTabName { get; set; }
    }
}
