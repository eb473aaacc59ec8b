/*
 * Template for one startup question: its text, category, sort order, answer type and limits, plus
 * expressions that decide qualification, visibility and computed values. ApplyNomenclature changes
 * this same instance for one set of input data and returns it.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using Xamarin.Forms;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class StartupQuestionTemplate
    {
        public string Id;

        public int SortIndex;

        public string CategoryName { get; set; }

        public IAnswerExpression QualificationExpression { get; set; }

        public IAnswerExpression VisibilityExpression { get; set; }

        public IFormulaExpression ComputeValueExpression { get; set; }

        public string QuestionText { get; set; }

        public AnswerType AnswerType { get; set; }

        public string AnswerUnit { get; set; }

        /// <summary>
        /// When NomenToAnswerOperator is Or, visibility becomes "qualification or previous
        /// visibility". A null previous visibility counts as true there, and each call wraps the
        /// expression again.
        /// </summary>
        public StartupQuestionTemplate ApplyNomenclature(StartupInputDataForVM data)
        {
            if (this.NomenToAnswerOperator == ExpressionLogicalOperator.Or)
            {
                this.VisibilityExpression = new CompoundAnswerExpression
                {
                    FirstExpression = this.QualificationExpression,
                    FirstLogicalOperator = ExpressionLogicalOperator.Or,
                    SecondExpression = this.VisibilityExpression
                };
            }
            // Keeps only the ranges whose qualification holds for this data. A null list stays
            // null, and each range needs a non-null expression.
            this.RangeTemplateList = this.RangeTemplateList?.Where(x => x.QualificationExpression.Evaluate(data))?.ToList();
            return this;
        }

        public bool AnswerRequired { get; set; }

        public List<RangeTemplate<double>> RangeTemplateList { get; set; }

        public List<string> PickListOptions { get; set; }

        public bool IsHardStop { get; set; }

        public double? AnswerMinValue { get; set; }

        public double? AnswerMaxValue { get; set; }

        public string AnswerFormat { get; set; }

        public ChartTypes Chart { get; set; }

        public string ChartLink { get; set; }

        public ExpressionLogicalOperator NomenToAnswerOperator { get; set; }

        public string ChartGuide { get; set; }
    }
}
