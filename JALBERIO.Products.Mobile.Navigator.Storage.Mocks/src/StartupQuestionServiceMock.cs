/*
 * Stands in for the startup form service without a backend. Save and attachment calls either
 * report success or hand back their input, and control documents and existing forms come back
 * null. Question templates are either wrapped as an empty list into a new form model or fetched
 * through the inherited Get by model number.
 */
using JALBERIO.Products.Mobile.Navigator;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Mocks
{
    public class StartupQuestionServiceMock : BaseMockService, IStartupFormService
    {
        /// <summary>
        /// Filled once by the static constructor before the type is first used, and stays empty
        /// because GetItems returns an empty list.
        /// </summary>
        static List<StartupQuestionTemplate> items;
        static StartupQuestionServiceMock()
        {
            items = GetItems();
        }

        public StartupQuestionServiceMock(IConfiguration config, Framework.Core.Contracts.Meta.ILogger logger, QRSession session) : base(config, logger, session) { }

        private static List<StartupQuestionTemplate> GetItems ()
        {
            var lst = new List<StartupQuestionTemplate>();

            return lst;

        }

        public Task<SectionList> GetControlDocument(string serialNumber, string documentType, string ModelNumber)
        {
            return Task.FromResult<SectionList>(null);
        }

        public Task<StartupFormModel> GetExistingForm(string serialNum)
        {
            return Task.FromResult<StartupFormModel>(null);
        }

        public async Task<StartupFormModel> GetItemsAsync(StartupInputDataForVM data)
        {
            // Builds the form from a new list returned by GetItems on each call rather than from
            // the static items field, so every form starts with no templates.
            return await Task.FromResult(new StartupFormModel(data, StartupQuestionServiceMock.GetItems()));
        }

        /// <summary>
        /// Unlike the other lookups, this one has no try/catch. A failure in Get, or a null model
        /// number at ToLower, reaches the caller as an exception. For example, "M5" asks for
        /// startup_template_m5.json.
        /// </summary>
        public async Task<List<StartupQuestionTemplate>> GetItemsAsync(string modelnumber)
        {
            return await this.Get<List<StartupQuestionTemplate>>($"startup_template_{modelnumber.ToLower()}.json");
        }

        public Task<bool> Save(StartupFormModel startupInstance, string serialNum)
        {
            return Task.FromResult<bool>(true);
        }

        /// <summary>
        /// Returns the same attachment instance it was given, unchanged.
        /// </summary>
        public Task<StartupAttachment> SaveAttach(string serial, StartupAttachment attach)
        {
            return Task.FromResult<StartupAttachment>(attach);
        }

        /// <summary>
        /// The progress reporter is never called.
        /// </summary>
        public Task<StartupAttachment> UploadWithProgress(string serial, StartupAttachment attach, IProgress<UploadBytesProgress> progessReporter)
        {
            return Task.FromResult<StartupAttachment>(attach);
        }

        /// <summary>
        /// This explicit interface member is only visible to callers holding an
        /// IStartupFormService. It returns a fixed message and ignores archive, while the public
        /// two-argument Save returns true.
        /// </summary>
        Task<string> IStartupFormService.Save(StartupFormModel startupInstance, string serialNum, bool archive)
        {
            return Task.FromResult<string>("Upload Success");
        }
    }
}
