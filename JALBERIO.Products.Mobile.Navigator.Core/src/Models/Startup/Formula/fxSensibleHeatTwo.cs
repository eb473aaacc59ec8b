/*
 * Eight-operand formula. It multiplies the average of operands one to three by the average of
 * operands four to six, then by 5.913, and divides by (seventh - eighth) * 1.085 * the job's
 * altitude correction.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
	public class fxSensibleHeatTwo : Contracts.IFormulaExpression
	{
		public FormulaValue ValueData1 { get; set; }
		public FormulaValue ValueData2 { get; set; }
		public FormulaValue ValueData3 { get; set; }
		public FormulaValue ValueData4 { get; set; }
		public FormulaValue ValueData5 { get; set; }
		public FormulaValue ValueData6 { get; set; }
		public FormulaValue ValueData7 { get; set; }
		public FormulaValue ValueData8 { get; set; }

		public fxSensibleHeatTwo(string value1, string value2, string value3, string value4, string value5, string value6, string value7, string value8)
		{
			ValueData1 = new FormulaValue(value1);
			ValueData2 = new FormulaValue(value2);
			ValueData3 = new FormulaValue(value3);
			ValueData4 = new FormulaValue(value4);
			ValueData5 = new FormulaValue(value5);
			ValueData6 = new FormulaValue(value6);
			ValueData7 = new FormulaValue(value7);
			ValueData8 = new FormulaValue(value8);
		}


		public void Initialize(StartupInputDataForVM data)
		{
			ValueData1.Initialize(data);
			ValueData2.Initialize(data);
			ValueData3.Initialize(data);
			ValueData4.Initialize(data);
			ValueData5.Initialize(data);
			ValueData6.Initialize(data);
			ValueData7.Initialize(data);
			ValueData8.Initialize(data);
		}

		public string Compute(StartupInputDataForVM data)
		{
			double opt=0;
			double onlh =0;

			double q38 = ValueData1.GetValue(data);
			double q39 = ValueData2.GetValue(data);
			double q40 = ValueData3.GetValue(data);
			double q42 = ValueData4.GetValue(data);
			double q43 = ValueData5.GetValue(data);
			double q44 = ValueData6.GetValue(data);
			double q46 = ValueData7.GetValue(data);
			double q47 = ValueData8.GetValue(data);

			// The product of two averages: operands 10, 10, 10 and 2, 2, 2 give 10 * 2 = 20.
			onlh = (q38 + q39 + q40) / 3 * ((q42 + q43 + q44) / 3);
			opt = (q46 - q47);

			// Returns "N/A" when the seventh and eighth operands are equal or the altitude
			// correction is 0. Continuing the example with 80 and 60 and correction 1: 20 * 5.913
			// = 118.26, divided by 20 * 1.085 = 21.7, gives "5.45".
			if (opt != 0 && data.StartupInstance.JobDetails.AltitudeCorrection != 0)
				return ((onlh * 5.913) / (opt * 1.085 * data.StartupInstance.JobDetails.AltitudeCorrection)).ToString("0.##");
			else
				return "N/A";
		}
	}
}
