/*
 * Holds the answer to one startup question in typed slots (bool, string, int, double, date) and
 * keeps them in step. BoolVal also writes a YES/NO string, and StringVal parses numeric text into
 * the int or double slot, depending on AnswerType. The numeric setters silently reject values
 * outside the parent's AnswerMinValue and AnswerMaxValue. Each accepted non-null answer goes
 * through publishAnswered, which updates IsAnswered, publishes a StartupQuestionAnsweredMessage on
 * the PubSub hub and raises the property change.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Forms;
using PubSub;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Messages;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    public class AnswerModel : NotificationBase
    {
        /// <summary>
        /// Parent question that supplies AnswerRequired and the min/max limits, and that travels in
        /// each published message. It is null after the parameterless constructor, which is why the
        /// setters use ?. on it.
        /// </summary>
        [JsonIgnore]
        StartupAnswerModel _parent;
        private bool? _boolVal;
        public bool? BoolVal
        {
            get => _boolVal;
            set
            {
                _boolVal = value;
                // Writes the string backing field directly, so the StringVal setter's parsing and
                // publish step are skipped: true gives "YES", false gives "NO", and null clears
                // it.
                _stringVal = value == null ? null: (value == true ? "YES" : "NO");
                // Intentionally not doing anything to the answered flag here because in cascade the not asked questions arrive as false and questions asked also arrive as false
                if (value != null)
                    publishAnswered(nameof(BoolVal));
            }
        }

        private string _stringVal;
        public string StringVal
        {
            get => _stringVal;
            set
            {
                // Null and unchanged values are ignored, so nothing is stored or published.
                if (value != null && value != _stringVal)
                {
                    // Convert the string value on a non number string type question
                    if (this.AnswerType == AnswerType.Integer)
                    {
                        // A parsed number goes straight into the backing field, so it bypasses the
                        // min/max check in the IntVal and DoubleVal setters.
                        convertToInt(value);
                    }
                    else if (this.AnswerType == AnswerType.RealNumber)
                    {
                        convertToDouble(value);
                    }
                    else if(this.AnswerType == AnswerType.Display)
                    {
                        // An integer string such as "12" sets both _intVal and _doubleVal, while
                        // "2.5" fails the int pattern and reaches only the double slot.
                        convertToInt(value);
                        convertToDouble(value);
                    }
                    else
                    {
                        _stringVal = value;
                    }
                    // Runs even when a pattern rejected the value, so IsAnswered then reflects the
                    // previous string.
                    publishAnswered(nameof(StringVal));
                }
            }
        }

        /// <summary>
        /// The pattern allows an optional sign, digits, at most one dot, then digits. "-3.5" is
        /// stored and parsed to -3.5, while "3e5" is rejected. "", "-" and "." pass the pattern but
        /// fail TryParse, so the string changes and _doubleVal keeps its old value.
        /// </summary>
        private void convertToDouble(string value)
        {
            // Basically forbid all characters from being assigned to a double value type
            if (System.Text.RegularExpressions.Regex.IsMatch(value, "^[-+]?\\d*[\\.]?\\d*$"))
            {
                _stringVal = value;
                // Convert it as well
                if (double.TryParse(value, out double doubleReponse))
                    _doubleVal = doubleReponse;
            }
        }
        /// <summary>
        /// "+12" gives 12. "99999999999" passes the pattern but overflows int, so _intVal stays as
        /// it was.
        /// </summary>
        private void convertToInt(string value)
        {
            // Basically forbid all characters from being assigned to an int type
            if (System.Text.RegularExpressions.Regex.IsMatch(value, "^[-+]?\\d*$"))
            {
                _stringVal = value;
                // Convert it as well
                if (int.TryParse(value, out int intResp))
                    _intVal = intResp;
            }
        }

        private int? _intVal;
        public int? IntVal
        {
            get => _intVal;
            set
            {
                // Check for min max constraints here
                if (_parent?.AnswerMinValue != null && value != null && _parent?.AnswerMinValue > value)
                {
                    return;
                }
                if (_parent?.AnswerMaxValue != null && value != null && _parent?.AnswerMaxValue < value)
                {
                    return;
                }

                _intVal = value;

                if (value != null)
                    publishAnswered(nameof(IntVal));
            }
        }

        private double? _doubleVal;
        public double? DoubleVal
        {
            get => _doubleVal;
            set
            {
                // Check for min max constraints here
                if (_parent?.AnswerMinValue != null && value != null && _parent?.AnswerMinValue > value)
                {
                    return;
                }
                if (_parent?.AnswerMaxValue != null && value != null && _parent?.AnswerMaxValue < value)
                {
                    return;
                }

                _doubleVal = value;

                if (value != null)
                    publishAnswered(nameof(DoubleVal));
            }
        }

        private DateTime? _dateVal;
        public DateTime? DateTimeVal
        {
            get => _dateVal;
            set
            {
                _dateVal = value;

                if (value != null)
                    publishAnswered(nameof(DateTimeVal));
            }
        }

        private bool isAnswered = false;
        public bool IsAnswered
        {
            get => isAnswered;
            set => this.RaiseAndSetIfChanged(ref isAnswered, value, nameof(IsAnswered));
        }

        public AnswerType AnswerType { get; set; }

        public AnswerModel() { }

        /// <summary>
        /// Questions that need no answer count as answered from the start. parent must not be null
        /// here.
        /// </summary>
        public AnswerModel(StartupAnswerModel parent, AnswerType type)
        {
            _parent = parent;
            this.AnswerType = type;
            if (!parent.AnswerRequired)
                this.IsAnswered = true;
        }

        /// <summary>
        /// IsAnswered is set before the message goes out, so subscribers see the new flag. For
        /// StringVal it tracks whether the text is non-blank; the other callers only get here with
        /// a non-null value.
        /// </summary>
        private void publishAnswered(string name)
        {
            if (name.Equals(nameof(StringVal)))
            {
                this.IsAnswered = !string.IsNullOrWhiteSpace(this.StringVal);
            }
            else
            {
                this.IsAnswered = true;
            }

            Hub.Default.Publish(new StartupQuestionAnsweredMessage(_parent));
            RaisePropertyChanged(name);
        }

        /// <summary>
        /// The bool, int, double and date slots clear without publishing. The StringVal setter
        /// ignores null, so the string keeps its text. IsAnswered is forced false last.
        /// </summary>
        public bool ResetAnswer()
        {
            this.BoolVal = null;
            this.IntVal = null;
            this.DoubleVal = null;
            this.StringVal = null;
            this.DateTimeVal = null;
            this.IsAnswered = false;
            return true;
        }
    }
}
