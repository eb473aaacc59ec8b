/*
 * Overrides the base dark theme so that it always reports itself active, gives filled buttons and
 * background-less button text the same yellow, and gives selected tab text and icons PrimaryBlue.
 */
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Themes
{
	public class DarkTheme : global::JALBERIO.Core.Mobile.UI.Themes.Models.DarkTheme
	{
		#region Fields
        private static Color DarkBlue = Color.FromRgb(0, 64, 126);
        private static Color PrimaryBlue = Color.FromRgb(0, 85, 168);
        private static Color LightBlue = Color.FromRgb(102, 153, 203);
        private static Color Yellow = Color.FromRgb(255, 176, 0);
        #endregion

        #region Properties
        public override bool IsActive => true;

        /// <summary>
        /// Both button overrides read the one Yellow field, so changing that field recolors both.
        /// </summary>
        public override Color ButtonBackgroundColor { get { return Yellow; } }

        public override Color BackgroundlessButtonTextColor { get { return Yellow; } }

        public override Color SelectedTabTextColor { get { return PrimaryBlue; } }

        public override Color SelectedTabImageColor { get { return PrimaryBlue; } }
        #endregion
    }
}
