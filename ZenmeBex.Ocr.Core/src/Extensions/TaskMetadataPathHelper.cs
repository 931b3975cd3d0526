/*
 * Lays out each task under TasksDirectory/<task Id>, with metadata.json at its root and input,
 * output and temp subdirectories, and brings new input files into the input directory. Files are
 * named from the current UTC time down to microseconds plus a suffix counting the files already
 * there. AddFile takes a path on disk and checks it first; AddFileAsync writes a stream to the
 * temp directory and then moves it into input.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ZenmeBex.Ocr.Core.Utils;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Extensions
{
    public static class TaskMetadataPathHelper
    {
        public static void AddFile(this TaskMetadata task, string filePath, bool copy = false)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("File not found", filePath);
            }

            string extension;
            // TaskUtils decides support from the path and reports the extension, which is used
            // both in the error and in the stored file name.
            if (!TaskUtils.IsFileSupported(filePath, out extension))
            {
                throw new NotSupportedException("File type " + extension + " not supported");
            }

            var fileName = DateTime.UtcNow.ToString("yyyy-MM-dd_HH-mm-ss-ffffff");
            task.AddFile(filePath, fileName, extension, copy);
        }

        public static async Task AddFileAsync(this TaskMetadata task, Stream stream, string extension)
        {
            var fileName = DateTime.UtcNow.ToString("yyyy-MM-dd_HH-mm-ss-ffffff");
            // The stream lands first in temp as <timestamp>.temp and is then moved, and no support
            // check is made on this route.
            var tempPath = task.GetTempFilePath(fileName + ".temp");

            Directory.CreateDirectory(Path.GetDirectoryName(tempPath));
            using (var targetStream = File.Create(tempPath))
            {
                await stream.CopyToAsync(targetStream);
            }

            task.AddFile(tempPath, fileName, extension, false);
        }

        /// <summary>
        /// Builds the target as input/&lt;fileName&gt;_&lt;count&gt;&lt;extension&gt;, where count
        /// is how many files input held before this one, padded to five digits: with two files
        /// present the suffix is _00002 followed by the extension. Creating the directory does
        /// nothing when it exists. File.Copy and File.Move both throw if that name is already
        /// taken.
        /// </summary>
        private static void AddFile(this TaskMetadata task, string filePath, string fileName, string extension, bool copy)
        {
            var destinationPath = task.GetInputFilePath(fileName);
            var directoryPath = Path.GetDirectoryName(destinationPath);
            var fileCount = Directory.CreateDirectory(directoryPath).GetFiles().Length;

            if (copy)
            {
                File.Copy(filePath, destinationPath + "_" + fileCount.ToString("00000.##") + extension);
            }
            else
            {
                File.Move(filePath, destinationPath + "_" + fileCount.ToString("00000.##") + extension);
            }
        }

        public static string GetJobMetadataFilePath(this TaskMetadata task)
        {
            return Path.Combine(TaskManager.Instance.TasksDirectory, task.Id.ToString(), "metadata.json");
        }

        public static string GetInputDirectoryPath(this TaskMetadata task)
        {
            return task.GetDirectoryPath("input");
        }

        public static string GetInputFilePath(this TaskMetadata task, string fileName)
        {
            return task.GetFilePath(fileName, "input");
        }

        public static string GetJobDirectoryPath(this TaskMetadata task)
        {
            return Path.Combine(TaskManager.Instance.TasksDirectory, task.Id.ToString());
        }

        public static string GetOutputFilePath(this TaskMetadata task, string fileName)
        {
            return task.GetFilePath(fileName, "output");
        }

        public static string GetOutputDirectoryPath(this TaskMetadata task)
        {
            return task.GetDirectoryPath("output");
        }

        public static string GetTempDirectoryPath(this TaskMetadata task)
        {
            return task.GetDirectoryPath("temp");
        }

        public static string GetTempFilePath(this TaskMetadata task, string fileName)
        {
            return task.GetFilePath(fileName, "temp");
        }

        /// <summary>
        /// All path helpers read TasksDirectory from TaskManager.Instance on each call, so paths
        /// follow that setting at call time; none of them create directories.
        /// </summary>
        public static string GetDirectoryPath(this TaskMetadata task, string directory)
        {
            return Path.Combine(TaskManager.Instance.TasksDirectory, task.Id.ToString(), directory);
        }

        public static string GetFilePath(this TaskMetadata task, string fileName, string directory)
        {
            return Path.Combine(TaskManager.Instance.TasksDirectory, task.Id.ToString(), directory, fileName);
        }
    }
}
