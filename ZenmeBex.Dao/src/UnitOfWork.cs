using ZenmeBex.Contracts;

namespace ZenmeBex.Dao
{
    /// <summary>
    /// The repositories a print run needs, all on one context so that they share its entities.
    /// </summary>
    public class UnitOfWork
    {
        public IUserRepository UserRepo { get; private set; }

        public IDeviceRepository DeviceRepo { get; private set; }

        public IJobRepository JobRepo { get; private set; }

        public ICopyRepository CopyRepo { get; private set; }

        public UnitOfWork(ZenmeBexDbContext context)
        {
            UserRepo = new UserRepository(context);
            DeviceRepo = new DeviceRepository(context);
            JobRepo = new JobRepository(context);
            CopyRepo = new CopyRepository(context);
        }
    }
}
