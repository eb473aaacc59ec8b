/*
 * Shows the contacts for one unit: the customer's address, phone and email, plus a list of phone
 * extensions for the unit's brand and model. OnInitialized copies the identifying and customer
 * fields from a Product argument. OnInitializedInBackGround then checks whether the customer id is
 * an exception id and loads the phone list from the contact service. For an exception id the phone
 * and email entries are hidden but the divider stays visible. The remaining availability flags
 * come straight from the copied fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Core;
using JALBERIO.Products.Mobile.Navigator.Business.Locale;
using JALBERIO.Products.Mobile.Navigator.Business.Util;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Extensions;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels
{
    public class UnitContactsViewModel : BaseViewModelEx, ISelfRegistration
    {
        private          ICommand                 _loadItemsCommand;
        /// <summary>
        /// GetData queries this service by brand code and model, which OnInitialized must set
        /// before the phone list loads.
        /// </summary>
        public           IBrandModelContactService             _dataStore;
        public ObservableCollection<PhoneExtension> PhoneList { get;                             set; }
        public ICommand             DisplayNoteCommand       { get;                           set; }
        public ICommand             CustomerIdSupportCommand { get; set; }
        public bool                 IsListRefreshing         { get;                           set; }
        public string               Model                    { get; private set; }
        public string               BrandCode                { get; private set; }
        public string               SerialNumber             { get; private set; }
        public string ProductShortDescription { get; private set; }
        public string ModelDisplay             { get; private set; }
        public string CompanyName              { get; private set; }
        public string Address1                 { get; private set; }
        public string Address2                 { get; private set; }
        public string City                     { get; private set; }
        public string State                    { get; private set; }
        public string PostalCode               { get; private set; }
        public string PhoneNumber              { get; private set; }
        public string EmailAddress             { get; private set; }
        public string CustomerId               { get; private set; }
        /// <summary>
        /// Set during the background step. While true, phone and email are reported as unavailable.
        /// </summary>
        private bool  isExceptionCustomerId = false;

        public UnitContactsViewModel(IBrandModelContactService dataStore, IBaseViewModelArgs args) : base(args)
        {
            this._dataStore = dataStore;
            PhoneList = new ObservableCollection<PhoneExtension>();
            DisplayNoteCommand = new Command(async () => await DisplayNoteCommandAsync());
            CustomerIdSupportCommand = new Command(async () => await CustomerIdSupportCommandAsync());
        }
        
        public override async Task OnInitialized(params object[] args)
        {
            // args[0] must be a Product with a non-null Customer, or reading the customer fields
            // throws.
            var selectedProduct      = (Product) args[0];
            SerialNumber             = selectedProduct.SerialNumber; 
            Model                    = selectedProduct.Id; 
            BrandCode                = selectedProduct.BrandCode;
            ModelDisplay             = selectedProduct.LongModelNumber; 
            ProductShortDescription  = selectedProduct.OrderDescription;
            // CompanyName is filled from the customer's FirstName field.
            CompanyName              = selectedProduct.Customer.FirstName; 
            Address1                 = selectedProduct.Customer.AddressLine1;
            Address2                 = selectedProduct.Customer.AddressLine2; 
            City                     = selectedProduct.Customer.City; 
            State                    = selectedProduct.Customer.State;
            PostalCode               = selectedProduct.Customer.ZipCode; 
            PhoneNumber              = selectedProduct.Customer.PhoneNumber;
            EmailAddress             = selectedProduct.Customer.Email; 
            CustomerId               = selectedProduct.Customer.CustomerID;
            await base.OnInitialized(args);
            this.LogInfo(this,$"Unit contacts initailized");
        }

        /// <summary>
        /// For Model "ABC" and serial "123" the subject is "Model ABC" and the body is "Model ABC
        /// Serial Number 123".
        /// </summary>
        public string EmailSubject => "Model " + Model;
        public string EmailBody    => "Model " + Model + " Serial Number " + SerialNumber;

        public Boolean IsAddress1Available     => !string.IsNullOrWhiteSpace(Address1);
        public Boolean IsAddress2Available     => !string.IsNullOrWhiteSpace(Address2);

        /// <summary>
        /// Notifies only for itself. After setting it, the background step raises the phone and
        /// email availability changes explicitly.
        /// </summary>
        public bool IsExceptionCustomerId
        {
            get => isExceptionCustomerId;
            set => RaiseAndSetIfChanged(ref isExceptionCustomerId, value);
        }

        public Boolean IsEmailAddressAvailable
        {
            get
            {
                if (IsExceptionCustomerId)
                {
                    return false;
                }
                return !string.IsNullOrWhiteSpace(EmailAddress);
            }
        }

        public Boolean IsPhoneNumberAvailable
        {
            get
            {
                if (IsExceptionCustomerId)
                {
                    return false;
                }
                return !string.IsNullOrWhiteSpace(PhoneNumber);
            }

            // The assigned value is ignored. Setting the property only makes bindings read the
            // computed getter again.
            set
            {
                RaisePropertyChanged(nameof(IsPhoneNumberAvailable));
            }
        }

        /// <summary>
        /// Stays visible for an exception customer id, even though phone and email are both hidden
        /// then.
        /// </summary>
        public Boolean IsDivider1Visible => IsPhoneNumberAvailable || IsEmailAddressAvailable || IsExceptionCustomerId;

        public Boolean IsPhoneListAvailable => PhoneList.Count > 0;
        

        /// <summary>
        /// Runs after the base background step. OnInitialized must already have copied CustomerId
        /// for the lookup below to see it.
        /// </summary>
        public override async Task OnInitializedInBackGround(params object[] args)
        {
            await base.OnInitializedInBackGround(args);
            // True when GlobalConstants.DocumentConstants.MasterContactCId contains this
            // customer's id.
            IsExceptionCustomerId= GlobalConstants.DocumentConstants.MasterContactCId.Contains(CustomerId);
            RaisePropertyChanged(nameof(IsPhoneNumberAvailable));
            RaisePropertyChanged(nameof(IsEmailAddressAvailable));
            try
            {
                // The refreshing flag is announced explicitly because the property has a plain
                // setter with no notification.
                IsListRefreshing = true;
                this.RaisePropertyChanged(nameof(this.IsListRefreshing));
                await OnLoadView();
            }
            finally
            {
                // Cleared again here without a notification, since OnLoadView has already cleared
                // and announced it.
                IsListRefreshing = false;
            }
        }

        /// <summary>
        /// Lets the view reload the list. The command is cached after it is first created.
        /// </summary>
        public ICommand LoadItemsCommand => _loadItemsCommand ??
                                            (_loadItemsCommand = new Command(async o => await OnLoadView()));

        /// <summary>
        /// Load errors are logged, not thrown, so a failed load leaves the previous PhoneList.
        /// Either way, the refreshing flag is cleared and announced.
        /// </summary>
        private async Task OnLoadView()
        {
            try
            {
                await GetData();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
            finally
            {
                this.IsListRefreshing = false;
                this.RaisePropertyChanged(nameof(this.IsListRefreshing));
            }
        }

        private async Task GetData()
        {
            this.LogInfo(this, "Unit contacts GetData called");
            // Each returned item carries a BrandModel, whose employee-only flag decides whether it
            // is listed, and the PhoneExtension that goes into the list.
            var items = await this._dataStore.GetItemsAsync(this.BrandCode, this.Model);

            var phoneExtensionItems = new List<PhoneExtension>();
            // Entries marked IsJalberioEmployeeOnly are left out of the list customers see.
            foreach (var item in items)
            {
                if (!item.BrandModel.IsJalberioEmployeeOnly)
                {
                    phoneExtensionItems.Add(item.PhoneExtension);
                }
            }

            // Replaces the contents of the existing collection, so bindings keep the same
            // instance. The PropertyChanged call that follows also makes the view read PhoneList
            // again.
            this.PhoneList.Replace(new ObservableCollection<PhoneExtension>(phoneExtensionItems));
            this.RaisePropertyChanged(nameof(this.PhoneList));

            this.LogInfo(this, "Unit contacts GetData finished");
        }

        private async Task DisplayNoteCommandAsync()
        {
            await this.ShowAlert(AppResources.UnitContacts_WFNote, AppResources.Global_Ok, AppResources.Global_Unavailable);
        }

        private async Task CustomerIdSupportCommandAsync()
        {
            // Opens the support website held in AppResources.UnitContacts_Website with the
            // platform launcher.
            await Launcher.OpenAsync(new Uri(AppResources.UnitContacts_Website));

        }
        
        public override async Task OnShowScreen()
        {
            await base.OnShowScreen();
            Analytics.TrackEvent(GlobalConstants.AnalyticsStringConstants.UnitContactsPageLoaded, new Dictionary<string, string>
            {
                {GlobalConstants.AnalyticsStringConstants.Platform, Device.RuntimePlatform}
            });
        }
    }

}
