/*
 * FormulaExpression evaluates a condition chosen by FormulaName, reading answers from the question
 * list and single characters of the full model number. FormulaValue turns a template string into a
 * formula operand: a literal number ("n" prefix), an input-data name ("in" prefix) or, otherwise,
 * a question id. For a question operand, Initialize must run first to cache the question so that
 * GetValue can read its DoubleVal; without it, GetValue returns 0. The IntValue, DoubleValue and
 * DecimalValue properties instead parse ValueData on each read and throw when it is not numeric.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
using System.Text.RegularExpressions;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class FormulaExpression : IAnswerExpression
    {
        public string FormulaName;

        public bool Evaluate(StartupInputDataForVM data)
        {
            // Only this formula name is recognised; any other name evaluates to false.
            if (this.FormulaName == "fxZoneHumiditySensing")
            {
                var AllQuesitons = data.StartupInstance.AllQuestions;
                // String answer of the question with Id "76", or null when that question is absent
                // or has no answer.
                var version25 = AllQuesitons.Where(x => x.Id == "76")?.Select(x => x.Answer?.StringVal)?.FirstOrDefault();
                // Reads single characters at zero-based positions 28, 11 and 30, so the model
                // number must have at least 31 characters or indexing throws.
                var hasDrop201to355 = data.FullModelNumber[28].ToString();
                var hasSetPoint100 = data.FullModelNumber[11].ToString();
                var hasPendant = data.FullModelNumber[30].ToString();
                var wiringMatch = AllQuesitons.Where(x => x.Id == "53")?.Select(x => x.Answer?.StringVal)?.FirstOrDefault();
                // True only if question "76" is exactly "Complete" and at least one other test
                // holds: one of the three characters is in its set (any case), or question "53" is
                // exactly "Confirm".
                var expressionString = version25 == "Complete" &&
                                        (Regex.IsMatch(hasDrop201to355, "[DGLU]", RegexOptions.IgnoreCase) ||
                                        Regex.IsMatch(hasSetPoint100, "[FHKSV]", RegexOptions.IgnoreCase) ||
                                        Regex.IsMatch(hasPendant, "[EFGHNPQR]", RegexOptions.IgnoreCase) ||
                                        wiringMatch == "Confirm");
                return expressionString;
            }

            return false;
        }

        public IAnswerExpression ToModel()
        {
            return new FormulaExpression
            {
                FormulaName = this.FormulaName
            };
        }
    }

    public class FormulaValue
    {
        /// <summary>
        /// Set by Initialize for question operands only; null if no question has the id.
        /// </summary>
        private StartupAnswerModel _cachedQuestion;

        public string ValueData { get; set; }
        [JsonIgnore]
        public int IntValue { get { return this.convertToInt(); } }
        [JsonIgnore]
        public double DoubleValue { get { return this.convertToDouble(); } }
        [JsonIgnore]
        public decimal DecimalValue { get { return this.convertToDecimal(); } }

        public enumFormulaValueType ValueType { get; set; } = enumFormulaValueType.None;

        internal void Initialize(StartupInputDataForVM data)
        {
            if (!this.IsNull && this.ValueType == enumFormulaValueType.IsQuestion)
            {
                this._cachedQuestion = data.StartupInstance.AllQuestions.FirstOrDefault(x => x.Id == this.ValueData);
            }
        }

        public bool IsNull { get; set; } = true;

        public FormulaValue(string value)
        {
            // A null or blank string gives an operand of type None that stays IsNull.
            ValueData = value?.Trim();

            if (string.IsNullOrWhiteSpace(ValueData))
            {
                ValueType = enumFormulaValueType.None;
                IsNull = true;
                return;
            }

            // Prefixes are checked case-insensitively. Any string that starts with neither "n" nor
            // "in" is treated as a question id; for example, " 42 " becomes question "42".
            if (value.StartsWith("n", StringComparison.CurrentCultureIgnoreCase))
            {
                ValueType = enumFormulaValueType.IsValue;
                IsNull = false;
                // Trim removes 'n' and space characters from both ends, so "n 12.5" becomes
                // "12.5".
                ValueData = value.Trim("n ".ToCharArray());
                return;
            }

            if (value.StartsWith("in", StringComparison.CurrentCultureIgnoreCase))
            {
                ValueType = enumFormulaValueType.IsInputData;
                IsNull = false;
                ValueData = value.Trim(" ".ToCharArray());
                return;
            }

            ValueType = enumFormulaValueType.IsQuestion;
            IsNull = false;
        }

        internal double GetValue(StartupInputDataForVM data)
        {
            double resultVal = 0;
            switch (this.ValueType)
            {
                case enumFormulaValueType.IsQuestion:
                    if (this._cachedQuestion != null)
                        resultVal = this._cachedQuestion.Answer.DoubleVal ?? default;
                    else
                        resultVal = 0;
                    break;

                case enumFormulaValueType.IsInputData:
                    // Input names must match exactly and case-sensitively, although the prefix
                    // test above ignores case.
                    if (this.ValueData == "inAltitude")
                    {
                        // An elevation of 0 is replaced by 1, so a formula that divides by the
                        // altitude gets a non-zero value.
                        resultVal = data.StartupInstance.JobDetails.Elevation == 0 ? 1 : data.StartupInstance.JobDetails.Elevation;
                    }
                    else if (this.ValueData == "inAltitudeCorrection")
                    {
                        resultVal = data.StartupInstance.JobDetails.AltitudeCorrection;
                    }
                    else
                    {
                        resultVal = 0;
                    }
                    break;

                case enumFormulaValueType.IsValue:
                    // A literal that fails to parse yields 0, because TryParse sets its out value
                    // to 0 on failure.
                    double.TryParse(this.ValueData, out double Value);
                    resultVal = Value;
                    break;

                default:
                    resultVal = 0;
                    break;
            }

            return resultVal;
        }

        /// <summary>
        /// bool.TryParse accepts "true" or "false" in any case and throws for anything else.
        /// </summary>
        private bool convertToBool()
        {
            if (string.IsNullOrWhiteSpace(this.ValueData))
                throw new Exception("Invalid Value String, cannot convert to boolean");

            var result = false;

            if (bool.TryParse(this.ValueData, out result))
                return result;

            throw new Exception("Cannot convert [" + this.ValueData + "] to boolean");
        }
        private int convertToInt()
        {
            if (string.IsNullOrWhiteSpace(this.ValueData))
                throw new Exception("Invalid Value String, cannot convert to Integer");

            // The -1 starting value is never returned, because parse failure throws instead.
            var result = -1;

            if (int.TryParse(this.ValueData, out result))
                return result;

            throw new Exception("Cannot convert [" + this.ValueData + "] to Integer");
        }
        private decimal convertToDecimal()
        {
            if (string.IsNullOrWhiteSpace(this.ValueData))
                throw new Exception("Invalid Value String, cannot convert to Decimal");

            var result = decimal.MinusOne;

            if (decimal.TryParse(this.ValueData, out result))
                return result;

            throw new Exception("Cannot convert [" + this.ValueData + "] to Decimal");
        }
        private double convertToDouble()
        {
            if (string.IsNullOrWhiteSpace(this.ValueData))
                throw new Exception("Invalid Value String, cannot convert to double");

            var result = -1D;

            if (double.TryParse(this.ValueData, out result))
                return result;

            throw new Exception("Cannot convert [" + this.ValueData + "] to double");
        }
    }
}
