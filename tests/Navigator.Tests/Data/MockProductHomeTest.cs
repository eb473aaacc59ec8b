using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Storage.Mocks;
using Xunit;

namespace Navigator.Tests.Data
{
    public class MockProductHomeTest
    {
        [Fact]
        public async Task UnitLookupAnswersFromEmbeddedData()
        {
            var service = new ProductHomeMockService(null, null, null);

            var product = await service.GetItemsForSerialNumberAsync("NAV0001234");

            Assert.Equal("NAV0001234", product.SerialNumber);
            Assert.Equal("YOR", product.BrandCode);
            Assert.Equal("GVZR120C2A1B", product.LongModelNumber);
            Assert.True(product.IsPremier);
            Assert.Equal("C-5501", product.Customer.CustomerID);
            Assert.Null(await service.GetItemsForSerialNumberAsync("NAV0009999"));
        }
    }
}
