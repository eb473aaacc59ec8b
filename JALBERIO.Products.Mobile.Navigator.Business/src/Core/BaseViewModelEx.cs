/*
 * Shared view-model base that adds login and logout, network checks, document opening and popup
 * helpers on top of BaseViewModel. OnShowScreen restores the session token, refreshes the login
 * label and icon, and subscribes to hub messages. OnHideScreen cancels any running download and
 * unsubscribes, so the two are meant to be called in pairs. LoginCommand runs
 * ExecuteUserLogActivity. That method either logs out after a confirmation or goes to the login
 * page, then publishes a LoginMessage whose handlers refresh LoginText and LoginIcon. IsExecuting
 * is the shared flag that blocks repeated login navigation and feeds LoginCommand's can-execute
 * check.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.Core
{
    using JALBERIO.Core.Mobile.Framework.Contracts;
    using JALBERIO.Core.Mobile.Framework.Contracts.Models;
    using JALBERIO.Products.Mobile.Navigator.Business.Locale;
    using JALBERIO.Products.Mobile.Navigator.Business.Util;
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels;
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base;
    using JALBERIO.Products.Mobile.Navigator.Business.ViewModels.MasterDetails;
    using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
    using JALBERIO.Products.Mobile.Navigator.Core.Messages;
    using JALBERIO.Products.Mobile.Navigator.Core.Models;
    using PubSub;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public class BaseViewModelEx : BaseViewModel
    {
        private INavigator navigator;

        public ICommand TextChangedCommand { get; set; }

        public IAsyncCommand LoginCommand { get; set; }

        private string loginText;

        private string loginIcon;

        private IConnectivityHelper connectivityService;

        private IDisplayMessageService displaySerive;

        /// <summary>
        /// Replaced on every ExecuteDocumentViewer call; ExecuteTaskCancelation cancels whichever
        /// source was created last.
        /// </summary>
        internal CancellationTokenSource cancellationTokenSource;

        /// <summary>
        /// Invoked only on the logged-in path of ExecuteUserLogActivity, never when it navigates to
        /// the login page.
        /// </summary>
        public Action OnSessionOperationComplete;

        /// <summary>
        /// Downloads the file and then shows it. A missing result raises an alert, an Android
        /// non-image file goes to the system file opener, and everything else opens in
        /// DocumentViewPageVM. The wait message is disposed when the using block ends, including on
        /// both early returns.
        /// </summary>
        internal async Task ExecuteDocumentViewer(Uri uri, string fileName, bool isLocal = false, bool isForced = false)
        {
            cancellationTokenSource = new CancellationTokenSource();
            string path;
            using (WaitMessageHandler wmh = new WaitMessageHandler(this, AppResources.Global_PleaseWait))
            {
                // ConfigureAwait(false) lets the rest run off the UI thread, which is why the
                // alert and the navigation below are marshalled with
                // Device.InvokeOnMainThreadAsync.
                path = await HttpClientUtility.DownloadFileTaskAsync(uri, fileName, isLocal, isForced, cancellationTokenSource.Token).ConfigureAwait(false);

                if (string.IsNullOrEmpty(path) || path.Equals(GlobalConstants.FileNoFound))
                {
                    await Device.InvokeOnMainThreadAsync(async () => await ShowAlert(AppResources.FileNotFoundText, "Ok", "Confirm"));
                    return;
                }
                // The extension is lower-cased before the lookup, so a file ending in .PNG is
                // checked as .png.
                var isFileImageType = GlobalConstants.ValidExtensionsForImage.Contains(Path.GetExtension(path).ToLowerInvariant());

                //Needed to get around the content provider file restrictions in Android
                if (Device.RuntimePlatform.Equals("Android") && !isFileImageType)
                {
                    await Launcher.OpenAsync(new OpenFileRequest
                    {
                        File = new ReadOnlyFile(path)
                    });
                    return;
                }

                // Images on every platform, and every file type on other platforms, reach the
                // in-app viewer; the third argument passes the image check on.
                await Device.InvokeOnMainThreadAsync(async () => await NavigateTo<DocumentViewPageVM>(path, fileName, isFileImageType));
            }
        }

        /// <summary>
        /// Keeps the navigator, connectivity and message services from args; LoginCommand is
        /// enabled only while IsExecuting is false.
        /// </summary>
        public BaseViewModelEx(IBaseViewModelArgs args) : base(args)
        {
            this.navigator = args.Navigator;
            this.connectivityService = args.ConnectivityHelper;
            displaySerive = args.DisplayMessageService;

            // Forwards each text change to SearchTextChanged, which subclasses override; the base
            // version does nothing.
            this.TextChangedCommand = new Command<string>((newText) =>
            {
                this.SearchTextChanged(newText);
            });

            this.LoginCommand = new AsyncCommand(async () =>
            {
                await ExecuteUserLogActivity();
            }, this.CanExecute);
        }

        /// <summary>
        /// Handle user login activity
        /// </summary>
        /// <returns></returns>
        private async Task ExecuteUserLogActivity()
        {
            // Logged in: confirm, then log out. Logged out: go to the login page.
            if (Currentsession.IsLoggedIn)
            {
                // ContinueWith receives the finished confirmation task, so awaiting answer inside
                // yields the yes or no result without blocking. The outer await ends when the
                // async lambda returns its inner task, not when that task finishes.
                // OnSessionOperationComplete and PublishLoginStateChange can therefore run before
                // the logout steps complete.
                await ShowConfirmation(AppResources.LogoutConfirmationMessage, AppResources.YesText,
                   AppResources.NoText, AppResources.Logout)
                   .ContinueWith<Task>(async answer =>
                   {
                       // IsExecuting is set here and cleared again on both the yes and the no
                       // branch.
                       IsExecuting = true;
                       if (await answer)
                       {
                           Currentsession.Token = null;
                           GlobalConstants.LoginToken = null;


                           // The user preference details and the biometric flag are read before
                           // RemoveAll wipes secure storage and are written back after it, so
                           // logout clears everything else but keeps these two.
                           string json = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.UserPrefDetails);

                           if (!string.IsNullOrEmpty(json))
                           {
                               await BioAuthUtils.GetUserDetails();
                           }

                           // A missing or unparsable value leaves biometricSessionResult false, so
                           // the flag is written back as False; a stored True is written back as
                           // True.
                           var validBiometric = bool.TryParse(await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.BioMetricAuth), out var biometricSessionResult);

                           SecureStorage.RemoveAll();

                           // The value read earlier is written back when it exists, even when it
                           // is empty.
                           if (json != null)
                           {
                               await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.UserPrefDetails, json);
                           }
                           await SecureStorage.SetAsync(GlobalConstants.PreferenceKey.BioMetricAuth, $"{biometricSessionResult}");

                           // Sent through the Xamarin.Forms MessagingCenter, separate from the Hub
                           // message that PublishLoginStateChange publishes.
                           MessagingCenter.Send<BaseViewModel, LoginMessage>(this, "LOGIN MESSAGE", new LoginMessage
                           {
                               LoggedInStateChange = false
                           });

                           IsExecuting = false;
                       }
                       else
                       {
                           IsExecuting = false;
                       }
                   });

                OnSessionOperationComplete?.Invoke();
            }
            else
            {
                // Does nothing while a login operation is flagged; afterwards the side menu is
                // closed on the main thread.
                await NavigateBackToLogin();

                Device.BeginInvokeOnMainThread(() =>
                {
                    GlobalConstants.masterDetailPage.IsPresented = false;
                });
            }


            // Runs on both branches, so every subscribed view model refreshes its label and icon
            // from the session state.
            this.PublishLoginStateChange();
        }

        private async Task NavigateBackToLogin()
        {
            // Nothing in this method sets the flag; it is only read here and cleared at the end.
            if (IsExecuting)
            {
                return;
            }

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                var currentPage = GlobalConstants.masterDetailPage?.Detail?.Navigation?.NavigationStack;
                // Example: logged out, with a stack that holds a ProductHomeViewModel page and
                // then a detail page, and called from that detail view model, the navigator goes
                // back to the home page. Called from MenuViewModel while the home page is on top,
                // or with no home page in the stack, the login page is pushed instead.
                if (currentPage == null
                || currentPage.LastOrDefault()?.BindingContext is LoginViewModel)
                {
                    // do nothing, because "LOGIN" is only current page
                }
                // if "logged out earlier (stream line view , product detail  etc..) and 
                // click "login" 
                // stay in current view and just move to "Login' view
                else if (Currentsession.IsLoggedIn == false
                        && GetType().Equals(typeof(ProductHomeViewModel)) == false
                        && (GetType().Equals(typeof(MenuViewModel))
                            && currentPage?.Last()?.BindingContext is ProductHomeViewModel) == false
                        && currentPage.Any(p => p.BindingContext.GetType().Equals(typeof(ProductHomeViewModel))))
                {
                    await NavigateBackTo<ProductHomeViewModel>();
                }
                else
                {
                    await NavigateTo<LoginViewModel>();
                }

                // Cleared after every branch, including the one that does nothing.
                IsExecuting = false;
            });
        }

        /// <summary>
        /// Same guard as NavigateBackToLogin, but it always pushes the login page.
        /// </summary>
        private async Task NavigateToLogin()
        {
            if (IsExecuting)
            {
                return;
            }

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await NavigateTo<LoginViewModel>();
                IsExecuting = false;
            });
        }


        public string LoginText
        {

            get => this.loginText;

            set => this.RaiseAndSetIfChanged(ref this.loginText, value);

        }

        public string LoginIcon
        {
            get => this.loginIcon;
            set => this.RaiseAndSetIfChanged(ref this.loginIcon, value);
        }

        /// <summary>
        /// Session must be a QRSession; otherwise this is null and every member here that reads
        /// IsLoggedIn or Token throws.
        /// </summary>
        public QRSession Currentsession => this.Session as QRSession;

        public bool IsExecuting { get; set; }

        /// <summary>
        /// Follows IsBusy, unlike CanExecute, which follows IsExecuting.
        /// </summary>
        public bool CanExecuteSubmit() => !IsBusy;

        public bool CanExecute() => !IsExecuting;

        /// <summary>
        /// On show screen.
        /// </summary>
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();

            // A token in secure storage wins; an empty or whitespace value falls back to the
            // in-memory GlobalConstants.LoginToken, which logout also clears.
            var token = await SecureStorage.GetAsync(GlobalConstants.PreferenceKey.Token);
            if (!string.IsNullOrWhiteSpace(token))
            {
                Currentsession.Token = token;
            }
            else
            {
                Currentsession.Token = GlobalConstants.LoginToken;
            }

            RaiseLoginStateChange();

            // The handlers call back into this instance; OnHideScreen removes these subscriptions.
            Hub.Default.Subscribe<InternetConnectionMessage>((internet) =>
            {
                this.ShouldProceedOrNotifyIfNoNetwork();
            });

            Hub.Default.Subscribe<LoginMessage>((msg) =>
            {
                RaiseLoginStateChange();

            });
        }

        public virtual void SearchTextChanged(string text)
        {
        }

        /// <summary>
        /// Determines whether this app has network access or not. Also presents a message if deemed no connection
        /// </summary>
        /// <returns></returns>
        public bool ShouldProceedOrNotifyIfNoNetwork()
        {
            // A missing connectivity service counts as no network, so the toast shows and false is
            // returned.
            if (!this.IsNetworkConnected)
            {
                this.displaySerive?.ShowToastErrorMessage(AppResources.NoInternetAccess_Msg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Has network
        /// </summary>
        public bool IsNetworkConnected => this.connectivityService?.IsNetworkConnected ?? false;

        /// <summary>
        /// On hide screen
        /// </summary>
        public override Task OnHideScreen()
        {
            // Cancels a document download still running for this screen before leaving it.
            ExecuteTaskCancelation();

            Hub.Default.Unsubscribe<InternetConnectionMessage>();
            Hub.Default.Unsubscribe<LoginMessage>();
            return base.OnHideScreen();
        }


        /// <summary>
        /// Publishes the login state change.
        /// </summary>
        public void PublishLoginStateChange()
        {
            var msg = new LoginMessage
            {
                LoggedInStateChange = this.Currentsession.IsLoggedIn
            };

            // Subscribers registered in OnShowScreen react by calling RaiseLoginStateChange.
            Hub.Default.Publish<LoginMessage>(msg);
        }

        /// <summary>
        /// Raises the login state change.
        /// </summary>
        public void RaiseLoginStateChange()
        {
            // Text and icon glyph both follow IsLoggedIn: logged in shows the logout pair,
            // otherwise the login pair.
            this.LoginText = this.Currentsession.IsLoggedIn ? AppResources.Global_Logout : AppResources.Global_Login;
            this.LoginIcon = this.Currentsession.IsLoggedIn
                ? SVGResources.LogoutIcon
                : SVGResources.LoginIcon;
        }

        private ICommand _shoppingCartCommand;
        public ICommand ShoppingCartCommand
        {
            get
            {
                // Created on first read and reused afterwards; it navigates through the navigator
                // field taken from the constructor args.
                return this._shoppingCartCommand ?? (this._shoppingCartCommand = new Command(async args =>
                {
                    await this.navigator.NavigateTo<ShoppingCartViewModel>();
                }));
            }
        }

        /// <summary>
        /// Cancels the task executors.
        /// </summary>
        internal void ExecuteTaskCancelation()
        {
          // Does nothing when no download has started yet.
          cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Determines whether this instance is current popup page in stack.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns>
        ///   <c>true</c> if this instance is current popup page in stack; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCurrentPopupPageInStack<T>()
        {
            // ToList takes a snapshot of the popup stack, and matching is by exact binding-context
            // type, so a subclass of T does not count.
            return PopupNavigation.Instance.PopupStack.ToList().Any(Page => Page?.BindingContext?.GetType() == typeof(T));
        }

        /// <summary>
        /// Shows the force application update popup asynchronous.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="args">The arguments.</param>
        /// <returns></returns>
        internal async Task ShowForceAppUpdatePopupAsync<T>(params object[] args) where T : IViewModel
        {
            // Keeps a second popup of the same view-model type from being stacked on the first.
            if (IsCurrentPopupPageInStack<T>() == false)
            {
                await ShowPopup<T>(args);
            }
        }

        /// <summary>
        /// Pops the off popup pages.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        internal async Task PopOffPopupPages<T>()
        {
            // When a T popup is present, every popup is popped with animation, not only that one.
            if (IsCurrentPopupPageInStack<T>())
            {
                await PopupNavigation.Instance.PopAllAsync(true);
            }
        }

    }
}
