using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// Releases a user's jobs to the device at the given address (the Konica Minolta panel's print,
    /// 006), as the panel's own print screen does.
    /// </summary>
    [HttpsAuthorize]
    public class PrintController : BaseApiController
    {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The jobs are printed after the answer, so the panel does not wait for the device.
        /// </summary>
        public bool Post([FromBody]PrintInfo info)
        {
            Task.Factory.StartNew(() => PrintJobs(info));
            return true;
        }

        private void PrintJobs(PrintInfo info)
        {
            try
            {
                using (var ctx = new ZenmeBexDbContext())
                {
                    var unitOfWork = new UnitOfWork(ctx);
                    var user = unitOfWork.UserRepo.Get(info.UserId);
                    var device = unitOfWork.DeviceRepo.GetByIp(info.Ip, true);
                    var options = info.Options ?? new PrintOptions();
                    if (!new GroupEvaluate(user, new GroupRepository(ctx).Get(1)).ShouldUseColor())
                    {
                        options.Color = ColorOption.Monochrome;
                    }
                    var jobs = info.Jobs(unitOfWork.JobRepo).OrderBy(e => e.Received).ToList();
                    new PrintWrapper(unitOfWork, user, device).PrintJobs(jobs, options);
                }
            }
            catch (Exception e)
            {
                _log.Error(e, "Error during printing.");
            }
        }
    }
}
