/*
 * Chains up to three sub-expressions strictly left to right, with no operator precedence. ToModel
 * rebuilds the chain by calling ToModel on the first two parts.
 */
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class CompoundAnswerExpression : IAnswerExpression
    {
        public IAnswerExpression FirstExpression;
        public ExpressionLogicalOperator FirstLogicalOperator;
        public IAnswerExpression SecondExpression;
        public ExpressionLogicalOperator SecondLogicalOperator;
        public IAnswerExpression ThirdExpression;

        /// <summary>
        /// FirstExpression must be set because it is evaluated unconditionally. A None first
        /// operator returns its result alone.
        /// </summary>
        public bool Evaluate(StartupInputDataForVM data)
        {
            bool result = FirstExpression.Evaluate(data);

            if (FirstLogicalOperator == ExpressionLogicalOperator.None)
                return result;

            // Both later parts are evaluated before any operator is applied, with no
            // short-circuit, and a missing part counts as true. "A Or (missing)" is therefore
            // always true.
            bool secondResult = SecondExpression?.Evaluate(data) ?? true;
            bool thirdResult = ThirdExpression?.Evaluate(data) ?? true;

            if (FirstLogicalOperator == ExpressionLogicalOperator.And)
                result &= secondResult;

            if (FirstLogicalOperator == ExpressionLogicalOperator.Or)
                result |= secondResult;

            // "A Or B And C" computes (A or B) and C. With A true and B and C false, the result is
            // false.
            if (SecondLogicalOperator == ExpressionLogicalOperator.None)
                return result;

            if (SecondLogicalOperator == ExpressionLogicalOperator.And)
                result &= thirdResult;

            if (SecondLogicalOperator == ExpressionLogicalOperator.Or)
                result |= thirdResult;

            return result;
        }

        public IAnswerExpression ToModel()
        {
            return new CompoundAnswerExpression
            {
                FirstExpression = this.FirstExpression?.ToModel(),
                FirstLogicalOperator = this.FirstLogicalOperator,
                SecondExpression = this.SecondExpression?.ToModel(),
                SecondLogicalOperator = this.SecondLogicalOperator,
                ThirdExpression = this.ThirdExpression
            };
        }
    }
}
