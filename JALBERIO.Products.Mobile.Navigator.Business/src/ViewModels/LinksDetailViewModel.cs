namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System.Threading.Tasks;
	using System.Windows.Input;
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;
	using Xamarin.Essentials;
	using Xamarin.Forms;

	/// <summary>
	/// Class LinksDetailViewModel.
	/// </summary>
	/// <seealso cref="BaseViewModelEx" />
	/// <seealso cref="ISelfRegistration" />
	public class LinksDetailViewModel : BaseViewModelEx, ISelfRegistration
	{
		/// <summary>
		/// The link model items
		/// </summary>
		private LinksModel items;

		/// <summary>
		/// Gets or sets the items.
		/// </summary>
		/// <value>The items.</value>
		public LinksModel Items
		{
			get
			{
				return this.items;
			}
			set
			{
				// Raises a change only when the value differs, so the bound detail view refreshes
				// once per new model.
				this.RaiseAndSetIfChanged(ref this.items, value);
			}
		}

		/// <summary>
		/// Gets or sets the open link command.
		/// </summary>
		/// <value>The open link command.</value>
		public ICommand OpenLinkCommand { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LinksDetailViewModel"/> class.
		/// </summary>
		/// <param name="args">Base view model params</param>
		public LinksDetailViewModel(IBaseViewModelArgs args) : base(args)
		{
			OpenLinkCommand = new Command<LinksModel>(async (item) =>
		   {
			   // Expects a non-null item with an absolute address; a null item or a relative or
			   // empty address throws inside the command.
			   await Launcher.OpenAsync(new System.Uri(item.Address));
		   });
		}

		/// <summary> Called when view model is Initialized
		/// </summary>
		public override async Task OnInitialized(params object[] args)
		{
			// Null args leave Items unset; a non-null but empty array would throw on the index.
			if (args != null)
			{
				// Any argument that is not a links model is ignored silently, keeping the previous
				// value.
				if (args[0] is LinksModel item)
				{
					this.Items = item;
				}
			}

			await base.OnInitialized(args);
		}
	}
}
