/*
 * Blends two FormulaValue readings by a percentage given as the first input. That share comes from
 * the third input and the rest from the second, and the result is returned as text after
 * Initialize prepares the operands.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
    public class FxMixedAirTempOne : IFormulaExpression 
    {
        public FormulaValue ValueData1 { get; set; }
        public FormulaValue ValueData2 { get; set; }
        public FormulaValue ValueData3 { get; set; }

        public FxMixedAirTempOne(string value1, string value2, string value3)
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
            var input1 = ValueData1.GetValue(data);
            var input2 = ValueData2.GetValue(data);
            var input3 = ValueData3.GetValue(data);
            // Example: 25, 70 and 90 give 0.75*70 + 0.25*90 = 75. A first input of 0 returns the
            // second input unchanged, and 100 returns the third.
            return ((1 - input1 / 100) * input2 + (input1 / 100 * input3)).ToString("0.##");
        }
    }
}
