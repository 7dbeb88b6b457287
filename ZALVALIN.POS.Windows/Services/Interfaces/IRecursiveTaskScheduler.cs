/*
 * Declares two scheduling entry points, one for a synchronous action and one for an async job.
 * Both take an interval in seconds and a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Services.Interfaces
{
    public interface IRecursiveTaskScheduler
    {
        void RunPeriodicAsync(Action action, int seconds, CancellationToken token);
        Task RunJobAsync(Func<Task> task, int seconds, CancellationToken token);
    }
}
