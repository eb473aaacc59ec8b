/*
 * A SQLite row holding one model's question templates as JSON text, keyed by model number.
 */
namespace JALBERIO.Products.Mobile.Navigator.Data.Models
{
    class StartupTemplateDbModel
    {
        [SQLite.PrimaryKey]
        public string Id { get; set; }
        public string Questions { get; set; }
    }
}
