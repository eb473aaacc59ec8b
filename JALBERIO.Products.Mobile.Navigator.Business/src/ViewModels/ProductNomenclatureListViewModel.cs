/*
 * Shows a product's nomenclature as grouped, observable lists and saves single entries through the
 * attribute service. OnInitialized reads the product's identity strings and a ProductDetailData
 * from its positional arguments. It then groups that data's NomenclatureList and refills Items.
 * SaveItemCommand passes a bound NomenItem to the service's AddItemAsync.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Extensions;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class ProductNomenclatureListViewModel : BaseViewModelEx, ISelfRegistration
    {
        IProductAttributeService _dataService;
        private ICommand _saveItemCommand;
        public ObservableCollection<ObservableGroupCollection<string, NomenItem>> Items { get; set; }
        public string ModelDisplay { get; private set; }
        public string Model { get; private set; }
        public string SerialNumber { get; private set; }
        public string BrandCode { get; private set; }
        public string ProductShortDescription { get; private set; }
        public ProductNomenclatureListViewModel(IProductAttributeService dataService, IBaseViewModelArgs               args) : base(               args)
        {
            _dataService = dataService;
            Items        = new ObservableCollection<ObservableGroupCollection<string, NomenItem>>();
        }

        /// <summary>
        /// Created on first access and cached in the field, so every binding gets the same command.
        /// A parameter that is not a NomenItem reaches AddItemAsync as null because of the as cast.
        /// </summary>
        public ICommand SaveItemCommand => _saveItemCommand ??
                                           (_saveItemCommand = new Command(async (item) =>
                                           {
                                               var itemToSave = item as NomenItem;
                                               await _dataService.AddItemAsync(itemToSave);
                                           }));
        
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
        }

        public override async Task OnInitialized(params object[] args)
        {
            // Arguments are positional: indexes 0 to 4 are strings and index 5 is a
            // ProductDetailData. Another order or type throws InvalidCastException.
            SerialNumber             = (string) args[0];
            Model                    = (string) args[1];
            ProductShortDescription  = (string) args[2];
            BrandCode                = (string) args[3];
            ModelDisplay             = (string) args[4];
            // The group key joins ModelChar and Heading with a pipe. Entries with ModelChar "A"
            // and Heading "Voltage" share the group "A|Voltage", while the same heading under
            // another ModelChar gets its own group.
            var results = ((ProductDetailData) args[5]).NomenclatureList.GroupBy(x => x.ModelChar + "|" + x.Heading)
                                                       .Select(x => new ObservableGroupCollection<string, NomenItem>(x));
            // Replace refills the collection made in the constructor instead of assigning a new
            // one, so views bound to Items see the change.
            Items.Replace(results);
            await base.OnInitialized(args);
        }

        public override async Task OnInitializedInBackGround(params object[] args)
        {
            await base.OnInitializedInBackGround(args);
        }
    }
}
