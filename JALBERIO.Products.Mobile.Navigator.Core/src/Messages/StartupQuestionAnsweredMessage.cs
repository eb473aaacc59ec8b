/*
 * Message wrapping one startup answer model, set once in the constructor and readable but not
 * replaceable from outside.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;

namespace JALBERIO.Products.Mobile.Navigator.Core.Messages
{
    public class StartupQuestionAnsweredMessage
    {
        public StartupQuestionAnsweredMessage(StartupAnswerModel answered)
        {
            AnsweredQuestion = answered;
        }

        public StartupAnswerModel AnsweredQuestion { get; private set; }
    }
}
