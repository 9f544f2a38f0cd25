using System;

namespace Bookvar.ServiceModel
{
    /// <summary>
    /// Shows errors to the user and reports unhandled ones.
    /// </summary>
    public interface IErrorService
    {
        void ShowError(string message);

        bool ReportError(Exception exception);
    }
}
