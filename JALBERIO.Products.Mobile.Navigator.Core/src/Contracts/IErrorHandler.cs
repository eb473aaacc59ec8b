using System;

namespace JALBERIO.Products.Mobile.Navigator.Core.Contracts
{
    /// <summary>
    /// Handle the interface of the IErrorHandler
    /// </summary>
    public interface IErrorHandler
    {
        /// <summary>
        /// Handles the error.
        /// </summary>
        /// <param name="ex">Ex.</param>
        void HandleError(Exception ex);
    }
}
