/*
 * A reusable Xamarin.Forms view for showing download progress, whose layout comes from compiled
 * XAML. Its bindable properties carry a completed count, a total count, a progress fraction, a
 * label text, an in-progress flag and a cancel command. Every property binds two-way, so changes
 * made through the view flow back to the bound source. The fraction can be derived as completed
 * divided by total.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadProgressTemplate : ContentView
    {
        public static readonly BindableProperty ProgressCompletedProperty = BindableProperty.Create(nameof(ProgressCompleted), typeof(double), typeof(DownloadProgressTemplate), 0.0, BindingMode.TwoWay);
        public static readonly BindableProperty ProgressCountProperty = BindableProperty.Create(nameof(ProgressCount), typeof(double), typeof(DownloadProgressTemplate), 0.0, BindingMode.TwoWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DownloadProgressTemplate), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty TotalProgressCountProperty = BindableProperty.Create(nameof(TotalProgressCount), typeof(double), typeof(DownloadProgressTemplate), 0.0, BindingMode.TwoWay);
        /// <summary>
        /// Defaults to true, so a new view reports an active download until a binding sets it to
        /// false.
        /// </summary>
        public static readonly BindableProperty InProgressProperty = BindableProperty.Create(nameof(InProgress), typeof(bool), typeof(DownloadProgressTemplate), true, BindingMode.TwoWay);
        /// <summary>
        /// Typed as Command rather than ICommand, so a bound value must be a Command or a subclass
        /// of it.
        /// </summary>
        public static readonly BindableProperty CancelTaskCommandProperty = BindableProperty.Create(nameof(CancelTaskCommand), typeof(Command), typeof(DownloadProgressTemplate), null, BindingMode.TwoWay);


        /// <summary>
        /// InitializeComponent builds the XAML-defined layout and must run before the named child
        /// elements exist.
        /// </summary>
        public DownloadProgressTemplate()
        {
            InitializeComponent();
        }
        public double ProgressCompleted
        {
            get => (double)GetValue(ProgressCompletedProperty);
            set => SetValue(ProgressCompletedProperty, value);
        }

        public double ProgressCount
        {
            get => (double)GetValue(ProgressCountProperty);
            set => SetValue(ProgressCountProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public double TotalProgressCount
        {
            get => (double)GetValue(TotalProgressCountProperty);
            set => SetValue(TotalProgressCountProperty, value);
        }

        public bool InProgress
        {
            get => (bool)GetValue(InProgressProperty);
            set => SetValue(InProgressProperty, value);
        }

        public Command CancelTaskCommand
        {
            get => (Command)GetValue(CancelTaskCommandProperty);
            set => SetValue(CancelTaskCommandProperty, value);
        }

        /// <summary>
        /// Gives the fraction done, for example 30 of 120 gives 0.25. A total of 0 gives infinity,
        /// or NaN when completed is also 0.
        /// </summary>
        private void UpdateProgress()
        {
            ProgressCount = ProgressCompleted / TotalProgressCount;
        }
    }
}
