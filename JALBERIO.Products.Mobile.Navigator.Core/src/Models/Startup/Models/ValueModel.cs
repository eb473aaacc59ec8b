/*
 * Wraps a single value of any type in a settable Value property.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    public class ValueModel<T>
    {
        public T Value { get; set; }
    }
}
