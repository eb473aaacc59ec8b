/*
 * Describes one attribute by id, name, description, unit type and unit of measurement, with no
 * logic.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class ConnectedUnitAttribute
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string UnitType { get; set; }

        public string UnitMeasurement { get; set; }
    }
}
