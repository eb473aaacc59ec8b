/*
 * Handles taps on an info button in the job site page by taking a description from the tap's
 * parameter and showing it in a modal InfoPage under the shared info heading.
 */
using System;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Core.Mobile.UI.Application;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup;
using JALBERIO.Products.Mobile.Navigator.UI.Views.Home;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.JobSite
{
	public partial class JobSitePage : NavMasterContentPage, ISelfRegistration
    {
        async void OnInfoButtonClicked(object sender, EventArgs e)
        {
            // If the event args aren't TappedEventArgs or the parameter isn't a string, desc ends
            // up null, so no page opens.
            var desc = (e as TappedEventArgs)?.Parameter as string;
            if (string.IsNullOrEmpty(desc))
            {
                return;
            }

            await Navigation?.PushModalAsync(new InfoPage
            {
                HeaderText = AppResources.GlobalInfoText,
                DescriptionText = desc
            });
        }
    }
}
