using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Category
{
    /// <summary>
    /// Chooses each category row's cell from the category's status alone.
    /// </summary>
    public class StartupCategoryListDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate _avaiableTemplate;
        private readonly DataTemplate _statusedTemplate;
        private readonly DataTemplate _futureTemplate;

        /// <summary>
        /// Templates are created once here and the same instances are returned for every row.
        /// </summary>
        public StartupCategoryListDataTemplateSelector()
        {
            _avaiableTemplate = new DataTemplate(typeof(AvailableToAnswerViewCell));
            _statusedTemplate = new DataTemplate(typeof(StatusedCategoryViewCell));
            _futureTemplate = new DataTemplate(typeof(FutureCategoryViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            DataTemplate selectedtemplate = null;
            // Every item must be a StartupCategory; any other item, or null, throws here.
            StartupCategoryStatus status = (item as StartupCategory).Status;

            // Started categories are the ones to answer; hard-stopped and completed ones share the
            // statused cell; not-ready (future) ones get their own.
            switch (status)
            {
                case StartupCategoryStatus.Started:
                    selectedtemplate = _avaiableTemplate;
                    break;
                case StartupCategoryStatus.HardStop:
                case StartupCategoryStatus.Completed:
                    selectedtemplate = _statusedTemplate;
                    break;
                case StartupCategoryStatus.NotReady:
                    selectedtemplate = _futureTemplate;
                    break;
            }
            
            // A status outside these four cases returns null.
            return selectedtemplate;
        }
    }
}
