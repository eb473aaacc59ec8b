/*
 * Two-operand formula that returns the first operand minus the second as text with up to two
 * decimals.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
	public class fxSubtract : Contracts.IFormulaExpression
	{
		public FormulaValue ValueData1 { get; set; }
		public FormulaValue ValueData2 { get; set; }

		public fxSubtract(string value1, string value2)
		{
			ValueData1 = new FormulaValue(value1);
			ValueData2 = new FormulaValue(value2);		
		}

		public string Compute(StartupInputDataForVM data)
		{
			// There is no division here, so there is no "N/A" case. Example: 12.5 - 2.25 gives
			// "10.25", 10 - 2 gives "8", and 2 - 12.5 gives "-10.5".
			return (ValueData1.GetValue(data) - ValueData2.GetValue(data)).ToString("0.##");
		}

		public void Initialize(StartupInputDataForVM data)
		{
			ValueData1.Initialize(data);
			ValueData2.Initialize(data);
		}
	}
}
