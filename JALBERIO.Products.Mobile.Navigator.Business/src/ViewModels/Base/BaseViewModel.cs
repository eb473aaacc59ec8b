namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Base
{
    using JALBERIO.Core.Mobile.Framework.Contracts;
    using JALBERIO.Core.Mobile.Framework.Contracts.Models;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.Core;
    using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
    using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;
    using PubSub;
    using System;
    using System.Diagnostics.Contracts;
    using System.Threading;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// Base for all screen view models: navigation, popups, alerts, messaging and a busy flag
    /// shared across all instances.
    /// </summary>
    public abstract class BaseViewModel : NotificationBase, IViewModel
    {
        protected ILogger Logger { get; }

        INavigator _navigator = null;
        protected IAppAnalytics Analytics;
        private static BaseViewModel _currentViewModel;
        protected Session bfa;
        protected Session Session => bfa;

        public Action OnPopupClose { get; set; }

        /// <summary>
        /// Static counter: every view model shares one busy state, and nested busy scopes stay busy
        /// until each one has cleared.
        /// </summary>
        private static int _isBusy;

        public bool IsBusy
        {
            get => 0 != _isBusy;
            // Setting true increments and setting false decrements, so callers must pair them. The
            // counter is clamped at zero, so extra false values do nothing harmful; e.g. true,
            // true, false leaves it busy.
            set
            {
                if (value)
                    Interlocked.Increment(ref _isBusy);
                else
                {
                    if (0 < _isBusy)
                        Interlocked.Decrement(ref _isBusy);
                    if (0 > _isBusy)
                        Interlocked.Exchange(ref _isBusy, 0);
                }
                RaisePropertyChanged(nameof(IsBusy));
                // The visible screen may differ from the one that changed the counter, so it is
                // notified too.
                _currentViewModel?.RaisePropertyChanged(nameof(IsBusy));
            }
        }
        private string _loadingMessage;
        private string _loadingSubMessage2;
        private string _loadingSubMessage1;

        public string LoadingMessage
        {
            get => _loadingMessage;
            set => RaiseAndSetIfChanged(ref _loadingMessage, value);
        }
        public string LoadingSubMessage2
        {
            get => _loadingSubMessage2;
            set => RaiseAndSetIfChanged(ref _loadingSubMessage2, value);
        }
        public string LoadingSubMessage1
        {
            get => _loadingSubMessage1;
            set => RaiseAndSetIfChanged(ref _loadingSubMessage1, value);
        }

        /// <summary>
        /// This constructor is called implicitly by navigator via reflection.
        /// </summary>
        /// <param name="args">Navigator, logger, analytics and session injected by the framework</param>
        public BaseViewModel(IBaseViewModelArgs args)
        {
            _navigator = args.Navigator;
            Logger = args.Logger;
            Analytics = args.Analytics;
            bfa = args.CurrentSession;
        }

        /// <summary>
        /// Called after the screen is loaded. This is called only once in the life time of view model. VM is cached
        /// and reused when re navigating
        /// </summary>
        public virtual async Task OnInitialized(params object[] args)
        {
            await Task.FromResult(true);
        }

        /// <summary>
        /// Called after the screen is loaded. This is called only once in the life time of view model. VM is cached
        /// and reused when re navigating
        /// </summary>
        public virtual async Task OnInitializedInBackGround(params object[] args)
        {
            await Task.FromResult(true);
        }

        /// <summary>
        /// This is called before any navigation is performed. This gives viewmodel the chance to reject any navigation
        /// </summary>
        /// <returns></returns>
        public virtual Task<bool> OnValidation()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Code to cleanup when screen is disposed.
        /// </summary>
        public virtual void Dispose()
        {
        }

        public virtual async Task ShowAlert(string message, string okText = "Ok", string title = "Confirm")
        {
            await Application.Current.MainPage.DisplayAlert(title, message, okText);
        }

        public virtual async Task<bool> ShowConfirmation(string message, string okText = "Ok", string cancelText = "Cancel", string title = "Confirm")
        {

            return await Application.Current.MainPage.DisplayAlert(title, message, okText, cancelText);
        }

        /// <summary>
        /// Call this method to close all the popups that are currently open. On close popup if there is any callback set then this would be
        /// called
        /// </summary>
        protected async Task ClosePopup()
        {
            // The close callback runs only after the navigator has finished closing the popups.
            await _navigator.ClosePopup();
            OnPopupClose?.Invoke();
        }

        /// <summary>
        /// Call this method to show popup.
        /// </summary>
        /// <typeparam name="T">Viewmodel type associated with the popup. The required view would be passed as the parameter to this method</typeparam>
        /// <param name="args">List of arguments that this popup is expecting.</param>
        protected async Task<T> ShowPopup<T>(params object[] args) where T : IViewModel
        {
            using (var waitScopeHandler = new WaitMessageHandler(this, Locale.AppResources.Global_PleaseWait))
            {
                return await _navigator.ShowPopup<T>(args);
            }
        }

        /// <summary>
        /// Call this method to perform navigation to any application screen. The arguments are injected into the vm via the OnInitialize
        /// method. View model can reject navigation by returning false for OnValidation call.
        /// </summary>
        /// <typeparam name="T">The VM type to perform navigation to</typeparam>
        /// <param name="args">Arguments to be passed to the VM</param>
        /// <returns></returns>
        protected async Task<IViewModel> NavigateTo<T>(params object[] args) where T : IViewModel
        {
            using (var waitScopeHandler = new WaitMessageHandler(this, Locale.AppResources.Global_PleaseWait))
            {
                // Validation runs on the current view model before leaving; a false result cancels
                // navigation, logs a warning and returns null.
                var bRet = await OnValidation();
                if (bRet)
                    return await _navigator.NavigateTo<T>(args);
                UltraLogger.Warn<Type>(typeof(BaseViewModel), $"Validation failed for[{this}], Navigation to [{typeof(T)}] cancelled");
            }
            return null;
        }

        /// <summary>
        /// Call this method to perform navigation to any application screen. The arguments are injected into the vm via the OnInitialize
        /// method. View model can reject navigation by returning false for OnValidation call. Current screen is not added to navigation history.
        /// </summary>
        /// <typeparam name="T">The VM type to perform navigation to</typeparam>
        /// <param name="args">Arguments to be passed to the VM</param>
        /// <returns></returns>
        protected async Task<IViewModel> SwitchTo<T>(params object[] args) where T : IViewModel
        {
            using (var waitScopeHandler = new WaitMessageHandler(this, Locale.AppResources.Global_PleaseWait))
            {
                var bRet = await OnValidation();
                if (bRet)
                    return await _navigator.SwitchTo<T>(args);
                UltraLogger.Warn<Type>(typeof(BaseViewModel), $"Validation failed for[{this}], Switch to [{typeof(T)}] cancelled");
            }
            return null;
        }

        /// <summary>
        /// Call this method to perform navigation to the root of app. The arguments are injected into the vm via the OnInitialize
        /// method. View model can reject navigation by returning false for OnValidation call. Current screen is not added to navigation history.
        /// </summary>
        /// <typeparam name="T">The VM type to perform navigation to</typeparam>
        /// <param name="args">Arguments to be passed to the VM</param>
        /// <returns></returns>
        protected async Task<IViewModel> SwitchToRoot<T>(params object[] args) where T : IViewModel
        {
            using (var waitScopeHandler = new WaitMessageHandler(this, Locale.AppResources.Global_PleaseWait))
            {
                var bRet = await OnValidation();
                if (bRet)
                    return await _navigator.SwitchRoot<T>(args);
                UltraLogger.Warn<Type>(typeof(BaseViewModel), $"Validation failed for[{this}], Switch to [{typeof(T)}] cancelled");
            }
            return null;
        }

        protected async Task NavigateBackTo<T>() where T : IViewModel
        {
            using (var waitScopeHandler = new WaitMessageHandler(this, Locale.AppResources.Global_PleaseWait))
            {
                await _navigator.NavigateBackTo<T>();
            }
        }

        protected virtual async Task NavigateBack()
        {
            // Unlike the other navigation methods, this shows no wait message and tolerates a null
            // navigator.
            await _navigator?.NavigateBack();
        }

        protected virtual async Task NavigateBackToRoot()
        {
            using (var waitScopeHandler = new WaitMessageHandler(this, Locale.AppResources.Global_PleaseWait))
            {
                await _navigator.NavigateBackToRoot();
            }
        }

        /// <summary>
        /// This method is called when screen is navigated to. When navigating from one screen to another 
        /// previous screen's OnHideScreen is invoked first
        /// </summary>
        public virtual async Task OnShowScreen()
        {
            // Records the visible screen so busy changes raised elsewhere reach it, and refreshes
            // its busy binding in case the shared counter changed while it was hidden.
            _currentViewModel = this;
            RaisePropertyChanged(nameof(IsBusy));
            await Task.FromResult(true);
        }

        public virtual async Task OnHideScreen()
        {
            await Task.FromResult(true);
        }

        public virtual async Task OnClosing()
        {
            // Drops every subscription registered through SubscribeToMessages for this instance.
            Hub.Default.Unsubscribe(this);
            await Task.FromResult(true);
        }

        protected void SubscribeToMessages<T>(Action<T> handler)
        {
            Hub.Default.Subscribe(this, handler);
        }

        protected void PublishAMessage<T>(T message)
        {
            Hub.Default.Publish<T>(message);
        }

        public void LogInfo<T>(T caller, string message)
        {
            UltraLogger.Info<T>(caller, message);
        }

        public void LogError<T>(T caller, Exception ex)
        {
            UltraLogger.Error<T>(caller, ex);
        }

        public IAsyncCommand NavigateAsyncCommand
        {
            // A new command is created on each read; it can run only while nothing is busy.
            get { return new AsyncCommand(NavigateBackAsync, () => !IsBusy); }
        }

        private async Task NavigateBackAsync()
        {
            await NavigateBack();
        }
    }

    /// <summary>
    /// Dependency bundle handed to every view model constructor.
    /// </summary>
    public class BaseViewModelArgs : IBaseViewModelArgs
    {
        public INavigator Navigator { get; private set; }
        public ILogger Logger { get; private set; }
        public IAppAnalytics Analytics { get; private set; }
        public Session CurrentSession { get; private set; }
        public IConnectivityHelper ConnectivityHelper { get; private set; }
        public IDisplayMessageService DisplayMessageService { get; private set; }

        public BaseViewModelArgs(INavigator nav, ILogger logger, IAppAnalytics appAnalytics, Session session, IConnectivityHelper connectivityHelper, IDisplayMessageService displayMessageService)
        {
            this.Navigator = nav;
            Logger = logger;
            Analytics = appAnalytics;
            CurrentSession = session;
            ConnectivityHelper = connectivityHelper;
            DisplayMessageService = displayMessageService;
        }


    }
}
