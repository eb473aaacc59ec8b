/*
 * Stores job and site information for a startup form, along with creation and update times and an
 * altitude correction factor. Setting ElevationInThousands keeps the value as given and, through
 * setElevation, sets Elevation to a thousand times that value and picks AltitudeCorrection from a
 * band table.
 */
using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    public class StartupJobDetails
    {
        public StartupJobDetails()
        {
            // Both dates receive the same local DateTime.Now reading.
            CreateDate = UpdateDate = DateTime.Now;
        }
        public string SiteContactName { get; set; }
        public string CertificateNumber { get; set; }
        public string TechnicianName { get; set; }
        public string JobName { get; set; }
        public string Address { get; set; }
        public string LocationOrStoreNumber { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string StateOrTerritory { get; set; }
        public string PostalCode { get; set; }
        public string ProjectType { get; set; }

        /// <summary>
        /// Assigning this public field directly skips setElevation, so Elevation and
        /// AltitudeCorrection stay unchanged. Assign ElevationInThousands to keep them in step.
        /// </summary>
        public int _elevationInThousands;
        public int ElevationInThousands
        {
            get
            {
                return _elevationInThousands;
            }
            set
            {
                _elevationInThousands = setElevation(value);
            }
        }
        /// <summary>
        /// Elevation and AltitudeCorrection both stay at 0 until ElevationInThousands is first set.
        /// </summary>
        public int Elevation { get; private set; }
        public double AltitudeCorrection { get; private set; }
        public DateTime CreateDate { get; set; }
        public DateTime? RevisionDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public bool IsCompleted { get; set; }
        public bool IsSubmitted { get; set; }
        public string SerialNumber { get; set; }
        public string ModelNumber { get; set; }
        public bool IsHardStop { get; set; }

        private int setElevation(int val)
        {
            // Input values above 2,147,483 overflow this int product.
            Elevation = val * 1000;
            // Elevation is always a multiple of 1000, so each band matches exactly one input. An
            // input of 0 or less gives 1.000, 1 gives 0.964, 2 gives 0.930, and so on up to 9,
            // which gives 0.715. An input of 10 or more falls to the default 0.688.
            switch (Elevation)
            {
                case int _ when (Elevation <= 999):
                    AltitudeCorrection = 1.000;
                    break;
                case int _ when (Elevation >= 1000 && Elevation <= 1999):
                    AltitudeCorrection = 0.964;
                    break;
                case int _ when (Elevation >= 2000 && Elevation <= 2999):
                    AltitudeCorrection = 0.930;
                    break;
                case int _ when (Elevation >= 3000 && Elevation <= 3999):
                    AltitudeCorrection = 0.896;
                    break;
                case int _ when (Elevation >= 4000 && Elevation <= 4999):
                    AltitudeCorrection = 0.864;
                    break;
                case int _ when (Elevation >= 5000 && Elevation <= 5999):
                    AltitudeCorrection = 0.832;
                    break;
                case int _ when (Elevation >= 6000 && Elevation <= 6999):
                    AltitudeCorrection = 0.801;
                    break;
                case int _ when (Elevation >= 7000 && Elevation <= 7999):
                    AltitudeCorrection = 0.772;
                    break;
                case int _ when (Elevation>= 8000 && Elevation <= 8999):
                    AltitudeCorrection = 0.743;
                    break;
                case int _ when (Elevation >= 9000 && Elevation <= 9999):
                    AltitudeCorrection = 0.715;
                    break;
                default:
                    AltitudeCorrection = 0.688;
                    break;
            }
            // The unscaled input is returned, so ElevationInThousands reads back exactly what was
            // assigned.
            return val;
        }

    }
}
