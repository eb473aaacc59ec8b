/*
 * Stores startup question templates and startup forms as JSON strings in two SQLite tables, keyed
 * by model number and serial number. Every operation runs its database work inside the
 * connection's LockForWrite, so calls from all callers go one at a time through the shared
 * semaphore. An exception inside that work produces the lock's default result instead of an error.
 * Initialize creates the two tables when they are missing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

using System.Threading.Tasks;

using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Models;
using JALBERIO.Products.Mobile.Navigator.Core.Models.Startup.Templates;
using JALBERIO.Products.Mobile.Navigator.Data.Models;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.Data
{
    public class StartupFormDataService : IStartupFormData, IDataService
    {
        private readonly ISQLiteDbConnectionAsync _connection;
        private readonly ILogger _logger;

        /// <summary>
        /// Auto writes a $type entry only where a runtime type differs from the declared one, so
        /// derived objects deserialize back to their own types with these same settings.
        /// </summary>
        private JsonSerializerSettings _settings = new JsonSerializerSettings ()
        {
            TypeNameHandling = TypeNameHandling.Auto
        };

        public StartupFormDataService (ISQLiteDbConnectionAsync connection, ILogger logger)
        {
            _connection = connection;
            _logger = logger;
        }

        public async Task<bool> Initialize ()
        {
            // The lock's result is discarded, so Initialize reports true even when table creation
            // threw and was logged.
            await _connection.LockForWrite (async () =>
            {
                try
                {

                    // On a first call, the connection is not open yet and TableExists returns
                    // false, so both CreateTable calls run; sqlite-net's table creation keeps an
                    // existing table.
                    if (!await _connection.TableExists<StartupTemplateDbModel> ())
                    {
                        await _connection.CreateTable<StartupTemplateDbModel> ();
                    }

                    if (!await _connection.TableExists<StartupFormDbModel> ())
                    {
                        await _connection.CreateTable<StartupFormDbModel> ();
                    }
                }
                catch (Exception e)
                {
                    UltraLogger.Error (this, e, "Initialize");
                }
                return true;
            });
            return true;
        }

        public async Task<bool> DeleteTemplateAsync (string modelnumber)
        {
            return await _connection.LockForWrite(async () =>
            {
                // The deleted-row count is dropped, so a model number with no stored template
                // still yields true.
                await _connection.Delete<StartupTemplateDbModel> (modelnumber);

                return true;
            });
        }

        public async Task<List<StartupQuestionTemplate>> GetTemplateAsync (string id)
        {
            return await _connection.LockForWrite<List<StartupQuestionTemplate>>(async () =>
            {
                var templateResult = await _connection.Find<StartupTemplateDbModel> (x => x.Id == id);

                // When no row matches, templateResult is null and reading Questions throws.
                // LockForWrite catches that, so the method returns null.
                return JsonConvert.DeserializeObject<List<StartupQuestionTemplate>>(templateResult.Questions, _settings);
            });
        }

        public async Task<bool> UpdateTemplateAsync (string modelnumber, List<StartupQuestionTemplate> questions)
        {
            return await _connection.LockForWrite(async () =>
            {
                var templateResult = new StartupTemplateDbModel
                {
                    Id = modelnumber,
                    Questions = JsonConvert.SerializeObject(questions, _settings)
                };

                // InsertOrReplace overwrites any row with the same Id, so this both adds new
                // templates and replaces existing ones.
                await _connection.InsertOrReplace (templateResult);

                return true;
            });
        }

        #region FormsModel

        public async Task<bool> DeleteModelAsync (string serialnumber)
        {
            return await _connection.LockForWrite(async () =>
            {
                await _connection.Delete<StartupFormDbModel> (serialnumber);

                return true;
            });
        }

        public async Task<StartupFormModel> GetModelAsync (string serialnumber)
        {
            return await _connection.LockForWrite(async () =>
            {
                var result = await _connection.Find<StartupFormDbModel> (x => x.Id == serialnumber);
                // A missing serial number returns null explicitly rather than relying on the
                // lock's exception handling.
                if (result != null)
                {
                    return JsonConvert.DeserializeObject<StartupFormModel> (result.Form, _settings);
                }

                return null;
            });
        }

        public async Task<bool> UpdateModelAsync (string serialnumber, StartupFormModel form)
        {
            return await _connection.LockForWrite(async () =>
            {
                // The caller's own form object is stamped before serializing, so the stored JSON
                // and the passed instance carry the same UTC UpdateDate.
                form.UpdateDate = DateTime.UtcNow;

                var formResult = new StartupFormDbModel
                {
                    Id = serialnumber,
                    Form = JsonConvert.SerializeObject (form, _settings)
                };

                // An existing row for this serial number is replaced whole by the newly serialized
                // form.
                await _connection.InsertOrReplace (formResult);

                return true;
            });
        }
        #endregion
    }
}
