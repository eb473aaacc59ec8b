/*
 * Holds one startup form question and its answer, built from a StartupQuestionTemplate and bound
 * to the UI. The constructor copies template settings and creates the AnswerModel. Initialize
 * later attaches the shared input data, reloads the template text and prepares the formula, and
 * ValidateRules then puts the computed value into the question text. Assigning an answer publishes
 * StartupQuestionAnsweredMessage on the default PubSub hub.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Forms;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;
using PubSub;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    public class StartupAnswerModel : NotificationBase
    {
        /// <summary>
        /// Shared input data used by formulas and visibility rules. It stays null after the
        /// parameterless constructor until Initialize runs.
        /// </summary>
        private StartupInputDataForVM _inputData;
        public string Id { get; set; }
        public int SortIndex;
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        [JsonIgnore]
        private string _questionTemplateText; //Template based qustion text text
        public string QuestionText { get; set; } // Question after formula with answer based value.
        public AnswerType AnswerType { get; set; }
        public bool AnswerRequired { get; set; }

        /// <summary>
        /// Integer and RealNumber answers get the numeric keyboard, and every other answer type
        /// gets the text keyboard.
        /// </summary>
        [JsonIgnore]
        public Keyboard KeyboardType
        {
            get
            {
                switch (AnswerType)
                {
                    case AnswerType.Integer:
                    case AnswerType.RealNumber:
                        return Keyboard.Numeric;

                    default:
                        return Keyboard.Text;
                }
            }
        }

        private AnswerModel _answer;

        /// <summary>
        /// Reading Answer has a side effect for Formula and Display questions: it overwrites
        /// StringVal with a fresh Compute result, so the value follows the other answers. This
        /// relies on _answer having been created by the template constructor.
        /// </summary>
        public AnswerModel Answer
        {
            get
            {
                if (AnswerType == AnswerType.Formula || AnswerType == AnswerType.Display)
                {
                    if (ComputeValueExpression != null)
                        _answer.StringVal = ComputeValueExpression.Compute(_inputData);
                }
                return _answer;
            }
            set
            {
                _answer = value;
                // The message is published on every assignment, even when the same AnswerModel is
                // assigned again.
                PubSub.Hub.Default.Publish(new StartupQuestionAnsweredMessage(this));
            }
        }
        public List<string> PickListOptions { get; set; }

        [JsonIgnore]
        public int PicklistSelectedIndex
        {
            get
            {
                // No answer maps to -1. A stored value missing from PickListOptions also yields -1
                // through IndexOf.
                if (Answer?.StringVal == null)
                    return -1;

                return PickListOptions.IndexOf(Answer?.StringVal);
            }
            set
            {
                // An index of -1 clears the answer to null, and any other index must lie inside
                // PickListOptions. The message is published only when the stored value actually
                // changes.
                var selectedValue = value == -1 ? null : PickListOptions[value];
                if (Answer.StringVal != selectedValue)
                {
                    Answer.StringVal = selectedValue;
                    PubSub.Hub.Default.Publish(new StartupQuestionAnsweredMessage(this));
                }
            }
        }
        public List<RangeModel<double>> RangeExpressions { get; set; }

        public IFormulaExpression ComputeValueExpression { get; set; }
        public IAnswerExpression VisibilityExpression { get; set; }
        public string AnswerUnit { get; set; }

        [JsonIgnore]
        public bool IsVisible => VisibilityExpression == null || _inputData == null ? true : VisibilityExpression.Evaluate(_inputData);
        [JsonIgnore]
        public bool IsAnswered => IsVisible && (_answer.IsAnswered || !AnswerRequired);

        public ChartTypes Chart { get; set; }
        public string ChartLink { get; set; }
        public string ChartGuide { get; set; }
        public bool IsChartAvailable => Chart != ChartTypes.None && !string.IsNullOrEmpty(ChartLink);
        public bool IsChartGuideAvailable => Chart != ChartTypes.None && !string.IsNullOrEmpty(ChartGuide);
        public bool IsHardStop { get; set; }
        public double? AnswerMinValue { get; set; }
        public double? AnswerMaxValue { get; set; }
        public string AnswerFormat { get; set; }

        private bool _isEnabled;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { RaiseAndSetIfChanged(ref _isEnabled, value); }
        }

        public StartupAnswerModel()
        {

        }
        public StartupAnswerModel(StartupInputDataForVM data, StartupQuestionTemplate template)
        {
            _inputData = data;
            Id = template.Id;
            SortIndex = template.SortIndex;
            CategoryName = template.CategoryName;
            VisibilityExpression = template.VisibilityExpression?.ToModel();
            _questionTemplateText = template.QuestionText;
            AnswerType = template.AnswerType;
            AnswerRequired = template.AnswerRequired;

            // Display and Range questions are never required, whatever the template says.
            if (AnswerType == AnswerType.Display || AnswerType == AnswerType.Range)
            {
                AnswerRequired = false;
            }
            RangeExpressions = template.RangeTemplateList?.Select(x => x.ToModel()).ToList();

            _answer = new AnswerModel(this, AnswerType);

            PickListOptions = template.PickListOptions;

            ComputeValueExpression = template.ComputeValueExpression;
            AnswerUnit = template.AnswerUnit;
            Chart = template.Chart;
            ChartLink = template.ChartLink;
            ChartGuide = template.ChartGuide;
            IsHardStop = template.IsHardStop;

            AnswerMinValue = template.AnswerMinValue;
            AnswerMaxValue = template.AnswerMaxValue;
            AnswerFormat = template.AnswerFormat;
        }

        public void Initialize(StartupInputDataForVM data)
        {
            _inputData = data;

            // Question text comes from the form's template list when present, otherwise from the
            // already built question models with the same Id. If neither holds a match, the text
            // becomes null and ValidateRules leaves QuestionText null.
            if (data?.StartupInstance?.Template != null)
            {
                _questionTemplateText = data?.StartupInstance?.Template?.Where(x => x.Id == Id).Select(x => x.QuestionText).FirstOrDefault();
            }
            else
            {
                _questionTemplateText = data?.StartupInstance?.AllQuestions.Where(x => x.Id == Id).Select(x => x.QuestionText).FirstOrDefault();
            }

            // The formula must be initialized before ValidateRules calls Compute on it.
            ComputeValueExpression?.Initialize(data);
            ValidateRules();
        }

        public void ValidateRules()
        {
            var tempQuestion = _questionTemplateText;
            // Substitution happens only when a formula, input data and the $fxFormula placeholder
            // are all present; otherwise the template text is used as it is. Example: "Set to
            // $fxFormula" with a formula returning "75" becomes "Set to 75".
            if (ComputeValueExpression != null && _inputData != null && tempQuestion != null && tempQuestion.Contains("$fxFormula"))
            {
                tempQuestion = tempQuestion.Replace("$fxFormula", ComputeValueExpression?.Compute(_inputData));
            }
            QuestionText = tempQuestion;
            RaisePropertyChanged(nameof(QuestionText));
        }
    }
}
