/*
 * Reads and writes a task's metadata as UTF-8 JSON with default Newtonsoft serializer settings;
 * Save always targets metadata.json in the task's own directory.
 */
using System.IO;
using System.Text;
using Newtonsoft.Json;
using ZenmeBex.Ocr.Model;

namespace ZenmeBex.Ocr.Core.Extensions
{
    public static class TaskMetadataHelper
    {
        public static TaskMetadata Load(string path)
        {
            using (var reader = new StreamReader(path, Encoding.UTF8))
            using (var jsonReader = new JsonTextReader(reader))
            {
                var serializer = new JsonSerializer();
                return serializer.Deserialize<TaskMetadata>(jsonReader);
            }
        }

        public static void Save(this TaskMetadata task)
        {
            // The file is overwritten, not appended to, and the task directory must already exist
            // because nothing here creates it.
            var writer = new StreamWriter(task.GetJobMetadataFilePath(), false, Encoding.UTF8);
            using (writer)
            {
                var serializer = new JsonSerializer();
                serializer.Serialize(writer, task);
            }
        }
    }
}
