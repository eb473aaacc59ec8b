/*
 * Sends sign-in credentials to a remote endpoint. Login posts the username and an encrypted
 * password through the inherited PostAsJson helper, using cy.AzureFxURL and the login path, and
 * returns the string reply. The encryption service is supplied at construction, and the other
 * dependencies pass to BaseService.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
	public class LoginService : BaseService, ILoginService
    {
        IEncryption _encryption;

		public LoginService(IConfiguration config, ILogger logger, IEncryption encryption, QRSession session, IAppUpdate appUpdate)
            : base(config, logger, session, appUpdate)
		{
            _encryption = encryption;
		}

        /// <returns>The login.</returns>
        /// <param name="username">Username.</param>
        /// <param name="password">Password.</param>
        public async Task<string> Login(string username, string password)
        {
            try
            {
                string path = "/api/login/sfdc/";
                // Encrypt receives the username as its second argument, and only its output goes
                // into the body, so the plain password is not sent.
                var resp = await PostAsJson<string>(cy.AzureFxURL, path, new Dictionary<string, string>()
                {
                    { "username", username },
                    { "password", _encryption.Encrypt(password, username) }
                });
                return resp;
            }
            catch (Exception e)
            {
                LogError(this, e);
                // Unlike the product and warranty lookups, a failure is logged and then rethrown
                // with throw;, which keeps the original stack trace, so callers must handle the
                // exception.
                throw;
            }
        }
	}
}
