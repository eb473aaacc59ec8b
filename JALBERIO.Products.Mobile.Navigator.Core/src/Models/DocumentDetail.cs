/*
 * Bindable document entry for Xamarin.Forms views. Descriptive fields are plain auto-properties.
 * The two progress values and the InProgress and IsFinished flags store backing fields and raise
 * OnPropertyChanged, so bound controls update while work on the document runs. CancelTaskCommand
 * is settable, so a caller can attach a cancel action per document.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models
{
    public class DocumentDetail : BindableObject
    {
        private bool inProgress;

        private bool isFinished;

        private double progressCompleted;

        private double progressTotal;
        public string Audience { get; set; }
        /// <summary>
        /// Splits Audience on semicolons on every read, so "a;b" yields a and b and an empty
        /// Audience yields one empty string; a null Audience throws NullReferenceException.
        /// </summary>
        public IEnumerable<string> AudienceList => Audience.Split(";".ToCharArray());

        public Uri AuthorizedURL { get; set; }

        public Command CancelTaskCommand { get; set; }

        public string DocumentCategory { get; set; }

        public string DocumentName { get; set; }

        public string ExternalID { get; set; }

        public string Id { get; set; }

        public string LiteratureType { get; set; }

        public double ProgressCompleted
        {
            get
            {
                return progressCompleted;
            }

            set
            {
                progressCompleted = value;
                // The change is raised with a literal name, so renaming the property requires
                // changing this string too. The event fires even when the value is unchanged.
                OnPropertyChanged("ProgressCompleted");
            }
        }

        public double ProgressTotal
        {
            get
            {
                return progressTotal;
            }

            set
            {
                progressTotal = value;
                OnPropertyChanged("ProgressTotal");
            }
        }

        public bool ShowProgress { get; set; }

        public string SourceSystem { get; set; }

        public string Status { get; set; }

        public string URL { get; set; }

        public string LocalURL { get; set; }

        public bool isLocal { get; set; }

        public bool InProgress
        {
            get
            {
                return inProgress;
            }

            set
            {
                inProgress = value;
                OnPropertyChanged("InProgress");
            }
        }

        public bool IsFinished
        {
            get
            {
                return isFinished;
            }

            set
            {
                isFinished = value;
                OnPropertyChanged("IsFinished");
            }
        }
    }
}
