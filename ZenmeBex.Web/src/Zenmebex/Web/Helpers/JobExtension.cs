/*
 * Resolves a job's data file to a path: null when it is empty, unchanged when it has a backslash
 * after its first character, otherwise joined to the spooler directory.
 */
using System.IO;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Web.Helpers {
    public static class JobExtension {
        public static string SpoolerPath(this Job job) {
            if(string.IsNullOrEmpty(job.DataFile)) {
                return null;
            }

            if (job.DataFile.IndexOf('\\') > 0) {
                return job.DataFile;
            }
            return Path.Combine(StaticHolder.SpoolerDirectory, job.DataFile);
        }
    }
}
