/*
 * Single-operand formula that returns the operand's value unchanged as text.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
	public class fxValue : Contracts.IFormulaExpression
	{
		public FormulaValue ValueData1 { get; set; }

		public fxValue(string value1)
		{
			ValueData1 = new FormulaValue(value1);
		}

		public void Initialize(StartupInputDataForVM data)
		{
			ValueData1.Initialize(data);
		}

		public string Compute(StartupInputDataForVM data)
		{
			// With "0.##", 3.14159 becomes "3.14" and 5 becomes "5". The format uses the current
			// culture, so the decimal separator may be a comma.
			return ValueData1.GetValue(data).ToString("0.##");
		}
	}
}
