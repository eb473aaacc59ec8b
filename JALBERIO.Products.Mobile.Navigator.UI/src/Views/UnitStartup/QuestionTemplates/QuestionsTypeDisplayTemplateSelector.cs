/*
 * Chooses the Xamarin.Forms template that displays each startup answer by switching on the item's
 * AnswerType, mapping each handled type to one of the settable template properties. Those
 * properties must be assigned before the selector runs, since the switch returns them as they are.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using System;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.UI.Views.UnitStartup.QuestionTemplates
{
    public class QuestionsTypeDisplayTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// A template left unassigned is null, and the switch returns that null for its answer
        /// types.
        /// </summary>
        public DataTemplate YesNoTemplate { get; set; }
        public DataTemplate EditorNoteTemplate { get; set; }
        public DataTemplate TextTemplate { get; set; }
        public DataTemplate FormulaTemplate { get; set; }
        public DataTemplate PickerTemplate { get; set; }
        public DataTemplate DisplayTemplate { get; set; }
        public DataTemplate ConfirmationTemplate { get; set; }
        public DataTemplate RangeConfirmationTemplate { get; set; }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A direct cast, so an item that is not a StartupAnswerModel throws
            // InvalidCastException, and a null item throws when AnswerType is read.
            var contact = (StartupAnswerModel)item;

            switch (contact.AnswerType)
            {

                case AnswerType.YesNo:
                    return YesNoTemplate;
                case AnswerType.Notes:
                    return EditorNoteTemplate;
                case AnswerType.PickList:
                    return PickerTemplate;
                case AnswerType.Formula:
                    return FormulaTemplate;
                // Text, RealNumber and Integer answers all get the same TextTemplate view.
                case AnswerType.Text:
                case AnswerType.RealNumber:
                case AnswerType.Integer:
                    return TextTemplate;
                case AnswerType.Display:
                    return DisplayTemplate;
                case AnswerType.Confirmation:
                    return ConfirmationTemplate;
                case AnswerType.RangeConfirmation:
                    return RangeConfirmationTemplate;
                // Any AnswerType value not listed above falls back to DisplayTemplate.
                default:
                    return DisplayTemplate;
            }

        }
    }
}
