/*
 * Tracks one task: identity, status with its times, processing time, errors, the submitted
 * settings and the result.
 */
using System;
using Newtonsoft.Json;

namespace ZenmeBex.Ocr.Model
{
    public class TaskMetadata
    {
        public Guid Id { get; set; }
        public Status Status { get; set; }
        public DateTime RegistrationTimeUtc { get; set; }
        public DateTime StatusChangeTimeUtc { get; set; }

        /// <summary>
        /// TimeSpan is never null, so this is always written.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TimeSpan ProcessingTime { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string[] Errors { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TaskSettings Settings { set; get; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Result Result { set; get; }

        /// <summary>
        /// Setting Status directly leaves StatusChangeTimeUtc unchanged; this sets both, stamping
        /// the current UTC time.
        /// </summary>
        public void SetStatus(Status status)
        {
            Status = status;
            StatusChangeTimeUtc = DateTime.UtcNow;
        }
    }
}
