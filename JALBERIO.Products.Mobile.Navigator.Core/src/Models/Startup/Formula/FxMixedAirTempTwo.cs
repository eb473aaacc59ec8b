/*
 * Computes a weighted blend of two readings. The ratio of the first input to the second decides
 * how much of the fourth input is mixed into the third, and the result is returned as text with at
 * most two decimals. Initialize prepares all four FormulaValue operands from the shared input data
 * before Compute reads them.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
    public class FxMixedAirTempTwo : IFormulaExpression 
    {
        public FormulaValue ValueData1 { get; set; }
        public FormulaValue ValueData2 { get; set; }
        public FormulaValue ValueData3 { get; set; }
        public FormulaValue ValueData4 { get; set; }

        public FxMixedAirTempTwo(string value1, string value2, string value3, string value4)
        {
            ValueData1 = new FormulaValue(value1);
            ValueData2 = new FormulaValue(value2);
            ValueData3 = new FormulaValue(value3);
            ValueData4 = new FormulaValue(value4);
        }

        public void Initialize(StartupInputDataForVM data)
        {
            ValueData1.Initialize(data);
            ValueData2.Initialize(data);
            ValueData3.Initialize(data);
            ValueData4.Initialize(data);
        }
        public string Compute(StartupInputDataForVM data)
        {
            var input1 = ValueData1.GetValue(data);
            var input2 = ValueData2.GetValue(data);
            var input3 = ValueData3.GetValue(data);
            var input4 = ValueData4.GetValue(data);
            // A zero second input returns N/A instead of dividing. Example: inputs 2, 8, 70 and 90
            // give a ratio of 0.25, so 0.75*70 + 0.25*90 = 75, shown as "75".
            return input2 != 0 ? ((1 - (input1 / input2)) * input3 + (input1 / input2 * input4)).ToString("0.##") : "N/A";
        }
    }
}
