/*
 * Wraps an exception for display and records its type's full name once; a null exception makes the
 * constructor throw.
 */
using System;

namespace ZALVALIN.POS.Windows.ViewModel
{
    internal class ExceptionWindowViewModel
    {
        public Exception Exception { get; }
        public string ExceptionType { get; }

        public ExceptionWindowViewModel(Exception exc)
        {
            Exception = exc;
            ExceptionType = exc.GetType().FullName;
        }
    }
}
