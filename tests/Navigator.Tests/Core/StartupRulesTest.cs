/*
 * Checks the startup-sheet rules by building a small form with Form, then constructing each
 * formula or expression type directly and comparing its result with the expected value. Form gives
 * every question the same answer type and an id from "1" upward, so operands and QuestionId name
 * answers by position. Form returns the input data, and every rule here reads the form through it.
 * Nomenclature builds the two-character model-number tests used by the compound cases.
 */
using System;
using System.Globalization;
using System.Linq;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Formula;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using Xunit;

namespace Navigator.Tests.Core
{
    /// <summary>
    /// The rules of the startup sheet (010 Models/Startup): formulas, answer expressions and
    /// ranges, computed on a form whose questions "1", "2" ... hold the answers each case gives.
    /// </summary>
    public class StartupRulesTest
    {
        /// <summary>
        /// The model number defaults to "GV12ABC", which the nomenclature cases read, and
        /// elevationInThousands goes to the job details, which the altitude cases vary.
        /// </summary>
        private static StartupInputDataForVM Form(AnswerType type, string[] answers, int elevationInThousands = 0, string model = "GV12ABC")
        {
            // Invariant culture makes "2.5" parse and "2.33" format with a decimal point whatever
            // the machine's culture; it is set on the test's thread and left set.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var data = new StartupInputDataForVM { FullModelNumber = model };
            // Question i+1 takes answers[i], so { "75", "55" } become questions "1" and "2".
            var templates = answers.Select((a, i) => new StartupQuestionTemplate { Id = (i + 1).ToString(), CategoryName = "Unit", AnswerType = type, QuestionText = "Q" }).ToList();
            var form = new StartupFormModel(data, templates);
            form.JobDetails.ElevationInThousands = elevationInThousands;
            form.InitializeQuestions(data);
            for (int i = 0; i < answers.Length; i++)
            {
                // A null answer is left unset, which the Text and Display cases with no answer
                // rely on.
                if (answers[i] != null)
                    form.AllQuestions[i].Answer.StringVal = answers[i];
            }
            return data;
        }

        private static NomenclatureExpression Nomenclature(int holds)
        {
            // -1 gives no expression; otherwise digits 1 and 2 of "GV12ABC" are compared with
            // "|GV|", which holds, for 1, or "|GZ|", which does not, for 0.
            return holds < 0 ? null : new NomenclatureExpression { NomenclatureStartDigit = 1, NomenclatureLength = 2, Operator = NomenclatureComparisonOperator.Equal, RHS = holds == 1 ? "|GV|" : "|GZ|" };
        }

        /// <summary>
        /// Worked cases: 75 - 55 gives "20"; 7 / 3 gives "2.33" and (10 + 11 + 12.5) / 3 = 11.1667
        /// gives "11.17", both to two places; a divisor of 0 gives "0"; "n3.14159" gives "3.14" and
        /// "1","n5" over the unreadable "abc" gives "-5", so the cases read an "n" operand as a
        /// literal number. Question "9", which the form lacks, leaves 75 unchanged.
        /// </summary>
        [Theory]
        [InlineData(typeof(fxSubtract), new[] { "1", "2" }, new[] { "75", "55" }, 0, "20")]
        [InlineData(typeof(fxSubtract), new[] { "1", "9" }, new[] { "75" }, 0, "75")]
        [InlineData(typeof(fxSubtract), new[] { "1", "n5" }, new[] { "abc" }, 0, "-5")]
        [InlineData(typeof(fxDivide), new[] { "1", "2" }, new[] { "7", "3" }, 0, "2.33")]
        [InlineData(typeof(fxDivide), new[] { "1", "2" }, new[] { "7", "0" }, 0, "0")]
        [InlineData(typeof(fxAverageCurrentDraw), new[] { "1", "2", "3" }, new[] { "10", "11", "12.5" }, 0, "11.17")]
        [InlineData(typeof(FxEconomizer), new[] { "1", "2" }, new[] { "25", "80" }, 0, "20")]
        [InlineData(typeof(fxMinimumPosition), new[] { "1", "2" }, new[] { "200", "15" }, 0, "30")]
        [InlineData(typeof(FxMixedAirTempOne), new[] { "1", "2", "3" }, new[] { "30", "70", "90" }, 0, "76")]
        [InlineData(typeof(FxMixedAirTempTwo), new[] { "1", "2", "3", "4" }, new[] { "1", "4", "70", "90" }, 0, "75")]
        [InlineData(typeof(FxMixedAirTempTwo), new[] { "1", "2", "3", "4" }, new[] { "1", "0", "70", "90" }, 0, "N/A")]
        [InlineData(typeof(fxClockedMeterGasInput), new[] { "1", "2", "3", "4" }, new[] { "1", "60", "1", "0" }, 0, "3600")]
        [InlineData(typeof(fxClockedMeterGasInput), new[] { "1", "2", "3", "4" }, new[] { "1", "60", "0", "0" }, 0, "")]
        [InlineData(typeof(FxSensibleHeatOne), new[] { "1", "2", "3" }, new[] { "2170", "75", "55" }, 0, "100")]
        [InlineData(typeof(FxSensibleHeatOne), new[] { "1", "2", "3" }, new[] { "2170", "75", "55" }, 3, "111.61")]
        [InlineData(typeof(FxSensibleHeatOne), new[] { "1", "2", "3" }, new[] { "2170", "55", "55" }, 0, "N/A")]
        [InlineData(typeof(fxSensibleHeatTwo), new[] { "1", "2", "3", "4", "5", "6", "7", "8" }, new[] { "460", "460", "460", "10", "10", "10", "75", "55" }, 0, "1253.45")]
        [InlineData(typeof(FxSensibleHeatThree), new[] { "1", "2", "3" }, new[] { "2170", "75", "55" }, 0, "81")]
        [InlineData(typeof(fxValue), new[] { "n3.14159" }, new string[0], 0, "3.14")]
        [InlineData(typeof(fxValue), new[] { "inAltitude" }, new string[0], 0, "1")]
        [InlineData(typeof(fxValue), new[] { "inAltitude" }, new string[0], 2, "2000")]
        public void FormulaIsComputedFromTheAnswers(Type formula, string[] operands, string[] answers, int elevationInThousands, string expected)
        {
            // FxSensibleHeatOne expects "100" at elevation 0 and "111.61" at 3 from the same
            // answers, and fxValue "inAltitude" expects "1" at 0 and "2000" at 2.
            var data = Form(AnswerType.RealNumber, answers, elevationInThousands);
            // A string[] converts to object[], so CreateInstance receives each operand as a
            // separate constructor argument.
            var fx = (IFormulaExpression)Activator.CreateInstance(formula, operands);

            fx.Initialize(data);

            // Results are compared as strings, so rounding and the "N/A" and "" failure texts must
            // match exactly.
            Assert.Equal(expected, fx.Compute(data));
        }

        /// <summary>
        /// An unanswered Text question fails both Equal and NotEqual, while an unanswered Display
        /// question passes Equal, so no answer is not simply compared as empty text.
        /// </summary>
        [Theory]
        [InlineData(AnswerType.YesNo, "YES", AnswerComparisonOperator.Equal, "YES", true)]
        [InlineData(AnswerType.YesNo, "NO", AnswerComparisonOperator.NotEqual, "YES", true)]
        [InlineData(AnswerType.Integer, "5", AnswerComparisonOperator.GreaterThan, "3", true)]
        [InlineData(AnswerType.Integer, "5", AnswerComparisonOperator.LessThan, "3", false)]
        [InlineData(AnswerType.RealNumber, "2.5", AnswerComparisonOperator.LessThan, "3", true)]
        [InlineData(AnswerType.Text, null, AnswerComparisonOperator.Equal, "x", false)]
        [InlineData(AnswerType.Text, null, AnswerComparisonOperator.NotEqual, "x", false)]
        [InlineData(AnswerType.Display, null, AnswerComparisonOperator.Equal, "x", true)]
        public void AnswerExpressionComparesTheAnswer(AnswerType type, string answer, AnswerComparisonOperator op, string rhs, bool expected)
        {
            var data = Form(type, new[] { answer });

            Assert.Equal(expected, new AnswerExpression { QuestionId = "1", AnswerComparisonOperator = op, RHS = rhs }.Evaluate(data));
        }

        [Fact]
        public void AnswerExpressionIsFalseWithoutItsQuestion()
        {
            var data = Form(AnswerType.YesNo, new[] { "YES" });
            var expression = new AnswerExpression { QuestionId = "2", AnswerComparisonOperator = AnswerComparisonOperator.NotEqual, RHS = "YES" };

            // Question "2" is absent from this one-question form, so even NotEqual "YES" gives
            // false.
            Assert.False(expression.Evaluate(data));
            // Clearing the categories removes question "1" as well; the result stays false.
            data.StartupInstance.Categories.Clear();
            Assert.False(expression.Evaluate(data));
        }

        /// <summary>
        /// Traced left to right, (0 Or 1) And 0 is false and (1 And 1) Or 0 is true; None after the
        /// first ends the chain, so 1 then 0 stays true. A null second expression counts as true: 0
        /// And null is false, 0 Or null is true.
        /// </summary>
        [Theory]
        [InlineData(1, ExpressionLogicalOperator.None, 0, ExpressionLogicalOperator.None, -1, true)]
        [InlineData(1, ExpressionLogicalOperator.And, 0, ExpressionLogicalOperator.None, -1, false)]
        [InlineData(0, ExpressionLogicalOperator.Or, 1, ExpressionLogicalOperator.None, -1, true)]
        [InlineData(0, ExpressionLogicalOperator.Or, 1, ExpressionLogicalOperator.And, 0, false)]
        [InlineData(1, ExpressionLogicalOperator.And, 1, ExpressionLogicalOperator.Or, 0, true)]
        [InlineData(0, ExpressionLogicalOperator.And, -1, ExpressionLogicalOperator.None, -1, false)]
        [InlineData(0, ExpressionLogicalOperator.Or, -1, ExpressionLogicalOperator.None, -1, true)]
        public void CompoundExpressionJoinsLeftToRight(int first, ExpressionLogicalOperator op1, int second, ExpressionLogicalOperator op2, int third, bool expected)
        {
            var data = Form(AnswerType.Text, new string[0]);
            var compound = new CompoundAnswerExpression
            {
                FirstExpression = Nomenclature(first),
                FirstLogicalOperator = op1,
                SecondExpression = Nomenclature(second),
                SecondLogicalOperator = op2,
                ThirdExpression = Nomenclature(third)
            };

            Assert.Equal(expected, compound.Evaluate(data));
        }

        /// <summary>
        /// Digits count from 1: start 5, length 2 picks "AB" from "GV12ABC". RHS lists choices
        /// between bars and a match with any counts. On "GV", digits 5 and 6 are missing and
        /// NotEqual gives false.
        /// </summary>
        [Theory]
        [InlineData("GV12ABC", 1, 2, "|GV|GZ|", NomenclatureComparisonOperator.Equal, true)]
        [InlineData("GV12ABC", 5, 2, "|AB|", NomenclatureComparisonOperator.Equal, true)]
        [InlineData("GV12ABC", 1, 2, "|GT|", NomenclatureComparisonOperator.NotEqual, true)]
        [InlineData("GV12ABC", 1, 2, "|GV|", NomenclatureComparisonOperator.NotEqual, false)]
        [InlineData("GV", 5, 2, "|AB|", NomenclatureComparisonOperator.NotEqual, false)]
        public void NomenclatureExpressionReadsTheModelNumber(string model, int start, int length, string rhs, NomenclatureComparisonOperator op, bool expected)
        {
            var data = Form(AnswerType.Text, new string[0], model: model);

            Assert.Equal(expected, new NomenclatureExpression { NomenclatureStartDigit = start, NomenclatureLength = length, Operator = op, RHS = rhs }.Evaluate(data));
        }

        /// <summary>
        /// ALTITUDE reads 3 as 3000, above 2000, and 1 as 1000, which is not; a startup date 13
        /// months back is above 12 and today is not.
        /// </summary>
        [Theory]
        [InlineData(enumInputData.ALTITUDE, 3, 0, "2000", true)]
        [InlineData(enumInputData.ALTITUDE, 1, 0, "2000", false)]
        [InlineData(enumInputData.STARTUPDATE, 0, 13, "12", true)]
        [InlineData(enumInputData.STARTUPDATE, 0, 0, "12", false)]
        public void InputDataExpressionReadsTheJobData(enumInputData input, int elevationInThousands, int monthsAgo, string rhs, bool expected)
        {
            var data = Form(AnswerType.Text, new string[0], elevationInThousands);
            data.StartupDate = DateTime.Now.AddMonths(-monthsAgo);
            var expression = new InputDataExpression { InputValue = input, AnswerComparisonOperator = AnswerComparisonOperator.GreaterThan, RHS = rhs };

            Assert.Equal(expected, expression.Evaluate(data));
            expression.RHS = "twelve";
            // A right-hand side that is not a number throws; Assert.Throws<Exception> passes only
            // for exactly System.Exception, not a subclass such as FormatException.
            Assert.Throws<Exception>(() => expression.Evaluate(data));
        }

        [Theory]
        [InlineData("YES", true)]
        [InlineData("NO", false)]
        public void RangeAppliesWhenItsQualificationHolds(string answer, bool applies)
        {
            var data = Form(AnswerType.YesNo, new[] { answer });
            var range = new RangeTemplate<double>
            {
                QualificationExpression = new AnswerExpression { QuestionId = "1", AnswerComparisonOperator = AnswerComparisonOperator.Equal, RHS = "YES" },
                Min = 40,
                Max = 60,
                Units = "psi"
            };
            var question = new StartupQuestionTemplate { RangeTemplateList = new[] { range }.ToList() };

            Assert.Equal(applies, range.Evaluate(data));
            // With "YES" the qualification holds and ApplyNomenclature keeps the range; with "NO"
            // the list comes back empty.
            Assert.Equal(applies ? 1 : 0, question.ApplyNomenclature(data).RangeTemplateList.Count);
            var model = range.ToModel();
            // ToModel carries Min, Max and Units across whether or not the range applies.
            Assert.Equal((40d, 60d, "psi"), (model.Min, model.Max, model.Units));
        }
    }
}
