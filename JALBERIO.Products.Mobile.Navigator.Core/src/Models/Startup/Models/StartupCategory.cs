/*
 * Groups the question models of one startup form section and derives the section's progress status
 * from them. Status is recomputed on every read from the visible questions, the previous section's
 * status and IsVisited. It raises PropertyChanged when the derived value differs from the cached
 * one. Equality is decided by Id and Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    public class StartupCategory : System.ComponentModel.INotifyPropertyChanged
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int CategoryIndex { get; set; }
        public StartupCategoryStatus PreviousCategoryStatus { get; set; }
        private StartupCategoryStatus _status;
        public StartupCategoryStatus Status
        {
            get
            {
                // visibleQs is a deferred query, so each Count and Any call below evaluates
                // IsVisible again. Questions must not be null.
                var visibleQs = Questions.Where(x => x.IsVisible);
                var answeredCount = visibleQs.Count(x => x.IsAnswered);
                var visibleCount = visibleQs.Count();
                var tempStatus = _status;
                // The checks run in priority order. A visible hard-stop question wins; otherwise
                // an incomplete previous section gives NotReady; otherwise all visible questions
                // answered on a visited section gives Completed; otherwise Started. A visited
                // section with no visible questions counts as Completed.
                if (visibleQs.Any(x => x.IsHardStop))
                {
                    tempStatus = StartupCategoryStatus.HardStop;
                }
                else if (PreviousCategoryStatus != StartupCategoryStatus.Completed)
                {
                    tempStatus = StartupCategoryStatus.NotReady;
                }
                else if (visibleCount == answeredCount && IsVisited)
                {
                    tempStatus = StartupCategoryStatus.Completed;
                }
                else
                {
                    tempStatus = StartupCategoryStatus.Started;
                }

                if (_status != tempStatus)
                {
                    _status = tempStatus;
                    this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Status)));
                }

                return _status;
            }
            set
            {
                // Every branch of the getter overwrites the status, so a value set here lasts only
                // until the next read.
                if (_status != value)
                {
                    _status = value;
                    this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Status)));
                }
            }
        }
        public bool IsVisited { get; set; }

        private List<StartupAnswerModel> question;

        public List<StartupAnswerModel> Questions
        {
            get { return question; }
            set
            {
                if (!object.Equals(question,value))
                {
                    question = value;
                    this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Questions)));
                }
            }
        }


        public StartupCategory()
        {
            Questions = new List<StartupAnswerModel>();
            IsVisited = false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is StartupCategory))
            {
                return false;
            }

            // Categories built by StartupFormModel all keep Id 0, so for them Name alone decides
            // equality.
            return (obj as StartupCategory) is var model && (model == null ? false : Id == model.Id && Name == model.Name);
        }

        public override int GetHashCode()
        {
            // Hashing on Id alone stays consistent with Equals, because equal categories share an
            // Id.
            return Id.GetHashCode();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
