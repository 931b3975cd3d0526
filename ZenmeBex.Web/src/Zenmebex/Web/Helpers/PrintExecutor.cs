/*
 * Prints a user's jobs on a device on a background task. PrintAll only starts the task.
 * PrintAllInternal opens its own database context and reloads the user and device by id. It then
 * picks the jobs, sorts them by Received and hands them to a PrintWrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;

namespace ZenmeBex.Web.Helpers
{
    public class PrintExecutor
    {
        public static readonly Logger Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Fire and forget. The caller returns immediately, and any failure is only logged inside
        /// PrintAllInternal. The jobs are the user's held jobs, or those that select chooses.
        /// </summary>
        public static void PrintAll(AuthenticationHandshake session, PrintOptions po, Func<IJobRepository, IEnumerable<Job>> select = null)
        {
            Task.Factory.StartNew(() => PrintAllInternal(session, po, select));
        }

        private static string PrintAllInternal(AuthenticationHandshake session, PrintOptions po, Func<IJobRepository, IEnumerable<Job>> select)
        {
            try
            {
                using (var ctx = new ZenmeBexDbContext())
                {
                    var uow = new UnitOfWork(ctx);
                    // Only the ids come from session; the user and device are read again through
                    // this task's own unit of work.
                    var user = uow.UserRepo.Get(session.User.Id, 0);
                    var device = uow.DeviceRepo.Get(session.Device.Id, true);
                    var shared = StaticHolder.Configuration.Print.UseSharedSpooler; 
                    // Without select, the jobs are the user's Waiting jobs, using the
                    // shared-spooler setting. A select that returns null falls back to the same
                    // query. Sorting by Received prints the oldest job first.
                    var jobs = (select?.Invoke(uow.JobRepo) ?? uow.JobRepo.Get(shared, user, JobState.Waiting)).OrderBy(j => j.Received).ToList();
                    // When there are no jobs, nothing is logged and nothing is printed.
                    if (jobs.Count > 0)
                    {
                        Log.Info("Print all jobs ({0}) for user {1} on device {2}", jobs.Count, user.UserName, device);
                        var wrapper = new PrintWrapper(uow, user, device);
                        wrapper.PrintJobs(jobs, po);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Error during printing.");
            }
            // The result is always "ok", and PrintAll does not read it.
            return "ok";
        }
    }
}
