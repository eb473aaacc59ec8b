namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    /// <summary>
    /// Store of the template items.
    /// </summary>
    public interface IItemService : IDataStore<Item>
    {
    }
}
