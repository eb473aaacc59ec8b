/*
 * Shows alerts, action sheets and error toasts through the current main page and the toast plugin,
 * behind IDisplayMessageService.
 */
using System;
using System.Threading.Tasks;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using Plugin.Toast;
using Plugin.Toast.Abstractions;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Services
{
	public class DisplayMessageService : IDisplayMessageService
	{
        public async Task ShowAlertMessage(string title, string message)
        {
            // The alert has a single button labelled "cancel", and the task completes when the
            // alert is dismissed.
            await Application.Current.MainPage.DisplayAlert(title, message, "cancel");   
        }

        public async Task ShowToastErrorMessage(string message)
        {
            // The toast is not awaited, so the returned task completes at once.
            CrossToastPopUp.Current.ShowToastError(message, ToastLength.Short);

        }

        public async Task<string> ShowActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            return await Application.Current.MainPage.DisplayActionSheet(title,cancel,destruction,buttons);
        }
        
	}
}
