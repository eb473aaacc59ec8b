/*
 * Picks the row template for the category parts list. Every item gets the same template, which is
 * built once in the constructor and handed back on each selection call.
 */
using System.Diagnostics.CodeAnalysis;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Core.Mobile.UI.SearchBar;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.CategoryParts
{
    public class CategoryPartsListDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Shared by all rows, since OnSelectTemplate returns this same object for every item.
        /// </summary>
        private readonly DataTemplate _partAvailableTemplate;

        public CategoryPartsListDataTemplateSelector()
        {
            // Retain instances!
            _partAvailableTemplate = new DataTemplate(typeof(PartAvailableViewCell));
        }

        /// <summary>
        /// Ignores both item and container, so any data shown in the list renders as a
        /// PartAvailableViewCell.
        /// </summary>
        protected override DataTemplate OnSelectTemplate (object item, BindableObject container)
        {
            return _partAvailableTemplate;
        }
    }
}
