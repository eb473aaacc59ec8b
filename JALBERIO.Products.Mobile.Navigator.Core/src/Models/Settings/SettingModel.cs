/*
 * Settings tab entry. Changing IsSelected raises notification; the id, header and visibility are
 * plain properties.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Settings

{
    public class SettingModel:NotificationBase
    {
		private bool isSelected;
	
        public int SettingId { get; set; }
        public string SettingHeader { get; set; }
        public bool IsTabVisible { get; set; }

		public bool IsSelected
		{
			get => isSelected;
			set => RaiseAndSetIfChanged(ref isSelected, value);
		}
	}
}
