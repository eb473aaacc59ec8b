/*
 * Plain holder for a numeric range's minimum, maximum and units, as built by
 * RangeTemplate.ToModel.
 */
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    public class RangeModel<T>
    {
        public IAnswerExpression QualificationExpression;

        public T Min { get; set; }

        public T Max { get; set; }

        public string Units { get; set; }
    }
}
