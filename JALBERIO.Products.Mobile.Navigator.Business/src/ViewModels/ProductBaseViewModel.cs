namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

	/// <summary>
	/// Class ProductBaseViewModel.
	/// </summary>
	/// <seealso cref="JALBERIO.Products.Mobile.Navigator.Business.Core.BaseViewModelEx" />
	public class ProductBaseViewModel : BaseViewModelEx
	{
		/// <summary>
		/// Gets the model.
		/// </summary>
		/// <value>The model.</value>
		public string Model { get; protected set; }

		/// <summary>
		/// Gets the model display.
		/// </summary>
		/// <value>The model display.</value>
		public string ModelDisplay { get; protected set; }

		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <value>The serial number.</value>
		public string SerialNumber { get; protected set; }

		/// <summary>
		/// Gets the product short description.
		/// </summary>
		/// <value>The product short description.</value>
		public string ProductShortDescription { get; protected set; }

		/// <summary>
		/// Gets the brand code.
		/// </summary>
		/// <value>The brand code.</value>
		public string BrandCode { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ProductBaseViewModel"/> class.
		/// </summary>
		/// <param name="args">The arguments.</param>
		public ProductBaseViewModel(IBaseViewModelArgs args) : base(args)
		{
		}
	}
}
