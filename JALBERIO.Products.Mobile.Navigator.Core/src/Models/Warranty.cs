/*
 * Warranty record for one unit: model and serial number, statuses, consumer contact, coverage
 * list, and optional ship and install dates, with no logic. The dates are nullable, so absent
 * values stay null instead of MinValue.
 */
using System;
using System.Collections.Generic;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class Warranty
    {
        public int Id { get; set; }

        public string ChannelStatus { get; set; }

        /// <summary>
        /// WarrantyConsumer mapping back to Consumer contact
        /// </summary>
        public Consumer Consumer { get; set; }

        public List<WarrantyCoverage> Coverages { get; set; }

        public string Description { get; set; }

        public string ModelNumber { get; set; }

        public string SerialNumber { get; set; }

        public string UnitStatus { get; set; }

        public DateTime? ShipDate { get; set; }

        public DateTime? InstallDate { get; set; }
    }
}
