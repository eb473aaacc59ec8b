/*
 * Implements ILoginService with a login that yields the fixed token "TokenMock", building on
 * BaseMockService for configuration, logging and session.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public class LoginMockService : BaseMockService, ILoginService
    {
        private IEncryption _encryption;
        public LoginMockService(IConfiguration config, ILogger logger, IEncryption encryption, QRSession session) : base(config, logger, session)
        {
            _encryption = encryption;
        }

        public async Task<string> Login(string username, string password)
        {
            try
            {
                // Neither username nor password is checked, so every call returns the same token.
                return await Task.FromResult("TokenMock");
            }
            catch (Exception ex)
            {
                // On failure the full exception text is logged and null is returned instead of a
                // token.
                logger.Error(ex.ToString());
                return null;
            }
        }
    }
}
