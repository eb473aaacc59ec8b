/*
 * Reads and writes startup-form data over HTTP through the BaseService helpers: question templates
 * for a model and app version, an existing form by serial number, form saves, attachment uploads
 * and a control-document list. Responses are deserialized with settings that honour $type but bind
 * only types from the models assembly. Most methods catch exceptions, log them and return null or
 * a failure string; GetItemsAsync lets them reach the caller. UploadWithProgress builds its own
 * HttpClient so it can report upload progress and expose cancellation through the attachment's
 * CancelTask.
 */
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Business.Services;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.ControlDocuments;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Storage.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;

namespace JALBERIO.Products.Mobile.Navigator.Storage
{
    /// <summary>
    /// Provides information that relates to the Water Charts
    /// 
    /// There is a temptation to treat all questions as being like Water Charts.
    /// We're going to try to make the rest of the structure sufficient to account for
    /// questions that have no order and other propeties that may be applicable to WaterCharts
    /// but not as a general rule.
    /// </summary>
    public class StartupQuestionService : BaseService, IStartupFormService
    {
        private IHttpHandler _httpHandler;

        private const int MaxResponseContentBufferSize = 2560000; // 2.5 Megabytes

        private const int ProgressableStreamBufferSize = 4096;


        public StartupQuestionService(IConfiguration config, ILogger logger, QRSession session, IHttpHandler httpHandler,IAppUpdate appUpdate) : base(config, logger,session,appUpdate)
        {
            this._httpHandler = httpHandler;
            // Templates and saved forms carry their expressions' $type (as the app posts them);
            // only this app's model types are bound.
            _settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto, SerializationBinder = new ModelTypesBinder() };
        }

        /// <summary>
        /// Each type named in incoming $type metadata is first resolved normally, then rejected
        /// with JsonSerializationException unless it lives in the same assembly as
        /// StartupFormModel, which fails the whole deserialization.
        /// </summary>
        private class ModelTypesBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = base.BindToType(assemblyName, typeName);
                if (type.Assembly != typeof(StartupFormModel).Assembly)
                {
                    throw new JsonSerializationException("Type not allowed: " + typeName);
                }
                return type;
            }
        }

        public async Task<List<StartupQuestionTemplate>> GetItemsAsync(string modelNumber)
        {
            // The path ends in the model number and the running app's version from
            // VersionTracking, giving '/api/questions/{model}/{version}'.
            var url = System.IO.Path.Combine("/api/questions/", modelNumber + "/" + VersionTracking.CurrentVersion);
            var data = await Get<List<StartupQuestionTemplate>>(cy.AzureFxURL, url);
            // Only charted questions get ChartLink and ChartGuide prefixed with the charts base
            // URL, and null links stay null. Any failure from Get, or its null result when
            // offline, reaches the caller as an exception.
            foreach (var item in data.Where(x => x.Chart != ChartTypes.None))
            {
                if (item.ChartLink != null)
                    item.ChartLink = Path.Combine(cy.ChartsURL, item.ChartLink);
                if (item.ChartGuide != null)
                    item.ChartGuide = Path.Combine(cy.ChartsURL, item.ChartGuide);
            }

            return data;
        }


        public async Task<StartupFormModel> GetExistingForm(string serialNum)
        {
            try
            {
                String url = System.IO.Path.Combine("/api/startupform/", serialNum);
                var data = await Get<StartupFormModel>(cy.AzureFxURL, url);
                return data;
            }
            catch (Exception ex)
            {
                // Any failure returns null, so callers cannot tell a missing form from a failed
                // request.
                LogError(ex.Message, ex);
                return null;
            }

        }

        /// <summary>
        /// Posts the form as JSON to '/api/startupform/{serial}/True' when archiving, or '/false'
        /// otherwise, and returns the server's reply. A thrown error yields 'Upload Failure', while
        /// a skipped post (offline, or the update check false) yields null.
        /// </summary>
        public async Task<string> Save(StartupFormModel startupInstance, string serialNum, bool archive = false)
        {
            try
            {
                var url = System.IO.Path.Combine("/api/startupform/", serialNum, archive ? "True" : "false");
                var response = await PostRawJson<string>(cy.AzureFxURL, url, startupInstance);
                return response;
            }
            catch (Exception ex)
            {
                LogError(this, ex);
            }

            return "Upload Failure";
        }

        /// <summary>
        /// Reads the whole file at attach.FileName into memory and posts the bytes to
        /// '/api/startupformattach/{serial}/{UniqueId}/{Name}'; a missing file or a failed post
        /// returns null.
        /// </summary>
        public async Task<StartupAttachment> SaveAttach(string serial,StartupAttachment attach)
        {
            try
            {
                var url = System.IO.Path.Combine("/api/startupformattach/",serial, attach.UniqueId.ToString(), attach.Name);
                var data = File.ReadAllBytes(attach.FileName);
                var response = await PostRaw<StartupAttachment>(cy.AzureFxURL, url, data);
                return response;
            }
            catch(Exception ex)
            {
                LogError(this, ex);
            }
            return null;
        }

        #nullable enable
        /// <summary>
        /// Returns the server's StartupAttachment, or null after any error, including cancellation,
        /// which surfaces as an exception from PostAsync. This path skips the base helpers'
        /// connectivity and app-update checks.
        /// </summary>
        public async Task<StartupAttachment?> UploadWithProgress(string serial, StartupAttachment attach, IProgress<UploadBytesProgress> progessReporter)
        {
            var url = System.IO.Path.Combine("/api/startupformattach/", serial, attach.UniqueId.ToString(), attach.Name);

            LogInfo(this, url);
            LogInfo(this, serial + JsonConvert.SerializeObject(attach));
            var data = File.ReadAllBytes(attach.FileName);
            StartupAttachment? res = null;
            string? resString = null;
            try
            {
                var tokenSource = new CancellationTokenSource();
                // Exposes cancellation to the caller through the attachment: invoking CancelTask
                // cancels the pending post and clears the document's InProgress flag.
                attach.CancelTask = () =>
                {
                    tokenSource?.Cancel();

                    if (attach.docDeatils != null)
                        attach.docDeatils.InProgress = false;
                };

                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(cy.AzureFxURL);
                    client.MaxResponseContentBufferSize = MaxResponseContentBufferSize;

                    if (_currentSession.IsLoggedIn)
                    {
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", _currentSession.Token);
                    }

                    using var byteArrayContent = new ByteArrayContent(data, 0, data.Length);

                    // Wraps the byte content so the callback receives bytes sent and total as the
                    // upload proceeds; both are cast to int and reported under this URL.
                    var progressableContent = new ProgressableStreamContent(byteArrayContent,
                        ProgressableStreamBufferSize, (sent, total) =>
                        {
                            var progress = new UploadBytesProgress(url, ((int)sent), ((int)total));
                            progessReporter.Report(progress);
                        });

                    // The relative url is resolved against BaseAddress; ConfigureAwait(false) lets
                    // the remaining code, including deserialization, run off the calling context.
                    var response = await client.PostAsync(url, progressableContent, tokenSource.Token).ConfigureAwait(false);

                    Console.WriteLine(response.StatusCode);
                    if (response.IsSuccessStatusCode)
                    {
                        resString = await response.Content.ReadAsStringAsync();
                        LogInfo(this, Path.Combine(cy.AzureFxURL, url) + "-----" + resString);
                        // Uses the same restricted $type settings as the other reads.
                        res = JsonConvert.DeserializeObject<StartupAttachment>(resString!, _settings);
                    }
                    else
                    {
                        var tmpRes = await response.Content.ReadAsStringAsync();
                        LogInfo(this, Path.Combine(cy.AzureFxURL, url) + "-----" + tmpRes);
                        throw new Exception(!string.IsNullOrEmpty(tmpRes) ? tmpRes : "Failed to get data [" + response.ReasonPhrase + "]");
                    }
                }
            }
            catch(Exception ex)
            {
                LogError(this, ex);
                Console.WriteLine(ex.StackTrace);
            }
            return res;
        }
        #nullable disable

        /// <summary>
        /// Builds the path by concatenation in serial, model, type order, which differs from the
        /// parameter order; returns null on any failure.
        /// </summary>
        public async Task<SectionList> GetControlDocument(string serialNumber,string documentType, string ModelNumber)
        {
            try
            {
                String url = "/api/startupform/GetPremierDocumentFileList/"+ serialNumber +"/"+ ModelNumber +"/"+ documentType;
                var data = await Get<SectionList>(cy.AzureFxURL, url);
                return data;
            }
            catch (Exception ex)
            {
                LogError(this, ex);
                return null;
            }
        }
    }
}
