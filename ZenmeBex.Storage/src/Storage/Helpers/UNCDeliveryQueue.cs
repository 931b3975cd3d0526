/*
 * Copies files to UNC shares under the credentials of a folder configuration. Callers add an
 * UncDeliveryTask to the shared UncDeliveryQueue.Instance. The caller that raises the running flag
 * drains the queue on its own thread, one task at a time, and sets each task's Notifier when the
 * task finishes or fails. For each task, the Windows net use command is tried from the target path
 * up towards its root, or on a DFS target, until a connection succeeds. The file is then copied
 * there, getting a numbered name when needed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NLog;
using ZenmeBex.Contracts.Configuration;
using ZenmeBex.Contracts.HelperObjects;

namespace ZenmeBex.Storage.Helpers
{
    /// <summary>
    /// The base class does nothing: NetUseWithCredentials reports success without connecting, and
    /// Dispose has no effect.
    /// </summary>
    public class UncAccess : IDisposable
    {
        public virtual bool NetUseWithCredentials(string uncPath, string user, string domain, string password)
        {
            return true;
        }

        public virtual void Dispose() { }
    }

    class UNCAccessWithCredentials2 : UncAccess
    {
        private string _unc;
        private int _lastError;
        private string _userFormat;

        private Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A null or empty format falls back to [LOGIN]@[DOMAIN]. FormatUser replaces both tokens.
        /// </summary>
        public UNCAccessWithCredentials2(string userFormat)
        {
            _userFormat = string.IsNullOrEmpty(userFormat) ? "[LOGIN]@[DOMAIN]" : userFormat;
        }

        public int LastError { get { return _lastError; } }

        private System.Diagnostics.Process CreateProcess(string args)
        {
            return new System.Diagnostics.Process
            {
                StartInfo = {
                    CreateNoWindow = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    FileName = "net",
                    Arguments = args
                }
            };
        }

        /// <summary>
        /// Wraps value in double quotes, escaping each quote and doubling the backslashes that come
        /// before a quote or before the closing quote. Other backslashes stay as they are. For
        /// example, a\"b becomes "a\\\"b", C:\d\ becomes "C:\d\\", and null becomes "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                builder.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                builder.Append(c);
            }
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        private void NetDelete(string uncPath)
        {
            var deleteProcess = CreateProcess($"use /DELETE {QuoteArgument(uncPath)} /Y");
            deleteProcess.Start();
            deleteProcess.WaitForExit();
        }

        /// <summary>
        /// First removes any existing connection to the same path, then connects with the formatted
        /// user and password. Only exit code 0 counts as success. Otherwise the code is kept in
        /// LastError and standard error is logged. The path is remembered so that Dispose can
        /// remove the connection.
        /// </summary>
        public override bool NetUseWithCredentials(string uncPath, string user, string domain, string password)
        {
            _unc = uncPath;

            NetDelete(uncPath);

            var useProcess = CreateProcess($"use {QuoteArgument(uncPath)} /user:{QuoteArgument(FormatUser(user, domain))} {QuoteArgument(password)}");
            useProcess.StartInfo.RedirectStandardError = true;
            useProcess.StartInfo.RedirectStandardOutput = true;
            useProcess.Start();
            useProcess.WaitForExit();

            string error = useProcess.StandardError.ReadToEnd();

            _lastError = useProcess.ExitCode;
            bool res = useProcess.ExitCode == 0;
            if (!res)
            {
                _log.Error(error);
            }
            return res;
        }

        private string FormatUser(string user, string domain)
        {
            // With the default format, login scan and domain corp give scan@corp.
            return _userFormat.Replace("[LOGIN]", user).Replace("[DOMAIN]", domain);
        }

        /// <summary>
        /// Only the last path passed to NetUseWithCredentials is disconnected, and nothing happens
        /// if no path was tried.
        /// </summary>
        public override void Dispose()
        {
            if (_unc != null)
            {
                NetDelete(_unc);
            }
        }
    }

    public class UncDeliveryQueue
    {
        public static UncDeliveryQueue Instance = new UncDeliveryQueue();

        private Logger _log = LogManager.GetCurrentClassLogger();
        private ConcurrentQueue<UncDeliveryTask> _queue = new ConcurrentQueue<UncDeliveryTask>();
        private AtomicBoolean _running = new AtomicBoolean();

        /// <summary>
        /// The task is enqueued first. If this caller turns the running flag from false to true, it
        /// runs the loop synchronously on its own thread. Any other caller returns at once, and the
        /// running loop picks up its task.
        /// </summary>
        public void Add(UncDeliveryTask task)
        {
            _queue.Enqueue(task);
            if (_running.FalseToTrue())
            {
                RunDelivery();
            }
            else
            {
                _log.Debug("Queue contains {0} tasks for processing...", _queue.Count);
            }
        }

        public void RunDelivery()
        {
            _log.Debug("Start of queue delivery");

            UncDeliveryTask currentTask = null;
            bool dequeued;
            do
            {
                // The flag drops to false once the queue is found empty. That ends the loop, unless
                // a task arrived meanwhile, and lets the next Add start a new run.
                dequeued = _queue.TryDequeue(out currentTask);
                _running.Value = dequeued;
                if (dequeued)
                {
                    try
                    {
                        Deliver(currentTask);
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex, "Cannot deliver UNC task..");
                    }
                    finally
                    {
                        // Set in finally, so a thread waiting on the task wakes even when delivery
                        // throws; the error is only logged.
                        currentTask.Notifier.Set();
                    }
                }
            } while (dequeued || (!_queue.IsEmpty && _running.FalseToTrue()));

            _log.Debug("Delivery queue is empty.. end");
        }

        /// <summary>
        /// Example: for \\srv\share\a\b where only \\srv\share connects, the attempts are
        /// \\srv\share\a\b, then \\srv\share\a, then the share. Rest becomes a\b, and the file goes
        /// to \\srv\share\a\b. The loop stops once a connection succeeds or the path stops changing
        /// because it has no parent.
        /// </summary>
        public void Deliver(UncDeliveryTask task)
        {
            using (UNCAccessWithCredentials2 cred = new UNCAccessWithCredentials2(task.Config.NetUseUserFormat))
            {
                // find existing part of the path
                string path = task.Path;
                string detected;
                string rest = null;
                bool connected;
                do
                {
                    detected = path;
                    connected = cred.NetUseWithCredentials(detected, task.Config.Login, task.Config.Domain, task.Config.Password);
                    if (!connected && Directory.GetParent(detected) != null)
                    {
                        // find out if the detected path is subject to DFS
                        string dfsmaptarget = task.Config.IsDfs ? DfsInfo.GetDfsInfo(detected) : null;

                        if (dfsmaptarget != null)
                        {
                            // The DFS target loses a trailing backslash. Segments already moved
                            // into rest are still appended to it afterwards.
                            path = dfsmaptarget.EndsWith("\\") ? dfsmaptarget.Substring(0, dfsmaptarget.Length - 1) : dfsmaptarget;
                            _log.Trace("Using DFS mapping from {0} to {1}", detected, path);
                        }
                        else
                        {
                            // the last part of the path is moved to the rest and the parent is tried again
                            DirectoryInfo info = new DirectoryInfo(detected);
                            rest = rest != null ? Path.Combine(info.Name, rest) : info.Name;
                            path = info.Parent != null ? info.Parent.FullName : detected;
                        }
                    }
                } while (!connected && path != detected);
                if (rest != null)
                {
                    detected = Path.Combine(detected, rest);
                }
                if (connected)
                {
                    Deliver(detected, task);
                }
                else
                {
                    _log.Error("Authentication for user {0} and domain {1} wasn't successful! Error code: {2}.", task.Config.Login, task.Config.Domain, cred.LastError);
                }
            }
        }

        /// <summary>
        /// Creates the folder if it is missing. If the name already exists and Overwrite is off, it
        /// tries basename_001, basename_002 and so on, keeping the original extension, until a name
        /// is free. For example, report.pdf becomes report_001.pdf.
        /// </summary>
        private void Deliver(string path, UncDeliveryTask task)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            var destination = Path.Combine(path, task.Name);

            if (File.Exists(destination) && !task.Config.Overwrite)
            {
                int i = 0;

                string basename = Path.GetFileNameWithoutExtension(destination) ?? string.Empty;
                string extension = Path.GetExtension(destination) ?? string.Empty;
                do
                {
                    i++;
                    destination = Path.Combine(path, $"{basename}_{i:000}{extension}");

                } while (File.Exists(destination));
            }

            _log.Trace("Copying file {0} to {1}", task.Source, destination);

            // Overwrite is passed as true. With Overwrite on, the existing file is replaced; with
            // it off, the chosen name is already free.
            File.Copy(task.Source, destination, true);
            // The final name is written back to the task, so a thread waiting on Notifier can read
            // the name the file was stored under.
            task.Name = Path.GetFileName(destination);
        }
    }

    /// <summary>
    /// Name is the only property that can change after construction. Deliver replaces it with the
    /// file name actually used.
    /// </summary>
    public class UncDeliveryTask
    {
        public string Path { get; private set; }
        public string Source { get; private set; }
        public string Name { get; set; }
        public FolderConfiguration Config { get; private set; }
        public System.Threading.EventWaitHandle Notifier { get; private set; }

        public UncDeliveryTask(string path, string source, string name, FolderConfiguration folderConf, System.Threading.EventWaitHandle notifier)
        {
            this.Path = path;
            this.Source = source;
            this.Name = name;
            this.Config = folderConf;
            this.Notifier = notifier;
        }
    }
}
