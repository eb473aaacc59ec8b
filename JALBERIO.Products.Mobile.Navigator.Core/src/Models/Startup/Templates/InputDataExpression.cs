/*
 * Compares one piece of job input data, either the startup date or the altitude, against an
 * integer read from RHS, using CheckExpression from the base class. Other input kinds evaluate to
 * false.
 */
using System;
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class InputDataExpression : BaseAnswerExpression, IAnswerExpression
    {
        public enumInputData InputValue { get; set; }

        public AnswerComparisonOperator AnswerComparisonOperator{ get; set; }

        public string RHS { get; set; }

        public string Qualifier { get; set; }

        public IAnswerExpression ToModel()
        {
            return new InputDataExpression
            {
                InputValue = this.InputValue,
                AnswerComparisonOperator = this.AnswerComparisonOperator,
                RHS = this.RHS,
                Qualifier = this.Qualifier
            };
        }

        public bool Evaluate(StartupInputDataForVM data)
        {
            bool result = false;

            switch (this.InputValue)
            {
                case enumInputData.STARTUPDATE:
                    int numMonths = 0;

                    // A non-integer RHS throws instead of evaluating to false.
                    if (!int.TryParse(this.RHS, out numMonths))
                        throw new Exception("Invalid RHS value for StartupDate, expected integer");

                    // The result is negated. With GreaterThan and RHS 12, it is true once the
                    // startup date plus 12 months is on or before today; a startup 13 months ago
                    // qualifies.
                    result = !CheckExpression(data.StartupDate.Date.AddMonths(numMonths), this.AnswerComparisonOperator, DateTime.Now.Date);

                    break;

                case enumInputData.ALTITUDE:
                    int height = 0;

                    if (!int.TryParse(this.RHS, out height))
                        throw new Exception("Invalid RHS value for Altitude, expected integer");

                    // height is boxed as int, so CheckExpression works only when Elevation is also
                    // an int. Otherwise Equal fails and the ordering operators throw.
                    result = CheckExpression(data.StartupInstance.JobDetails.Elevation, this.AnswerComparisonOperator, height);

                    break;

                default:
                    result = false;
                    break;
            }

            return result;
        }
    }
}
