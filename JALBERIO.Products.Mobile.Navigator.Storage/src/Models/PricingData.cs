/*
 * Property-only models with no logic: PricingData nests MlpDetails, which holds a
 * CommercialPackage and an ERV; Response carries a code, message and date, and SFDCDocumentRequest
 * carries a list of id strings.
 */
using System;
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Models
{
    public class PricingData
    {
        public MlpDetails mlpDetails { get; set; }
    }
    public class MlpDetails
    {
        public CommercialPackage CommercialPackage { get; set; }
        public ERV ERV { get; set; }
    }
    public class ERV
    {

        public string SystemType { get; set; }
        public Double TotalMLP { get; set; }
        /// <summary>
        /// Items are typed as object, so readers must cast or inspect each one.
        /// </summary>
        public List<object> MLP { get; set; }
    }
    

public class Response {

    public int code { get; set; } 
    public string message { get; set; }
    public string date { get; set; } 

}
public class SFDCDocumentRequest
    {
        public List<string> pDOcumentIds { get; set; }
    }
}
