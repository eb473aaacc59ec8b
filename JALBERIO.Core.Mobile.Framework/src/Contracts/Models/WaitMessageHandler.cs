using System;

namespace JALBERIO.Core.Mobile.Framework.Contracts.Models
{
    /// <summary>
    /// A busy scope: the view model is busy with the given messages until Dispose.
    /// </summary>
    public sealed class WaitMessageHandler : IDisposable
    {
        private IViewModel _viewModel;

        public WaitMessageHandler(IViewModel viewModel, string message, string subMessage1 = null, string subMessage2 = null)
        {
            _viewModel = viewModel;
            _viewModel.LoadingMessage = message;
            _viewModel.LoadingSubMessage1 = subMessage1;
            _viewModel.LoadingSubMessage2 = subMessage2;
            _viewModel.IsBusy = true;
        }

        public void Dispose()
        {
            // Only the first Dispose releases the scope, so a double Dispose cannot end an outer one.
            var viewModel = _viewModel;
            _viewModel = null;
            if (viewModel != null)
            {
                viewModel.IsBusy = false;
                if (!viewModel.IsBusy)
                {
                    viewModel.LoadingMessage = null;
                    viewModel.LoadingSubMessage1 = null;
                    viewModel.LoadingSubMessage2 = null;
                }
            }
        }
    }
}
