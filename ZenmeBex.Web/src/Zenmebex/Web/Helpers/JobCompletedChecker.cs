/*
 * Tracks copies for one device from submission until their final state is recorded. Callers add a
 * copy with Prepare. Account then moves it from the printing list to the printed list once the
 * device has given it a name, or Remove drops it. Start runs the polling loop on the calling
 * thread: it sleeps TimeoutInterval milliseconds, calls the subclass's Check, then drops copies
 * whose stored state is no longer Printing. The loop ends only after Finish has been called and
 * both lists are empty, and _queueLock guards both lists across threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Dao;

namespace ZenmeBex.Web.Helpers {
    public abstract class JobCompletedChecker : IJobCompletedChecker {
        private readonly Logger _log = LogManager.GetCurrentClassLogger();

        protected Device Device { get; set; }
        protected ICopyRepository CopyRepo { get; set; }
        protected IUserRepository UserRepo { get; set; }
        protected IProjectRepository ProjectRepo { get; set; }
        protected IList<Copy> PrintingQueue { get; set; }
        protected IList<Copy> PrintedQueue { get; set; }
        public bool Running { get; set; }
        
        protected bool Finished;

        /// <summary>
        /// Guards PrintingQueue and PrintedQueue; subclasses take it too, holding it only for short
        /// list copies and edits.
        /// </summary>
        protected readonly object _queueLock = new object();

        protected JobCompletedChecker(Device device) {
            Device = device;
            PrintingQueue = new List<Copy>();
            PrintedQueue = new List<Copy>();
        }

        public void Start() {
            int cycle = 0;
            try {
                Running = true;
                using (var ctx = new ZenmeBexDbContext()) {

                    UserRepo = new UserRepository(ctx);
                    CopyRepo = new CopyRepository(ctx, true);
                    ProjectRepo = new ProjectRepository(ctx);
                    {
                        var deviceRepo = new DeviceRepository(ctx);
                        // Reloads the device by the id given to the constructor, with its price
                        // list included; First throws if no such device exists, which ends Start
                        // through the catch.
                        Device = deviceRepo.All(includes: new System.Linq.Expressions.Expression<Func<Device, ZenmeBex.Contracts.Entities.IBaseEntity>>[] { e => e.PriceList }).First(e => e.Id == Device.Id);
                    }

                    while (!IsFinished()) {
                        System.Threading.Thread.Sleep(TimeoutInterval());
                        Check();
                        cycle++;

                        TryRemoveAccounted();

                        // With 15000 ms, cycle 60 gives 60 * 15000 / 1000 = 900, and 900 % 900 =
                        // 0, so this fires every 60 cycles; calling Finish here lets the loop stop
                        // as soon as both lists are empty.
                        if ((cycle * TimeoutInterval() / 1000) % 900 == 0) { // every 15 minutes
                            Finish();
                            _log.Warn("Still running accounting checker on device {2} ... Printing: {0}, Printed: {1}", PrintingQueue.Count, PrintedQueue.Count, Device);
                        }
                    }
                }
                _log.Info("Finishing accounting on device {0} after {1} cycles.", Device, cycle);
                Running = false;
            }
            catch (Exception ex) {
                // Any exception stops the loop for good, and Running tells callers the checker is
                // no longer active.
                Running = false;
                _log.Error(ex, "Error during accounting {0}.");
            }
        }

        protected abstract void Check();

        protected abstract int TimeoutInterval();

        public void Prepare(Copy copy) {
            lock (_queueLock) {
                PrintingQueue.Add(copy);
            }
        }

        public void Account(Copy copy) {
            lock (_queueLock) {
                PrintingQueue.Remove(copy);
            }
            // Without a name from the device, the copy leaves the printing list but is never
            // queued for checking.
            if (!String.IsNullOrEmpty(copy.Name)) {
                using (var ctx = new ZenmeBexDbContext()) {
                    var _copyRepo = new CopyRepository(ctx, true);
                    
                    _log.Debug("Job was delivered to device with id {0} adding to accounting checker.", copy.Name);
                    var update = _copyRepo.Get(copy.Id);
                    update.Name = copy.Name;
                    update.Job.State = JobState.Printed;
                    //to load user
                    var cred = update.User.Credentials;
                    _copyRepo.Update(update);

                    lock (_queueLock) {
                        PrintedQueue.Add(update);
                    }
                }
            }
            else {
                _log.Warn("Job {0}: {1} hasn't got accounting ID from device!", copy.Id, copy.Job.Title);
            }
        }

        public void Remove(Copy copy) {
            lock (_queueLock) {
                PrintingQueue.Remove(copy);
            }
        }

        public void Finish() {
            Finished = true;
        }

        private bool IsFinished() {
            lock (_queueLock) {
                // Checked under the lock so both counts are read together with the flag.
                return Finished && PrintingQueue.Count == 0 && PrintedQueue.Count == 0;
            }
        }

        /// <summary>
        /// Drops copies whose stored state is no longer Printing, for example because another
        /// checker already recorded them.
        /// </summary>
        private void TryRemoveAccounted() {
            using (var ctx = new ZenmeBexDbContext()) {
                var _copyRepo = new CopyRepository(ctx, true);
                List<Copy> toRemove = new List<Copy>();
                List<Copy> copies;
                lock (_queueLock) {
                    copies = new List<Copy>(PrintedQueue);
                }
            
                foreach (var copy in copies) {
                    var fr = _copyRepo.Get(copy.Id);
                    // Any other stored state drops the copy from tracking, whether this checker's
                    // Check or something else set it.
                    if (fr.State != Contracts.Enums.CopyState.Printing) {
                        _log.Trace("Copy {0} has been assumed as accounted by another checker.", copy.Id);
                        toRemove.Add(copy);
                    }
                }

                lock (_queueLock) {
                    if (toRemove.Count > 0) {
                        _log.Debug("Removing {0} from {1} jobs from checker.", toRemove.Count, PrintedQueue.Count);
                    }
                    foreach (Copy copy in toRemove) {
                        PrintedQueue.Remove(copy);
                    }
                }
            }
        }
    }
}
