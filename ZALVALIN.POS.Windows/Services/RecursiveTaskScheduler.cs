/*
 * Runs a callback repeatedly on a PeriodicTimer until its cancellation token fires, logging each
 * run and any exception. RunPeriodicAsync starts the loop on the thread pool and returns at once.
 * RunJobAsync runs the loop under the caller's await, so its task ends only when the loop stops.
 */
using ZALVALIN.POS.Windows.Services.Interfaces;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVALIN.POS.Windows.Services
{
    public class RecursiveTaskScheduler : IRecursiveTaskScheduler
    {
        private readonly ILogger logger;

        public RecursiveTaskScheduler(ILogger<RecursiveTaskScheduler> logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// The first call happens one full period after scheduling, not immediately: with seconds =
        /// 30 the action runs at about 30 s, 60 s and 90 s. Invoke is synchronous, so a slow action
        /// delays the next wait rather than overlapping it. An async lambda passed as the Action
        /// returns at its first await, so its remaining work can overlap later ticks.
        /// </summary>
        public void RunPeriodicAsync(Action action, int seconds, CancellationToken token)
        {
            logger.LogInformation($"Scheduling :{action.Method.Name} for every {seconds} seconds");
            if (action == null)
                return;
            Task.Run(async () =>
            {
                try
                {
                    using (PeriodicTimer timer = new PeriodicTimer(TimeSpan.FromSeconds(seconds)))
                        while (!token.IsCancellationRequested && await timer.WaitForNextTickAsync(token))
                        {
                            logger.LogInformation("Start Running :" + action.Method.Name);
                            action.Invoke();
                        }
                }
                catch (Exception ex)
                {
                    // Cancelling the token makes WaitForNextTickAsync throw
                    // OperationCanceledException, which lands here and is logged like any failure.
                    // Any exception from the action also ends the loop.
                    logger.LogError("Source: " + ex.Source + " Message:" + ex.Message, ex);
                }
            }, token);
        }
        /// <summary>
        /// Each returned task is awaited before the next wait starts, so runs of the job never
        /// overlap.
        /// </summary>
        public async Task RunJobAsync(Func<Task> task, int seconds, CancellationToken token)
        {
            logger.LogInformation($"Scheduling : for every {seconds} seconds");
            if (task == null)
                return;
            try
            {
                using (PeriodicTimer timer = new PeriodicTimer(TimeSpan.FromSeconds(seconds)))
                    while (!token.IsCancellationRequested && await timer.WaitForNextTickAsync(token))
                    {
                        logger.LogInformation("Start Running :");
                        await task.Invoke();
                    }
            }
            catch (Exception ex)
            {
                logger.LogError("Source: " + ex.Source + " Message:" + ex.Message, ex);
            }


        }
    }
}
