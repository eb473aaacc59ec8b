/*
 * Popup page that plays a video: whenever its binding context becomes a VideoPageViewModel, the
 * player is pointed at that model's link before the base handler runs.
 */
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup
{
	[ViewFor(typeof(VideoPageViewModel))]
	public partial class VideoPage : PopupPage, ISelfRegistration
	{
		public VideoPage()
		{
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{
			var viewModel = BindingContext as VideoPageViewModel;
			// Any other context, including null, leaves the player's current source unchanged.
			if (viewModel != null)
			{
				player.Source = Octane.Xamarin.Forms.VideoPlayer.VideoSource.FromUri(viewModel.VideoLink);
			}

			base.OnBindingContextChanged();
		}
	}
}
