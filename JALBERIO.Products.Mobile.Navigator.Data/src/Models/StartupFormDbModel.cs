/*
 * A SQLite row holding one startup form as JSON text, keyed by serial number.
 */
namespace JALBERIO.Products.Mobile.Navigator.Data.Models
{
    class StartupFormDbModel
    {
        [SQLite.PrimaryKey]
        public string Id { get; set; }
        public string Form { get; set; }
    }
}
