using System.Collections.Generic;
using System.Threading.Tasks;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    public interface IApplication
    {
        /// <summary>
        /// The platform view (Android activity) in front.
        /// </summary>
        object CurrentView { get; set; }

        Task Initialize();

        void InitSessionComplete(Dictionary<string, object> data);

        void CloseSessionComplete();
    }
}
