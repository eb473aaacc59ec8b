/*
 * Runs the login screen: validated credential login, a show/hide password toggle, a
 * forgot-password link and a biometric shortcut. ExecuteLogin checks the network and both fields,
 * gets a token from the login service, puts it in the session and GlobalConstants, and saves the
 * username to SecureStorage, plus the token when remember is checked. It then sends the login
 * message, calls the optional finish callback, navigates back, publishes the state change and
 * raises OnSessionChanged. OnInitialized stores an Action argument as that callback, prefills the
 * saved username and queues a biometric attempt that repeats the same sequence with stored
 * credentials.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
	using System;
	using System.Windows.Input;
	using JALBERIO.Core.Mobile.Framework.Contracts.Models;
	using JALBERIO.Framework.Core.Contracts.Meta;
	using JALBERIO.Products.Mobile.Navigator.Business.Core;
	using JALBERIO.Products.Mobile.Navigator.Business.Locale;
	using JALBERIO.Products.Mobile.Navigator.Business.Util;
	using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
	using JALBERIO.Products.Mobile.Navigator.Core.Messages;
	using JALBERIO.Products.Mobile.Navigator.Core.Models;
	using Xamarin.Essentials;
	using Xamarin.Forms;
	using static Business.Util.GlobalConstants;

	/// <summary>
	/// Login screen.
	/// </summary>
	public class LoginViewModel : BaseViewModelEx, ISelfRegistration
	{
		private ICommand _cancelCommand;

		private IConfiguration _config;

		private ICommand _forgotPasswordCommand;

		private ILoginService _loginService;

		private string password;

		private string passwordIcon;

		private string userName;

		/// <summary>
		/// Controls only whether the token is written to SecureStorage; the username is saved
		/// either way.
		/// </summary>
		private bool isPasswordRememberChecked;

		/// <summary>
		/// The login finished
		/// </summary>
		private Action loginFinishedAction;

		/// <summary>
		/// The session changed action.
		/// </summary>
		public Action<LoginViewModel> OnSessionChanged;

		/// <summary>
		/// Gets the OnLoginCommand command.
		/// </summary>
		public IAsyncCommand OnLoginCommand { get; }

		/// <summary>
		/// Gets the command to show or hide the user's password.
		/// </summary>
		public ICommand ShowHidePasswordCommand
		{
			get
			{
				// A new Command is built on every read of the property, not cached like the cancel
				// command.
				return new Command(ShowHidePasswordMethod);
			}
		}

		/// <summary>
		/// Gets the onForgotPassword command.
		/// </summary>
		public ICommand OnForgotPassword { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LoginViewModel"/> class.
		/// </summary>
		/// <param name="loginSvc">Login Service</param>
		/// <param name="args">The View Model args.</param>
		/// <param name="config">Configuration Service</param>
		public LoginViewModel(ILoginService loginSvc, IConfiguration config, IBaseViewModelArgs args) : base(args)
		{
			_loginService = loginSvc;
			_config = config;
			this.PasswordIcon = FontAwesomeIcon.Eye;
			// CanExecute decides when the command may run.
			OnLoginCommand = new AsyncCommand(async () => await ExecuteLogin(), () => CanExecute());
			OnForgotPassword = new Command(async () => await ExecuteForgetPasswordAsync());
		}

		private async System.Threading.Tasks.Task ExecuteLogin()
		{
			try
			{
				// This return happens before IsExecuting is set, but the finally block still sets
				// it back to false.
				if (!ShouldProceedOrNotifyIfNoNetwork())
				{
					return;
				}

				IsExecuting = true;

				// The validation returns sit inside the try, so the finally block always clears
				// IsExecuting afterwards.
				if (string.IsNullOrWhiteSpace(UserName))
				{
					await ShowAlert(AppResources.UserNameEmptyValidationMessage, "Ok", "Confirm");
					return;
				}

				if (string.IsNullOrWhiteSpace(Password))
				{
					await ShowAlert(AppResources.PasswordValidationMessage, "Ok", "Confirm");
					return;
				}

				// The handler is disposed when the block exits, including when Login throws.
				using (new WaitMessageHandler(this, AppResources.Global_PleaseWait))
				{
					// If Login throws, nothing is stored; the outer catch logs the error and shows
					// its message under the login-failed title.
					Currentsession.Token = await _loginService.Login(UserName.Trim(), Password.Trim());
					// Failures in storage or biometric setup are only logged, so a successful
					// login still goes on to the notifications and navigation below.
					try
					{
						GlobalConstants.LoginToken = Currentsession.Token;
						await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.RTUTKUserName, UserName.Trim());
						if (this.IsPasswordRememberChecked)
						{
							await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.Token, Currentsession.Token);
						}

						var bioAuth = await BioAuthUtils.BioAuthPreference(askPref: true, savePref: true);
						// The second item of the tuple returned by BioAuthPreference is shown as
						// the alert text.
						await ShowAlert(bioAuth.Item2, "Ok", "Confirm");
						await BioAuthUtils.SaveUserDetails(UserName, Password, GlobalConstants.LoginToken);
					}
					catch (Exception ex)
					{
						this.LogError(this, ex);
					}

					// Order matters here: the message and the finish callback run before
					// navigating back, and the state publish and session callback run after it.
					MessagingCenter.Send<Base.BaseViewModel, LoginMessage>(this, "LOGIN MESSAGE", new LoginMessage() { LoggedInStateChange = true });

					this.loginFinishedAction?.Invoke();

					// Move Back user to Main Screen
					await NavigateBack();
					this.PublishLoginStateChange();

					this.OnSessionChanged?.Invoke(this);
				}
			}
			catch (Exception ex)
			{
				this.LogError(this, ex);
				await ShowAlert(ex.Message, AppResources.Global_Ok, AppResources.LoginFailedMessage);
			}
			finally
			{
				IsExecuting = false;
			}
		}

		/// <summary>
		/// Gets the cancel command.
		/// </summary>
		public ICommand OnCancelCommand { get { return _cancelCommand ?? (_cancelCommand = new Command(async x => await NavigateBack())); } }

		/// <summary>
		/// Gets or sets password.
		/// </summary>
		public string Password
		{
			get
			{
				return password;
			}

			set
			{
				password = value;
				RaisePropertyChanged(nameof(Password));
			}
		}

		/// <summary>
		/// Gets or sets the password icon.
		/// </summary>
		public string PasswordIcon
		{
			get
			{
				return passwordIcon;
			}

			set
			{
				passwordIcon = value;
				RaisePropertyChanged(nameof(PasswordIcon));
			}
		}

		/// <summary>
		/// Gets or sets the flag which indicates to remember username and password.
		/// </summary>
		public bool IsPasswordRememberChecked
		{
			get
			{
				return isPasswordRememberChecked;
			}

			set
			{
				isPasswordRememberChecked = value;
				RaisePropertyChanged(nameof(IsPasswordRememberChecked));
			}
		}

		/// <summary>
		/// Gets or sets username
		/// </summary>
		public string UserName
		{
			get
			{
				return userName;
			}

			set
			{
				this.RaiseAndSetIfChanged(ref userName, value);
			}
		}

		/// <summary>
		/// Forgets the password.
		/// </summary>
		/// <returns>Awaitable task.</returns>
		private async System.Threading.Tasks.Task ExecuteForgetPasswordAsync()
		{
			var url = new Uri(this._config.ForgotPasswordURL);
			// The link opens only when the platform reports it can handle the URL; otherwise the
			// command does nothing.
			if (await Launcher.CanOpenAsync(url))
			{
				await Launcher.OpenAsync(url);
			}
		}

		public override async System.Threading.Tasks.Task OnInitialized(params object[] args)
		{
			// A null or empty args array skips this, and a first argument that is not an Action is
			// ignored.
			if (args?.Length > 0)
			{
				if (args[0] is Action action)
				{
					this.loginFinishedAction = action;
				}
			}

			string username = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.RTUTKUserName);
			// The field is prefilled only when a non-empty username is stored, so an empty result
			// leaves UserName unchanged.
			if (!string.IsNullOrEmpty(username))
			{
				this.UserName = username;
			}

			try
			{
				// Posted to the main thread and not awaited, so its errors are logged inside it and
				// initialization completes before the fingerprint prompt.
				Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
				{
					try
					{
					string biometricSession = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth);
					var authenticationModel = await BioAuthUtils.GetUserDetails();
					// TryParse yields false for null or non-boolean text, so without a stored true
					// value no fingerprint prompt is shown.
					Boolean.TryParse(biometricSession, out bool isBioSet);

					if (isBioSet && authenticationModel != null)
					{
						var biometricAuthentication = await BioAuthUtils.AuthenticateAsync();
						// Stored username, password and token are adopted only after successful
						// authentication, and the login service is not called on this path.
						if (biometricAuthentication.Authenticated && authenticationModel != null)
						{
							UserName = authenticationModel.Username;
							Password = authenticationModel.Password;
							GlobalConstants.LoginToken = (authenticationModel.Token);
							Currentsession.Token = GlobalConstants.LoginToken;
							await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.RTUTKUserName, UserName.Trim());
							MessagingCenter.Send<Base.BaseViewModel, LoginMessage>(this, "LOGIN MESSAGE", new LoginMessage() { LoggedInStateChange = true });

							this.loginFinishedAction?.Invoke();

							// Move Back user to Main Screen
							await NavigateBack();
							PublishLoginStateChange();
							this.OnSessionChanged?.Invoke(this);
						}
					}
					}
					catch (Exception ex)
					{
						this.LogError(this, ex);
					}
				});
			}
			catch (Exception ex)
			{
				this.LogError(this, ex);
			}

			// This runs once the biometric work is queued, not after it finishes.
			await base.OnInitialized(args);
		}

		private void ShowHidePasswordMethod(object obj)
		{
			// The constructor sets the Eye icon, so the first toggle switches to EyeSlash and each
			// later toggle flips between the two.
			PasswordIcon = PasswordIcon.Equals(FontAwesomeIcon.Eye) ? FontAwesomeIcon.EyeSlash : FontAwesomeIcon.Eye;
		}

		public override async System.Threading.Tasks.Task OnShowScreen()
		{
			await base.OnShowScreen();
			// One analytics event, tagged with the runtime platform, is sent each time the screen
			// is shown.
			Analytics.TrackEvent(AnalyticsStringConstants.LoginpPageLoaded, new System.Collections.Generic.Dictionary<string, string>() { { AnalyticsStringConstants.Platform, Device.RuntimePlatform } });
		}
	}
}
