/*
 * Plain data for list rows: a title, also exposed as DisplayText, which reads and writes the same
 * value, plus a description, click command, index, icon and menu kind; the grouped variant adds a
 * header.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Core
{
	using JALBERIO.Products.Mobile.Navigator.Business.Enums;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

	public class GenericGroupedListItem : GenericListItem
	{
		public string Header { get; set; }
	}

	public class GenericListItem
	{
		public string Title { get; set; }
		public string Description { get; set; }
		public IAsyncCommand OnClick { get; set; }
		public int Index { get; set; }

		public string DisplayText
		{
			get => this.Title;
			set => this.Title = value;
		}

		public MenuListItemEnum MenuItemEnum { get; set; }
		public string Icon { get; set; }
	}
}
