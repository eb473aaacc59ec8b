/*
 * Holds the address for a video page, taken from the first navigation argument with the configured
 * charts URL removed.
 */
namespace JALBERIO.Products.Mobile.Navigator.Business.ViewModels.Startup
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Business.Core;
    using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

    public class VideoPageViewModel : BaseViewModelEx, ISelfRegistration
    {
       private string videoLink;
        private IConfiguration _configuration;
        public string VideoLink
        {
            get => videoLink;
            set => RaiseAndSetIfChanged(ref videoLink, value);
        }
        public VideoPageViewModel(IBaseViewModelArgs args,IConfiguration configuration)  : base(args)
        {
            _configuration=configuration;
        }

        /// <summary>
        /// Only a string in the first slot changes VideoLink; a null or empty argument array, or a
        /// non-string first value, leaves it as it was. Replace removes every occurrence of
        /// ChartsURL, e.g. ChartsURL "X" with "X/v1" gives "/v1".
        /// </summary>
        public override async Task OnInitialized(params object[] args)
        {
            if (args?.Length > 0)
            {
                if(args[0] is string videoLink)
                {
                    VideoLink = videoLink.Replace(_configuration.ChartsURL, string.Empty);
                }

            }
            await base.OnInitialized(args);
        }
    }
}
