namespace ZenmeBex.Lpd.Thread
{
    /// <summary>
    /// Work that an LpdThread runs until it ends.
    /// </summary>
    public interface Runnable
    {
        void run();
    }
}
