/*
 * Three-operand formula. Once Initialize has passed the input data to each FormulaValue, Compute
 * returns first / ((second - third) * 1.085 * the job's altitude correction) as text with up to
 * two decimals.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
	public class FxSensibleHeatOne : Contracts.IFormulaExpression
	{
		public FormulaValue ValueData1 { get; set; }
		public FormulaValue ValueData2 { get; set; }
		public FormulaValue ValueData3 { get; set; }


		public FxSensibleHeatOne(string value1, string value2, string value3)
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
			double q34 = ValueData1.GetValue(data);
			double q35 = ValueData2.GetValue(data);
			double q36 = ValueData3.GetValue(data);

			// Both divisor factors are checked first. Equal second and third operands, or an
			// altitude correction of 0, return "N/A" instead of dividing. Example: operands 1000,
			// 75 and 55 with correction 1 give 1000 / (20 * 1.085) = 1000 / 21.7, which is
			// "46.08".
			if ((q35 - q36 != 0) && data.StartupInstance.JobDetails.AltitudeCorrection != 0)
				return (q34 / ((q35 - q36) * 1.085 * data.StartupInstance.JobDetails.AltitudeCorrection)).ToString("0.##");
			else
				return "N/A";
		}
	}
}
