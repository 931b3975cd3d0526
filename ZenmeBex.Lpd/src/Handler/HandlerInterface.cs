using ZenmeBex.Lpd.Common;

namespace ZenmeBex.Lpd.Handler
{
    /// <summary>
    /// Takes a received job off a queue; returns whether the job was handled.
    /// </summary>
    public interface HandlerInterface
    {
        bool Process(PrintJob printJob);
    }
}
