/*
 * Chooses the list template for each document: ProgressTemplate while its ShowProgress flag is
 * set, DocumentTypeTemplate otherwise.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.TemplateSelector
{
    public class DocumentTemplateSelector : DataTemplateSelector
    {
        public Xamarin.Forms.DataTemplate ProgressTemplate { get; set; }

        public Xamarin.Forms.DataTemplate DocumentTypeTemplate { get; set; }

        protected override Xamarin.Forms.DataTemplate OnSelectTemplate(object item, Xamarin.Forms.BindableObject container)
        {
            // Every item must be a DocumentDetail, because any other type makes this cast throw.
            var model = (DocumentDetail)item;

            return (model.ShowProgress)
                ? ProgressTemplate
                : DocumentTypeTemplate;
        }
    }
}
