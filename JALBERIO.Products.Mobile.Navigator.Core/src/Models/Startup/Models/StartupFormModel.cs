/*
 * Holds a whole startup form: job details, categories of question models built from a question
 * template list, attachments and comments. The constructor groups the templates into categories.
 * InitializeQuestions must be called afterwards to link the form to the shared input data and
 * initialize every question.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using Newtonsoft.Json;
using Xamarin.Forms.Internals;
using System.Runtime.Serialization;

namespace JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models
{
    [KnownType(typeof(StartupFormModel))]
    public class StartupFormModel
    {
        public StartupJobDetails JobDetails { get; set; }
        public List<StartupCategory> Categories { get; set; }
        [JsonIgnore]
        public IReadOnlyList<StartupAnswerModel> AllQuestions { get; private set; }
        public List<StartupQuestionTemplate> Template { get; set; }
        public List<StartupAttachment> Attachments { get; set; }
        public StartupAttachment BackupAttachment { get; set; }
        public string Comments { get; set; }
        public DateTime UpdateDate { get; set; }
        public StartupFormModel(StartupInputDataForVM data, List<StartupQuestionTemplate> template)
        {
            Template = template;
            // JobDetails is always null at this point, so every new form gets fresh job details.
            if (JobDetails == null)
            {
                JobDetails = new StartupJobDetails();
            }
            // The 4 sets only the starting capacity of the list, not a limit.
            Attachments = new List<StartupAttachment>(4);
            try
            {
                // GroupBy uses StartupCategory.Equals, which compares Id and Name. Every key here
                // has Id 0, so templates are grouped by CategoryName, in the order each name first
                // appears.
                Categories = template.GroupBy(x => new StartupCategory() { Name = x.CategoryName }).Select(x => toCategory(data, x.Key, x.ToList())).ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }


        public void InitializeQuestions(StartupInputDataForVM data)
        {
            // The form is assigned to data before any question is initialized, because each
            // question looks up its template text through data.StartupInstance. AllQuestions is
            // likewise filled before ForEach so that the fallback lookup can find it.
            data.StartupInstance = this;
            Categories = data.StartupInstance.Categories;
            AllQuestions = Categories.SelectMany(x => x.Questions).ToList().AsReadOnly();
            AllQuestions.ForEach(x => x.Initialize(data));
            JobDetails.SerialNumber = data.SerialNumber;
            JobDetails.ModelNumber = data.FullModelNumber;
        }

        private StartupCategory toCategory(StartupInputDataForVM data, StartupCategory key, List<StartupQuestionTemplate> questions)
        {
            key.Questions = questions.Select(x => new StartupAnswerModel(data, x)).ToList();
            return key;
        }

    }
}
