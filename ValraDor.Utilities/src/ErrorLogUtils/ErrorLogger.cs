using System;
using System.Diagnostics;

namespace ValraDor.Utilities.ErrorLogUtils
{
    public static class ErrorLogger
    {
        /// <summary>Writes the exception, with its stack trace, to the trace listeners.</summary>
        public static void LogError(Exception exception)
        {
            Trace.TraceError(exception?.ToString());
        }
    }
}
