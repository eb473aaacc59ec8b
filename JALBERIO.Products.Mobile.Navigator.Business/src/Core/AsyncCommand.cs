/*
 * Commands that run an async delegate and refuse to start again while a run is in progress.
 * ExecuteAsync lets exceptions reach the caller who awaits it. ICommand.Execute, which bindings
 * call, catches them and passes them to the error handler, or to UltraLogger when there is no
 * handler. The parameterless class wraps its delegates so that they ignore the object parameter it
 * receives.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.SoftwareSolutions.MobileCoe.Diagnostics;

namespace JALBERIO.Products.Mobile.Navigator.Business.Core
{
    /// <summary>
    /// Awaitable command without a parameter; see <see cref="AsyncCommand{T}"/>.
    /// </summary>
    public class AsyncCommand : AsyncCommand<object>, IAsyncCommand
    {
        /// <summary>
        /// A null execute throws here, before the base constructor stores anything. A null
        /// canExecute stays null, so CanExecute then depends only on the running flag.
        /// </summary>
        public AsyncCommand(Func<Task> execute, Func<bool> canExecute = null, IErrorHandler errorHandler = null)
            : base(execute == null ? throw new ArgumentNullException(nameof(execute)) : _ => execute(), canExecute == null ? null : _ => canExecute(), errorHandler)
        {
        }

        public bool CanExecute()
        {
            return CanExecute(null);
        }

        public Task ExecuteAsync()
        {
            return ExecuteAsync(null);
        }
    }

    /// <summary>
    /// Awaitable command with a typed parameter that cannot run twice at once; a failure from
    /// ICommand.Execute goes to the error handler, or to the log when there is none.
    /// </summary>
    public class AsyncCommand<T> : IAsyncCommand<T>
    {
        private readonly Func<T, Task> _execute;
        private readonly Func<T, bool> _canExecute;
        private readonly IErrorHandler _errorHandler;
        /// <summary>
        /// This is set only around the awaited delegate and has no locking, so the guard assumes
        /// all calls come from one thread.
        /// </summary>
        private bool _isExecuting;

        public event EventHandler CanExecuteChanged;

        public AsyncCommand(Func<T, Task> execute, Func<T, bool> canExecute = null, IErrorHandler errorHandler = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
            _errorHandler = errorHandler;
        }

        public bool CanExecute(T parameter)
        {
            return !_isExecuting && (_canExecute?.Invoke(parameter) ?? true);
        }

        public async Task ExecuteAsync(T parameter)
        {
            // While a run is in progress, or when canExecute returns false, the method returns at
            // once and the delegate is not called.
            if (!CanExecute(parameter))
                return;
            try
            {
                _isExecuting = true;
                // This is raised before the await, so bound controls see CanExecute turn false
                // while the delegate runs.
                RaiseCanExecuteChanged();
                await _execute(parameter);
            }
            finally
            {
                // The finally block clears the flag even when the delegate throws, so the command
                // can run again afterwards.
                _isExecuting = false;
                RaiseCanExecuteChanged();
            }
        }

        private void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            // A null parameter, or one of the wrong type, becomes default(T). For example, with T
            // as int, the string "5" gives 0.
            return CanExecute(parameter is T value ? value : default);
        }

        /// <summary>
        /// Because this method is async void, an exception cannot reach the caller, so it is
        /// handled in the catch below.
        /// </summary>
        async void ICommand.Execute(object parameter)
        {
            try
            {
                await ExecuteAsync(parameter is T value ? value : default);
            }
            catch (Exception ex)
            {
                if (_errorHandler != null)
                    _errorHandler.HandleError(ex);
                else
                    UltraLogger.Error(this, ex);
            }
        }
    }
}
