using System.Threading.Tasks;

namespace JALBERIO.Core.Mobile.Framework.Contracts
{
    public interface INavigator
    {
        Task<IViewModel> NavigateTo<T>(params object[] args) where T : IViewModel;

        /// <summary>
        /// Replaces the current screen; it is not kept in the navigation history.
        /// </summary>
        Task<IViewModel> SwitchTo<T>(params object[] args) where T : IViewModel;

        /// <summary>
        /// Makes T's screen the only one in the navigation history.
        /// </summary>
        Task<IViewModel> SwitchRoot<T>(params object[] args) where T : IViewModel;

        /// <summary>
        /// Returns the popup's view model while the popup stays open.
        /// </summary>
        Task<T> ShowPopup<T>(params object[] args) where T : IViewModel;

        Task ClosePopup();

        Task NavigateBack();

        Task NavigateBackTo<T>() where T : IViewModel;

        Task NavigateBackToRoot();
    }
}
