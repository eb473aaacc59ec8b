namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;

	/// <summary>
	/// Class ItemDetailViewModel.
	/// </summary>
	/// <seealso cref="BaseViewModelEx" />
	/// <seealso cref="ISelfRegistration" />
	public class ItemDetailViewModel : BaseViewModelEx, ISelfRegistration
	{
		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		public string Title { get; set; }

		/// <summary>
		/// Gets or sets the item.
		/// </summary>
		/// <value>The item.</value>
		public Item Item { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemDetailViewModel"/> class.
		/// </summary>
		/// <param name="args">The argumentents of the view model</param>
		public ItemDetailViewModel(IBaseViewModelArgs args) : base(args)
		{
		}

		/// <summary>
		/// Called when [initialized].
		/// </summary>
		/// <param name="args">The arguments.</param>
		/// <returns>Task.</returns>
		public override System.Threading.Tasks.Task OnInitialized(params object[] args)
		{
			// Expects the first navigation argument to be an Item; an empty args array throws
			// here, and a different type throws an invalid cast.
			Item = (Item)args[0];
			// A null item is allowed through and leaves the title null rather than throwing.
			Title = Item?.Text;

			return base.OnInitialized(args);
		}
	}
}
