/*
 * Compares two boxed values with an AnswerComparisonOperator for derived expression classes such
 * as InputDataExpression. An unsupported operator or type yields false rather than an error.
 */
using System;
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class BaseAnswerExpression
    {
        protected bool CheckExpression(object lhs, AnswerComparisonOperator oper, object rhs)
        {
            switch (oper)
            {
                case AnswerComparisonOperator.Equal:
                    // Uses the boxed Equals, so a null lhs is false and the types must match: a
                    // boxed int 5 against a boxed double 5.0 is not equal.
                    return lhs?.Equals(rhs) == true;
                case AnswerComparisonOperator.NotEqual:
                    // A null lhs is false here as well, so null is neither equal nor not equal.
                    return lhs?.Equals(rhs) == false;
                case AnswerComparisonOperator.GreaterThan:
                    // The numeric type is chosen from lhs and rhs is unboxed to that exact type.
                    // An rhs boxed as a different type, such as an int against a double lhs,
                    // throws InvalidCastException.
                    if (lhs is int)
                        return (int)lhs > (int)rhs;
                    else if (lhs is decimal)
                        return (decimal)lhs > (decimal)rhs;
                    else if (lhs is double)
                        return (double)lhs > (double)rhs;
                    else if (lhs is float)
                        return (float)lhs > (float)rhs;
                    else if (lhs is long)
                        return (long)lhs > (long)rhs;
                    else if (lhs is DateTime)
                        return ((DateTime)lhs) > ((DateTime)rhs);
                    break;
                case AnswerComparisonOperator.LessThan:
                    if (lhs is int)
                        return (int)lhs < (int)rhs;
                    else if (lhs is decimal)
                        return (decimal)lhs < (decimal)rhs;
                    else if (lhs is double)
                        return (double)lhs < (double)rhs;
                    else if (lhs is float)
                        return (float)lhs < (float)rhs;
                    else if (lhs is long)
                        return (long)lhs < (long)rhs;
                    else if (lhs is DateTime)
                        return ((DateTime)lhs) < ((DateTime)rhs);
                    break;
            }

            // Reached for lhs types outside the list and for any other operator.
            return false;
        }

    }

}
