/*
 * A reusable Xamarin.Forms layout that holds one startup attachment, its file type and three
 * commands, all as bindable properties a parent page can bind. Assigning a new attachment raises a
 * change notification for the derived HasAttachment flag, so anything bound to that flag re-reads
 * it.
 */
using JALBERIO.Framework.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.UI.Converters;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.Attachments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileAttachView : StackLayout,INotifyPropertyChanged
    {
        /// <summary>
        /// This callback is what keeps HasAttachment bindings current. It fires only when a
        /// different attachment object is assigned, not when fields such as Deleted change inside
        /// the same object.
        /// </summary>
        public static BindableProperty AttachmentProperty = BindableProperty.Create(nameof(Attachment), typeof(StartupAttachment), typeof(FileAttachView), default(StartupAttachment), propertyChanged: (s, oldValue, newValue) => ((FileAttachView)s)?.OnPropertyChanged(nameof(HasAttachment)));
        public StartupAttachment Attachment
        {
            get => (StartupAttachment)GetValue(AttachmentProperty);
            set => SetValue(AttachmentProperty, value);
        }

        /// <summary>
        /// This is true only when an attachment is set, reports that it holds a file, and is not
        /// marked deleted. A null attachment gives false instead of throwing.
        /// </summary>
        public bool HasAttachment => Attachment != null && Attachment.HasAttachment && !Attachment.Deleted;
        public static BindableProperty FileTypeProperty = BindableProperty.Create(nameof(FileType), typeof(AttachmentTypes), typeof(FileAttachView));
        public AttachmentTypes FileType
        {
            get => (AttachmentTypes)GetValue(FileTypeProperty);
            set => SetValue(FileTypeProperty, value);
        }


        /// <summary>
        /// The command properties are only stored here for bindings to use; nothing in this class
        /// invokes them.
        /// </summary>
        public static BindableProperty AttachCommandProperty = BindableProperty.Create(nameof(AttachCommand), typeof(ICommand), typeof(FileAttachView));
        public ICommand AttachCommand
        {
            get => (ICommand)GetValue(AttachCommandProperty);
            set => SetValue(AttachCommandProperty, value);
        }

        public static BindableProperty PreviewCommandProperty = BindableProperty.Create(nameof(PreviewCommand), typeof(ICommand), typeof(FileAttachView));
        public ICommand PreviewCommand
        {
            get => (ICommand)GetValue(PreviewCommandProperty);
            set => SetValue(PreviewCommandProperty, value);
        }

        public static BindableProperty DeleteCommandProperty = BindableProperty.Create(nameof(DeleteCommand), typeof(ICommand), typeof(FileAttachView));
        public ICommand DeleteCommand
        {
            get => (ICommand)GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }
        public FileAttachView()
        {
            // Loads the compiled XAML layout for this view.
            InitializeComponent();
        }
    }
}
