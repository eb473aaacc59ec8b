/*
 * Awaits each data service before it starts the next, so their Initialize calls never overlap. A
 * false result becomes a warning and a thrown exception becomes an error entry, both naming the
 * service's runtime type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using JALBERIO.Core.Mobile.Framework.Contracts;
using JALBERIO.Framework.Core.Contracts.Meta;

namespace JALBERIO.Core.Mobile.Framework.Database
{
    /// <summary>
    /// Runs Initialize of every registered IDataService, one after the other; a failing one is
    /// logged and the others still run.
    /// </summary>
    public class DatabaseInitializer : IDatabaseInitializer
    {
        private readonly IEnumerable<IDataService> _dataServices;
        private readonly ILogger _logger;

        public DatabaseInitializer(IEnumerable<IDataService> dataServices, ILogger logger)
        {
            _dataServices = dataServices;
            _logger = logger;
        }

        public async Task Initialize()
        {
            foreach (var dataService in _dataServices)
            {
                try
                {
                    // A false result is not an exception, so it gets a warning and the loop moves
                    // on to the next service.
                    if (!await dataService.Initialize())
                    {
                        _logger.Warn($"{dataService.GetType().Name} was not initialized");
                    }
                }
                catch (System.Exception ex)
                {
                    _logger.Error($"{dataService.GetType().Name} failed to initialize", ex);
                }
            }
        }
    }
}
