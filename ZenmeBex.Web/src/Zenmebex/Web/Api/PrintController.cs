using System.Web.Http;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Ipp;
using ZenmeBex.Web.Helpers;

namespace ZenmeBex.Web.Api
{
    /// <summary>
    /// Releases a user's jobs to the device at the given address (the Konica Minolta panel's print,
    /// 006), as the print-all of a sign-in does (PrintExecutor).
    /// </summary>
    [HttpsAuthorize]
    public class PrintController : BaseApiController
    {
        private readonly IUserRepository _userRepo;
        private readonly IDeviceRepository _deviceRepo;
        private readonly IGroupRepository _groupRepo;

        public PrintController(IUserRepository userRepo, IDeviceRepository deviceRepo, IGroupRepository groupRepo)
        {
            _userRepo = userRepo;
            _deviceRepo = deviceRepo;
            _groupRepo = groupRepo;
        }

        /// <summary>
        /// The jobs are printed after the answer, so the panel does not wait for the device.
        /// </summary>
        public bool Post([FromBody]PrintInfo info)
        {
            var session = new AuthenticationHandshake(_deviceRepo.GetByIp(info.Ip, true)) { User = _userRepo.Get(info.UserId) };
            var options = info.Options ?? new PrintOptions();
            if (!new GroupEvaluate(session.User, _groupRepo.Get(1)).ShouldUseColor())
            {
                options.Color = ColorOption.Monochrome;
            }
            PrintExecutor.PrintAll(session, options, info.Jobs);
            return true;
        }
    }
}
