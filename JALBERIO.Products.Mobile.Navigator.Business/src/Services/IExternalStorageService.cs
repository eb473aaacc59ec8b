/*
 * Abstracts external storage with a writability check and a path lookup.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Services
{
    public interface IExternalStorageService
    {
        bool IsExternalStorageAvailableAndWritable();

        string GetExternalStoragePath();
    }
}
