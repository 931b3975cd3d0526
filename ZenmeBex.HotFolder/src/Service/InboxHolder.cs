/*
 * Polls one mailbox on a timer and hands each message to a ProcessMessage delegate. Every tick
 * creates a checker from the configuration through InboxCheckerFactory, subscribes the delegate,
 * runs Check and disposes the checker. Failures stretch the polling interval and eventually stop
 * the timer; a success or a call to Enable() brings the interval back to 30 seconds.
 */
using System;
using System.Timers;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Service.MailboxChecker;

namespace ZenmeBex.Service
{
    /// <summary>
    /// Contain configuration of single mailbox.
    /// Every single configuration has own thread with triggered by timer.
    /// </summary>
    class InboxHolder
    {
        private static int TIMER_INTERVAL = 30 * 1000;
        /// <summary>
        /// Set while a check runs, so a tick that arrives during a slow check returns at once
        /// instead of opening the mailbox a second time.
        /// </summary>
        private bool _checkLock;
       

        public MailboxConfiguration Configuration { get; set; }


        public bool Enabled
        {
            get => _timer.Enabled;
            set => _timer.Enabled = value;
        }

        private readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly Timer _timer = new Timer();
        private readonly ProcessMessage _processMessage;

        public InboxHolder(MailboxConfiguration config, ProcessMessage processMessage)
        {
            Enabled = true;
            _processMessage = processMessage;

            Configuration = config;

            _timer.Interval = TIMER_INTERVAL;
            _timer.Elapsed += CheckInbox;
            _timer.Start();
            _timer.Enabled = true;
        }



        private void CheckInbox(object sender, ElapsedEventArgs e)
        {
            if (_checkLock)
            {
                return;
            }
            try
            {
                _checkLock = true;
                using (var checker = InboxCheckerFactory.Create(Configuration))
                {
                    checker.Process += _processMessage;
                    checker.Check();
                }
                //critical sequence
                if (_timer.Interval > TIMER_INTERVAL)
                {
                    _timer.Interval = TIMER_INTERVAL;
                }
            }
            catch (Exception ex)
            {
                _log.Error("Error during inbox accessing {0} ({1}): {2}", Configuration.Username, Configuration.Server, ex);
                // Back-off: the first failure turns 30,000 into max(30,000, 150,000) * 2 = 300,000
                // ms, then 600,000, 1,200,000 and 2,400,000. The fifth consecutive failure gives
                // 4,800,000, which passes the one-hour limit and disables the timer.
                _timer.Interval = Math.Max(_timer.Interval, 150000) * 2; 
                //and its critical sequence too
                if (_timer.Interval > 3600000) //after an hour
                {
                    _timer.Enabled = false;     //permanent disabling
                }
                
            }
            finally
            {
                _checkLock = false;
            }
            
        }

        /// <summary>
        /// Enable the inbox for reading
        /// </summary>
        public void Enable()
        {
            // This is the only way to restart polling after the back-off has disabled the timer,
            // and it also drops any stretched interval.
            _timer.Enabled = true;
            _timer.Interval = TIMER_INTERVAL;
        }

        /// <summary>
        /// Disable reading inbox 
        /// </summary>
        public void Dispose()
        {
            _timer.Enabled = false;
            _timer.Dispose();
        }
    }
}
