using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
using System;
using JALBERIO.Core.Mobile.UI.Application;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    public class AttachmentListDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Both templates are built once and reused, because the Android ListView allows only a
        /// fixed set of template instances from a selector.
        /// </summary>
        private readonly DataTemplate _imageTemplate;
        private readonly DataTemplate _genericTemplate;
        public AttachmentListDataTemplateSelector()
        {
            // Retain instances
            _imageTemplate = new DataTemplate(typeof(ImageAttachmentViewCell));
            _genericTemplate = new DataTemplate(typeof(GenericAttachmentViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Select and return the data template
            // based on the file name of the item.

            DataTemplate selectedTemplate = _imageTemplate;
            var attachment = item as StartupAttachment;

            // The extension at the end of the name is compared without regard to case, so
            // "photo.PNG" and ".jpeg" files get the image cell, while "a.png.txt" gets the generic cell.
            if (attachment.FileName.EndsWith(".png", StringComparison.OrdinalIgnoreCase) || attachment.FileName.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) || attachment.FileName.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase))
            {
                selectedTemplate = _imageTemplate;
            }
            else
            {
                selectedTemplate = _genericTemplate;
            }

            return selectedTemplate;
        }
    }
}
