/*
 * Contract for startup formulas. Initialize hands the input data to the formula's operands, and
 * Compute evaluates the formula over that data into a display string.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using Newtonsoft.Json;
using Xamarin.Forms;


namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{                                    
    public interface IFormulaExpression
	{
		string Compute(StartupInputDataForVM data);

		void Initialize(StartupInputDataForVM data);
	}    
}
