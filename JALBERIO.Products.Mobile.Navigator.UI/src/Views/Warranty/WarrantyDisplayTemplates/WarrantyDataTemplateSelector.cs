/*
 * Picks one of three settable data templates for each warranty coverage item by comparing its
 * expiration date with the current local date.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.Warranty.WarrantyDisplayTemplates
{
    public class WarrantyDataTemplateSelector : DataTemplateSelector
    {

        public DataTemplate ActiveWarrantyTemplate { get; set; }
        public DataTemplate ExpireWarrantyTemplate { get; set; }
        public DataTemplate NoWarrantyTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An item without an expiration date falls through to this default.
            DataTemplate dataTemplate = NoWarrantyTemplate;
            var warranty = item as WarrantyCoverage;

            if (warranty.ExpirationDate.HasValue)
            {
                // Today's date is taken at midnight, so coverage expiring today still counts as
                // active and coverage that ended yesterday counts as expired.
                if (warranty.ExpirationDate < DateTime.Now.Date)
                {
                    dataTemplate = ExpireWarrantyTemplate;
                }
                else
                {
                    dataTemplate = ActiveWarrantyTemplate;
                }
            }

            return dataTemplate;
        }
    }
}
