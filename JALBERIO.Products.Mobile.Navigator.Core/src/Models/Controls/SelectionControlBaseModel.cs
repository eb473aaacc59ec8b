/*
 * Base for selectable items. Setting IsChecked raises change notification through
 * RaiseAndSetIfChanged, and every member shown is excluded from JSON.
 */
using Newtonsoft.Json;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Controls
{
	public class SelectionControlBaseModel : NotificationBase
	{
		[JsonIgnore]
		public bool isChecked;

		[JsonIgnore]
		public virtual string DisplayText { get; set; }

		[JsonIgnore]
		public bool IsChecked
		{
			get => isChecked;
			set => RaiseAndSetIfChanged(ref isChecked, value);
		}
	}
}
