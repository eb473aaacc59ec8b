/*
 * Serializable condition that compares the answer to one startup question against a right-hand
 * value. Evaluate finds the question by id across all categories of the startup instance, then
 * chooses a string, integer or real comparison from the question's answer type. The comparison
 * itself comes from CheckExpression in the base class. ToModel copies the three fields into a new
 * instance.
 */
using System;
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using System.Linq;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class AnswerExpression : BaseAnswerExpression, JALBERIO.Products.Mobile.Navigator.Core.Contracts.IAnswerExpression
    {
        public string QuestionId { get; set; }
        public AnswerComparisonOperator AnswerComparisonOperator { get; set; }
        public string RHS { get; set; }

        public IAnswerExpression ToModel()
        {
            return new AnswerExpression
            {
                QuestionId = QuestionId,
                AnswerComparisonOperator = this.AnswerComparisonOperator,
                RHS = RHS
            };
        }

        public bool Evaluate(StartupInputDataForVM data)
        {
            

            // With no categories nothing can match, so the condition is false; StartupInstance
            // itself must be non-null.
            if (data.StartupInstance.Categories == null || data.StartupInstance.Categories.Count() <= 0)
            {
                return false;
            }

            var question = data.StartupInstance.Categories.SelectMany(x => x.Questions).FirstOrDefault(y => y.Id == QuestionId);
            // An unknown question id gives a null AnswerType, which falls to the default case and
            // returns false.
            switch (question?.AnswerType)
            {
                case AnswerType.Confirmation:
                case AnswerType.YesNo:
                case AnswerType.Text:
                case AnswerType.RangeConfirmation:
                case AnswerType.PickList:
                case AnswerType.Notes:

                    return CheckExpression(question.Answer.StringVal, AnswerComparisonOperator, RHS);
                case AnswerType.Integer:
                    int intVal = 0;
                    // An unparsable RHS leaves 0, and a missing integer answer also counts as 0,
                    // so RHS 'abc' and an unanswered question compare as 0 against 0.
                    int.TryParse(RHS, out intVal);

                    return CheckExpression(question.Answer.IntVal ?? 0, AnswerComparisonOperator, intVal);
                case AnswerType.RealNumber:
                    double dblVal = 0;
                    double.TryParse(RHS, out dblVal);

                    return CheckExpression(question.Answer.DoubleVal ?? 0, AnswerComparisonOperator, dblVal);
                case AnswerType.Range:
                case AnswerType.Display:
                    // Range and Display questions pass whatever the operator or RHS.
                    return true;
                default:
                    return false;
            }
        }
    }
}
