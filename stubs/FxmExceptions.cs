// Stand-in for the FXM exception library (SE.FXM.Exceptions), which no registry serves.
using System;

namespace SE.FXM.Exceptions
{
    public class FxmException : Exception
    {
        public FxmException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public static class FxmExceptionHandler
    {
        /// <summary>
        /// Writes the exception's message and its inner exception to standard error.
        /// </summary>
        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("{0}: {1}", exception.Message, exception.InnerException);
        }
    }
}
