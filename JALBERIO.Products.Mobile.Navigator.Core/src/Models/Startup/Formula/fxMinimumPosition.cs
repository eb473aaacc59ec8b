/*
 * Scales the first FormulaValue reading by the second taken as a percentage and returns text with
 * at most two decimals, once Initialize has prepared both operands.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
    public class fxMinimumPosition : IFormulaExpression
    {
        public FormulaValue ValueData1 { get; set; }
        public FormulaValue ValueData2 { get; set; }

        public fxMinimumPosition(string value1, string value2)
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
            // This is the same product as the economizer formula, with the percentage in the
            // second slot. Example: 200 and 15 give 200*0.15 = 30, shown as "30".
            return (input1 * (input2 / 100)).ToString("0.##");
        }
    }
}
