using System.Threading.Tasks;
using Xamarin.Forms;

namespace JALBERIO.Core.Mobile.UI.Application
{
    /// <summary>
    /// Base of the app: runs Initialize once, when the app first starts.
    /// </summary>
    public class JALBERIOApplication : Xamarin.Forms.Application
    {
        private bool _initialized;

        /// <summary>
        /// The platform view (Android activity) in front.
        /// </summary>
        public object CurrentView { get; set; }

        /// <summary>
        /// Hook through which style dictionaries reach the app; the override adds them.
        /// </summary>
        public virtual void RegisterFormsResource(ResourceDictionary dictionary)
        {
        }

        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!_initialized)
            {
                _initialized = true;
                RunInitialize();
            }
        }

        private async void RunInitialize()
        {
            // A failure surfaces on the main loop, as an unhandled error of the app.
            await Initialize();
        }
    }
}
