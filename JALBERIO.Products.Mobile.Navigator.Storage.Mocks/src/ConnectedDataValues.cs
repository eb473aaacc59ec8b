using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    /// <summary>
    /// Entering condenser liquid temperatures (°F) that ConnectedDataServiceMock repeats minute by minute.
    /// </summary>
    public static class InputConnectedDataValues
    {
        public static List<decimal> Values { get; } = new List<decimal>
        {
            84.2m, 84.6m, 85.1m, 85.7m, 86.0m, 86.4m, 86.1m, 85.8m, 85.2m, 84.9m, 84.5m, 84.0m
        };
    }

    /// <summary>
    /// Leaving chilled liquid temperatures (°F) that ConnectedDataServiceMock repeats minute by minute.
    /// </summary>
    public static class OutputConnectedDataValues
    {
        public static List<decimal> Values { get; } = new List<decimal>
        {
            44.1m, 44.0m, 43.8m, 43.9m, 44.3m, 44.6m, 44.8m, 44.5m, 44.2m, 43.9m, 43.7m, 44.0m
        };
    }
}
