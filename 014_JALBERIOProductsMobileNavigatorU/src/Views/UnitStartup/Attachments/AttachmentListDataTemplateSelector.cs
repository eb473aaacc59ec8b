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

            // Contains is case-sensitive and matches anywhere in the name, so "photo.PNG" and
            // ".jpeg" files get the generic cell, while "a.png.txt" gets the image cell.
            if (attachment.FileName.Contains(".png") || attachment.FileName.Contains(".jpg"))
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
