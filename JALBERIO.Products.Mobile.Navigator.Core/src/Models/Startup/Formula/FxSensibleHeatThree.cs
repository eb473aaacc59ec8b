/*
 * Three-operand formula like FxSensibleHeatOne but with the first operand scaled by 0.81: first *
 * 0.81 / ((second - third) * 1.085 * altitude correction), as text with up to two decimals.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
	public class FxSensibleHeatThree : Contracts.IFormulaExpression
	{
		public FormulaValue ValueData1 { get; set; }
		public FormulaValue ValueData2 { get; set; }
		public FormulaValue ValueData3 { get; set; }


		public FxSensibleHeatThree(string value1, string value2, string value3)
		{
			ValueData1 = new FormulaValue(value1);
			ValueData2 = new FormulaValue(value2);
			ValueData3 = new FormulaValue(value3);
		}


		public void Initialize(StartupInputDataForVM data)
		{
			ValueData1.Initialize(data);
			ValueData2.Initialize(data);
			ValueData3.Initialize(data);
		}

		public string Compute(StartupInputDataForVM data)
		{
			double q36 = ValueData1.GetValue(data);
			double q37 = ValueData2.GetValue(data);
			double q38 = ValueData3.GetValue(data);

			// Returns "N/A" when the second and third operands are equal or the altitude
			// correction is 0. Example: 1000, 75 and 55 with correction 1 give 810 / 21.7, which
			// is "37.33".
			if ((q37 - q38 != 0) && data.StartupInstance.JobDetails.AltitudeCorrection != 0)
				return (q36 * 0.81 / ((q37 - q38) * 1.085 * data.StartupInstance.JobDetails.AltitudeCorrection)).ToString("0.##");
			else
				return "N/A";
		}
	}
}
