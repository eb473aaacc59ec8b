/*
 * A numeric range that applies only when its qualification expression holds. Evaluate needs a
 * non-null QualificationExpression. ToModel copies Min, Max and Units but leaves the model's
 * expression unset.
 */
using System.Linq;
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class RangeTemplate<T>
    {
        public IAnswerExpression QualificationExpression;

        public T Min { get; set; }

        public T Max { get; set; }

        public string Units { get; set; }

        public bool Evaluate(StartupInputDataForVM data)
        {
            return this.QualificationExpression.Evaluate(data);
        }

        public RangeModel<T> ToModel()
        {
            return new RangeModel<T>()
            {
                Min = this.Min,
                Max = this.Max,
                Units = this.Units
            };
        }
    }
}
