/*
 * Averages three FormulaValue readings taken from the startup input data and returns the mean as
 * text with at most two decimals. Initialize must prepare the three operands before Compute reads
 * them.
 */
using System;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
    public class fxAverageCurrentDraw : IFormulaExpression
    {
        public FormulaValue ValueData1 { get; set; }
        public FormulaValue ValueData2 { get; set; }
        public FormulaValue ValueData3 { get; set; }

        public fxAverageCurrentDraw(string value1,
               string value2, string value3)
        {
            ValueData1 = new FormulaValue(value1);
            ValueData2= new FormulaValue(value2);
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
            try
            {
                var Val1 = ValueData1.GetValue(data);
                var Val2 = ValueData2.GetValue(data);
                var Val3 = ValueData3.GetValue(data);
                // This is a plain arithmetic mean. Example: 10, 11 and 12.5 sum to 33.5, giving
                // 11.1666…, which formats as "11.17".
                var result = (Val1 + Val2 + Val3) / 3;
                return result.ToString("0.##");
            }
            catch (Exception)
            {
                // Any exception while reading an operand or computing becomes N/A instead of
                // reaching the caller.
                return "N/A";
            }
        }
    }
}
