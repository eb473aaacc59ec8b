/*
 * Extends the framework configuration with a mock switch, an Azure URL and key, and the chart and
 * forgot-password addresses.
 */
namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
	/// <summary>
	/// Configuration.
	/// </summary>
	public interface IConfiguration : JALBERIO.Core.Mobile.Framework.Contracts.IConfiguration
	{
		bool IsMockEnabled { get; }

		string AzureFxURL { get; }
		string AzureFxKey { get; }
        string ChartsURL { get; }
        string ForgotPasswordURL { get; }
    }
}
