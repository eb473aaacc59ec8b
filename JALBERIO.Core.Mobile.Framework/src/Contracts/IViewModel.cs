using System;
using System.Threading.Tasks;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    /// <summary>
    /// The screen lifecycle the navigator drives, and the busy state the page overlay shows.
    /// </summary>
    public interface IViewModel : IDisposable
    {
        bool IsBusy { get; set; }

        string LoadingMessage { get; set; }

        string LoadingSubMessage1 { get; set; }

        string LoadingSubMessage2 { get; set; }

        Task OnInitialized(params object[] args);

        Task OnInitializedInBackGround(params object[] args);

        Task<bool> OnValidation();

        Task OnShowScreen();

        Task OnHideScreen();

        Task OnClosing();
    }
}
