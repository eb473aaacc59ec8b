/*
 * Combines four FormulaValue readings into one rate. The first input is multiplied by 3600 and by
 * the second input divided by a duration built from the third and fourth inputs. Compute returns
 * empty text instead of a non-finite number, and Initialize prepares the operands beforehand.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula
{
    public class fxClockedMeterGasInput : IFormulaExpression 
    {
        public FormulaValue ValueData1 { get; set; }
        public FormulaValue ValueData2 { get; set; }
        public FormulaValue ValueData3 { get; set; }
        public FormulaValue ValueData4 { get; set; }

        public fxClockedMeterGasInput(string value1, string value2, string value3, string value4)
        {
            ValueData1 = new FormulaValue(value1);
            ValueData2 = new FormulaValue(value2);
            ValueData3 = new FormulaValue(value3);
            ValueData4 = new FormulaValue(value4);
        }

        public string Compute(StartupInputDataForVM data)
        {
            var input1 = ValueData1.GetValue(data); 
            var input2 = ValueData2.GetValue(data);
            var input3 = ValueData3.GetValue(data);
            var input4 = ValueData4.GetValue(data);

            // The divisor is input3*60 + input4. Example: inputs 1, 2, 1 and 30 give a divisor of
            // 90, so 1*3600*(2/90) = 80.
            double computation = input1 * 3600 * (input2 / (input3 * 60 + input4));
            // A zero divisor produces NaN or infinity and therefore empty text. Finite results use
            // the default ToString, unlike the sibling formulas, so they are not rounded to two
            // decimals.
            return double.IsNaN(computation) == true || double.IsInfinity(computation) == true || double.IsNegativeInfinity(computation) == true || double.IsPositiveInfinity(computation) == true ? "" : computation.ToString();
        }

        public void Initialize(StartupInputDataForVM data)
        {
            ValueData1.Initialize(data);
            ValueData2.Initialize(data);
            ValueData3.Initialize(data);
            ValueData4.Initialize(data);
        }
    }
}
