using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class WarrantyCoverage
    {
        public string Id { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// A null ExpirationDate formats as empty text, leaving "valid until" with no date.
        /// </summary>
        public string DisplayText => $"The {Type} ({Terms}) is valid until {ExpirationDate:MMMM d, yyyy}";

        /// <summary>
        ///  Gets or sets the type of the coverage.
        /// </summary>
        /// <value>
        ///   The type of the coverage.
        /// </value>
        public string CoverageType { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public string Terms { get; set; }

        public string Status { get; set; }

        public DateTime? StartDate { get; set; }
    }
}
