/*
 * Makes one GET call to an initializer endpoint, passing the key from the base-class settings as
 * the code query parameter, and discards the response. Errors from the call are logged through
 * LogError and not rethrown, so InitializeServices completes either way.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
    public class InitializerService : BaseService, IInitializerService
    {
        public InitializerService(IConfiguration config, ILogger logger, QRSession session, IAppUpdate appUpdate)
            : base(config, logger, session, appUpdate)
        {
        }

        public async Task InitializeServices()
        {
            try
            {
                var route = "/api/initializer?code=" + cy.AzureFxKey;
                await Get<string>(cy.AzureFxURL, route);
            }
            catch (Exception ex)
            {
                LogError(this, ex);
            }
        }
    }
}
