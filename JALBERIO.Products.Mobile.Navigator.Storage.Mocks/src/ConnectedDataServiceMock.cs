/*
 * Simulates minute-by-minute sensor readings for two series, an input and an output. Both lists
 * are static, so every instance shares them: the first constructor seeds each with a reading from
 * a week ago, and each GetItemsAsync call extends the requested series up to the current minute.
 * Values cycle through fixed tables, indexed by minutes since 1970 modulo the table length, so a
 * given minute always gets the same value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public class ConnectedDataServiceMock : IConnectedDataService
    {
        static string inputAttribute = "ENTERING COND LIQUID TEMP";
        static string outputAttribute = "LEAVING CHILLED LIQUID TEMP";

        static List<ConnectedData> inputItems = new List<ConnectedData>();
        static List<ConnectedData> outputItems = new List<ConnectedData>();

        public ConnectedDataServiceMock()
        {
            // Seeds only once; later instances reuse the existing series.
            if (inputItems.Count == 0)
            {
                LoadInitialData();
            }
        }

        public async Task<List<ConnectedData>> GetItemsAsync(string metricId, string metricName)
        {
            // Any metric name other than the exact input attribute selects the output series.
            if (inputAttribute.Equals(metricName))
            {
                LoadMoreData(inputItems);
                return await Task.FromResult(inputItems);
            }
            else
            {
                LoadMoreData(outputItems);
                return await Task.FromResult(outputItems);
            }
        }


        static void LoadInitialData()
        {
            var eDate = DateTime.Now;
            // Truncated to the whole minute so every later timestamp, built by adding minutes,
            // also lands on a whole minute.
            eDate = new DateTime(eDate.Year, eDate.Month, eDate.Day, eDate.Hour, eDate.Minute, 0).Subtract(new TimeSpan(7, 0, 0, 0));
            var uDate = eDate.Subtract(new DateTime(1970, 1, 1));

            // For example, 28,000,005 minutes with a 10-entry table gives index 5.
            var index = (int)uDate.TotalMinutes % InputConnectedDataValues.Values.Count;
            inputItems.Add(new ConnectedData() { Attribute = inputAttribute, DateCollected = eDate, Value = InputConnectedDataValues.Values[index] });

            index = (int)uDate.TotalMinutes % OutputConnectedDataValues.Values.Count;
            outputItems.Add(new ConnectedData() { Attribute = outputAttribute, DateCollected = eDate, Value = OutputConnectedDataValues.Values[index] });

            LoadMoreData(inputItems);
            LoadMoreData(outputItems);
        }

        static void LoadMoreData(List<ConnectedData> items)
        {
            // Requires at least one existing reading; generation resumes from the last one.
            var lItem = items[items.Count - 1];
            var attribute = lItem.Attribute;
            var date = lItem.DateCollected;

            List<decimal> data;

            if (inputAttribute.Equals(attribute, StringComparison.InvariantCultureIgnoreCase))
            {
                data = InputConnectedDataValues.Values;
            }
            else
            {
                data = OutputConnectedDataValues.Values;
            }

            var now = DateTime.Now;
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);

            var minutes = now.Subtract(date).TotalMinutes;
            var lastDate = date;
            // Adds one reading per missing minute: if the last reading is at 10:05 and now is
            // 10:08, it adds 10:06, 10:07 and 10:08. Nothing is added when the gap is zero.
            for (var i = 0d; i < minutes; i++)
            {
                lastDate = lastDate.AddMinutes(1);
                var eDate = lastDate.Subtract(new DateTime(1970, 1, 1));

                var index = (int)eDate.TotalMinutes % data.Count;
                items.Add(new ConnectedData() { Attribute = attribute, DateCollected = lastDate, Value = data[index] });
            }
        }
    }
}
