namespace ZenmeBex.Lpd.Thread
{
    /// <summary>
    /// Runs the daemon or a queue monitor on a background thread, so it does not keep the process
    /// alive once the service stops.
    /// </summary>
    public class LpdThread
    {
        private readonly System.Threading.Thread _thread;

        public LpdThread(Runnable runnable)
        {
            _thread = new System.Threading.Thread(runnable.run)
            {
                IsBackground = true,
                Name = runnable.GetType().Name
            };
        }

        public void start()
        {
            _thread.Start();
        }
    }
}
