/*
 * A single value that applies only when its qualification expression holds. Evaluate needs a
 * non-null QualificationExpression. ToModel copies only Value, leaving Units behind.
 */
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class ValueTemplate<T>
    {
        public IAnswerExpression QualificationExpression;
        public T Value { get; set; }

        public string Units { get; set; }

        public bool Evaluate(StartupInputDataForVM data)
        {
            return this.QualificationExpression.Evaluate(data);
        }

        public ValueModel<T> ToModel()
        {
            return new ValueModel<T>()
            {
                Value = this.Value
            };
        }
    }
}
