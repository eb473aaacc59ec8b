/*
 * Stands in for service initialization and does no work except yielding once. Any exception is
 * logged rather than rethrown.
 */
using System;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    using Core.Contracts;
    using JALBERIO.Framework.Core.Contracts.Meta;
    using JALBERIO.Products.Mobile.Navigator.Core.Models;

    public class InitializerServiceMock : BaseMockService, IInitializerService
    {

        public InitializerServiceMock(IConfiguration config, ILogger logger, QRSession session) : base(config, logger, session)
        {

        }

        public async Task InitializeServices()
        {
            try
            {
                // Task.Yield returns an incomplete task to the caller and finishes later, rather
                // than completing synchronously.
                await Task.Yield();                
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message, ex);                
            }
        }
    }
}
