using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Storage;
using JALBERIO.Products.Mobile.Navigator.Storage.Mocks;
using Xunit;

namespace Navigator.Tests.Data
{
    public class ContactServiceTest
    {
        public static IEnumerable<object[]> Services => new[]
        {
            new object[] { new BrandModelContactService() },
            new object[] { new BrandModelContactMockService() }
        };

        [Theory]
        [MemberData(nameof(Services))]
        public async Task SearchAndLookupFindTheContactsOfOneModel(IBrandModelContactService service)
        {
            var found = (await service.SearchAsync("HPS")).ToList();
            Assert.NotEmpty(found);
            Assert.All(found, x => Assert.Equal("HPS", x.BrandModel.ModelNumber));

            var unit = (await service.GetItemsAsync("YOR", "GVZR120C2A1B")).ToList();
            Assert.Equal(2, unit.Count);
            Assert.All(unit, x => Assert.Equal("GV", x.BrandModel.ModelNumber));
            Assert.All(unit, x => Assert.StartsWith("1-800-555-01", x.PhoneExtension.Phone));

            Assert.Empty(await service.GetItemsAsync("COL", "GVZR120C2A1B"));
            Assert.True(service.GetItems().Count() > unit.Count);
        }
    }
}
