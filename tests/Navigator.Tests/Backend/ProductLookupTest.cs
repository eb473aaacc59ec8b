/*
 * Starts the backend in-process, points the app's "APIUrl" preference at it for one serial-number
 * lookup test, and puts the earlier value back when done.
 */
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Settings;
using JALBERIO.Products.Mobile.Navigator.Storage.Services;
using Navigator.Backend;
using Xamarin.Essentials;
using Xunit;

namespace Navigator.Tests.Backend
{
    /// <summary>
    /// 012's ProductHomeService against the backend stand-in, started in-process on a free
    /// loopback port. It sets the "APIUrl" preference, so it runs in the "App" collection.
    /// </summary>
    [Collection("App")]
    public class ProductLookupTest
    {
        [Fact]
        public async Task SerialLookupReturnsTheUnitInTheDataAndNothingOtherwise()
        {
            await using var backend = BackendServer.Create(new[] { "--urls", "http://127.0.0.1:0" });
            await backend.StartAsync();
            // The earlier value may be null; Preferences.Set with null removes the key, so the
            // finally block restores its absence as well.
            var apiUrl = Preferences.Get("APIUrl", null);
            Preferences.Set("APIUrl", backend.Urls.First() + "/");
            try
            {
                var service = new ProductHomeService(new Configuration(), null, new QRSession(), null);

                var unit = await service.GetItemsForSerialNumberAsync("W2K1234567");

                Assert.Equal("GVA060", unit.Id);
                Assert.Equal("GVA060A2AXC5B1D2A", unit.LongModelNumber);
                Assert.True(unit.IsPremier);
                Assert.Equal("C100200", unit.Customer.CustomerID);
                // A serial that is not in the data gives null rather than an exception.
                Assert.Null(await service.GetItemsForSerialNumberAsync("NOSUCH0001"));
            }
            finally
            {
                Preferences.Set("APIUrl", apiUrl);
                // The preference is restored before the backend stops, and both steps run even
                // when an assertion above fails.
                await backend.StopAsync();
            }
        }
    }
}
