/*
 * Tests a slice of the full model number against a pipe-delimited list. NomenclatureStartDigit is
 * 1-based. With start 3, length 2 and model "ABCDEF", the slice is "CD", and an RHS of "|CD|XY|"
 * matches.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using Xamarin.Forms;
namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates
{
    public class NomenclatureExpression : IAnswerExpression
    {
        public int NomenclatureStartDigit;

        public int NomenclatureLength;

        public NomenclatureComparisonOperator Operator;

        public string RHS;

        public bool Evaluate(StartupInputDataForVM data)
        {
            bool result = false;
            // A model number too short for the slice yields false whatever the operator, because
            // negation happens only inside this block.
            if (data.FullModelNumber.Length >= (this.NomenclatureStartDigit + this.NomenclatureLength - 1))
            {
                result = this.RHS.Contains("|" + data.FullModelNumber.Substring(this.NomenclatureStartDigit - 1, this.NomenclatureLength) + "|");
                // Any operator other than Equal negates the match.
                result = this.Operator == NomenclatureComparisonOperator.Equal ? result : !result;
            }

            return result;
        }

        public IAnswerExpression ToModel()
        {
            return new NomenclatureExpression
            {
                NomenclatureLength = this.NomenclatureLength,
                NomenclatureStartDigit = this.NomenclatureStartDigit,
                Operator = this.Operator,
                RHS = this.RHS
            };
        }
    }
}
