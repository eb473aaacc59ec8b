/*
 * Divides one FormulaValue reading by another and returns the quotient as text with at most two
 * decimals, after Initialize has prepared both operands.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
    public class fxDivide : IFormulaExpression
    {
        public FormulaValue ValueData1 { get; set; }
        public FormulaValue ValueData2 { get; set; }

        public fxDivide(string value1, string value2)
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
            try
            {
                var Val1 = ValueData1.GetValue(data);
                var Val2 = ValueData2.GetValue(data);
                // A zero divisor returns "0" instead of N/A, so it shows the same text as a
                // genuine zero quotient. Example: 7 and 2 give "3.5".
                if (Val2 != 0)
                {
                    var result = Val1 / Val2;
                    return result.ToString("0.##");
                }
                return "0";
            }
            catch
            {
                // Any exception raised inside the try block becomes N/A.
                return "N/A";
            }
        }
    }
}
