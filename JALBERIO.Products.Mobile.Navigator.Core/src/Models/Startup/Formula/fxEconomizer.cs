/*
 * Returns the first FormulaValue reading taken as a percentage of the second, formatted with at
 * most two decimals, after Initialize has prepared both operands.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
    public class FxEconomizer : IFormulaExpression
    {
        public FormulaValue ValueData1 { get; set; }
        public FormulaValue ValueData2 { get; set; }

        public FxEconomizer(string value1, string value2)
        {
            ValueData1 = new FormulaValue(value1);
            ValueData2 = new FormulaValue(value2);
        }
        public void Initialize(StartupInputDataForVM data)
        {
            ValueData1.Initialize(data);
            ValueData2.Initialize(data);
        }
        public string Compute(StartupInputDataForVM data)
        {
            var input1 = ValueData1.GetValue(data);
            var input2 = ValueData2.GetValue(data);
            // Example: 30 and 200 give 30/100*200 = 60, shown as "60". The only divisor is the
            // constant 100, so no zero check is needed here.
            return (input1 / 100 * input2).ToString("0.##");
        }
    }
}
