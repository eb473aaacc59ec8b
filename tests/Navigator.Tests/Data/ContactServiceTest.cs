/*
 * Checks the contact service two ways: a model search, and a lookup by brand and serial number.
 * The lookup only matches when both parts fit.
 */
using System.Linq;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Storage;
using Xunit;

namespace Navigator.Tests.Data
{
    public class ContactServiceTest
    {
        [Fact]
        public async Task SearchAndLookupFindTheContactsOfOneModel()
        {
            var service = new BrandModelContactService();
            var found = (await service.SearchAsync("HPS")).ToList();
            Assert.NotEmpty(found);
            Assert.All(found, x => Assert.Equal("HPS", x.BrandModel.ModelNumber));

            // For "YOR" with this serial, the lookup must return exactly two contacts, both of
            // model "GV". The same serial under "COL" returns none.
            var unit = (await service.GetItemsAsync("YOR", "GVZR120C2A1B")).ToList();
            Assert.Equal(2, unit.Count);
            Assert.All(unit, x => Assert.Equal("GV", x.BrandModel.ModelNumber));
            Assert.All(unit, x => Assert.StartsWith("1-800-555-01", x.PhoneExtension.Phone));

            Assert.Empty(await service.GetItemsAsync("COL", "GVZR120C2A1B"));
            Assert.True(service.GetItems().Count() > unit.Count);
        }
    }
}
