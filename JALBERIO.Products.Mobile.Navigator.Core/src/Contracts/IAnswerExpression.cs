/*
 * Contract for a condition that tests the startup input data and returns true or false.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;


namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
    public interface IAnswerExpression
    {
        bool Evaluate(StartupInputDataForVM data);
        IAnswerExpression ToModel();
    }
}
