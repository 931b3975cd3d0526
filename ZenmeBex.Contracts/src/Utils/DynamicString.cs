/*
 * Fills bracketed tokens in a template from maps built off dates, users, jobs, devices, scan flows
 * and file paths. Each public Inject builds a small token dictionary and passes it to the private
 * Inject, which runs a fresh instance's ToString over the current Input and stores the result, so
 * substitutions accumulate along a chained call. ToString does the replacing itself. The Json flag
 * is handed to every nested instance, so escaping applies to every Inject.
 */
using System;
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace ZenmeBex.Contracts.Utils
{
    /// <summary>
    /// Replaces "[key]" tokens with property values; unknown tokens stay as they are.
    /// </summary>
    public class DynamicString
    {
        /// <summary>
        /// Rewritten by each Inject; the finished text is read through ToString.
        /// </summary>
        private string Input { get; set; }
        /// <summary>
        /// May be null, and then ToString returns Input unchanged, or empty when Input is null.
        /// </summary>
        private IDictionary<string, string> Properties { get; set; }
        private bool Json { get; set; }

        /// <summary>
        /// With json set, values are JavaScript-string-escaped so the result can sit inside a JSON
        /// string.
        /// </summary>
        public DynamicString(string input, IDictionary<string, string> properties = null, bool json=false)
        {
            Input = input;
            Properties = properties;
            Json = json;
        }

        private string EscapeJson(string value)
        {
            // A null value stays null here and is turned into empty text by ToString.
            if (!Json || String.IsNullOrEmpty(value))
                return value;
            return HttpUtility.JavaScriptStringEncode(value);
        }

        /// <summary>
        /// Injects values of a fixed format, e.g. timestamp "20240102030405"; each Inject rewrites
        /// Input and returns this so calls chain.
        /// </summary>
        public DynamicString InjectDateTime(DateTime now)
        {
            // Every part comes from the same passed time, so 2024-01-02 03:04:05 gives
            // current_month "01" and current_hours "03" on the 24-hour clock.
            var pars = new Dictionary<string, string>
            {
                {"timestamp", $"{now:yyyyMMddHHmmss}"},
                {"current_year", $"{now:yyyy}"},
                {"current_month", $"{now:MM}"},
                {"current_day", $"{now:dd}"},
                {"current_hours", $"{now:HH}"},
                {"current_minutes", $"{now:mm}"},
                {"current_seconds", $"{now:ss}"}
            };

            return Inject(pars);
        }

        public DynamicString Inject(User user)
        {
            var pars = new Dictionary<string, string>
            {
                {"user_name", user.UserName},
                {"user_department", user.DepartmentTitle },
                {"user_givenname", user.Name },
                {"user_surname", user.Surname }
            };

            // Missing login, email or home folder credentials become empty strings.
            var login = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.Login);
            // When a user has several credentials of one type, the first one found is used.
            var email = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.Email);
            var homedir = user.Credentials.FirstOrDefault(e => e.Type == CredentialType.HomeFolder);
            
            pars.Add("user_login", login != null ? login.Value : string.Empty);
            pars.Add("user_email", email != null ? email.Value : string.Empty);
            pars.Add("user_homedir", homedir != null ? homedir.Value : string.Empty);

            return Inject(pars);
        }

        public DynamicString Inject(Job job)
        {
            var pars = new Dictionary<string, string>
            {
                { "job_id", job.Id.ToString() },
                { "job_title", job.Title }
            };

            return Inject(pars);
        }

        public DynamicString Inject(Device device)
        {
            var pars = new Dictionary<string, string>
            {
                {"device_name", device.Name },
                {"device_ip", device.Ip },
                {"device_id", device.Id.ToString() },
                {"device_model", device.Model },
                {"device_location", device.Location }
            };

            return Inject(pars);
        }

        public DynamicString Inject(ScanFlow flow)
        {
            var pars = new Dictionary<string, string>
            {
                {"flow_name", flow.Name }
            };

            return Inject(pars);
        }

        /// <summary>
        /// Only the last extension is dropped: "scan.01.pdf" gives file_name "scan.01" and
        /// file_name_extension "scan.01.pdf".
        /// </summary>
        public DynamicString Inject(string path)
        {
            var pars = new Dictionary<string, string>
            {
                {"file_name", Path.GetFileNameWithoutExtension(path)},
                {"file_name_extension", Path.GetFileName(path)}
            };

            return Inject(pars);
        }

        /// <summary>
        /// Because Input itself is rewritten, a value inserted by an earlier Inject that contains
        /// another token can be replaced by a later one.
        /// </summary>
        private DynamicString Inject(IDictionary<string, string> pars)
        {
            // Replacement happens at once, so later Injects only see tokens still left.
            Input = new DynamicString(Input, pars, Json).ToString();
            return this;
        }

        public override string ToString()
        {
            var result = Input ?? String.Empty;

            // Without a '[' no token can match, so the replacing is skipped.
            if (result.IndexOf("[", StringComparison.Ordinal) >= 0 && Properties != null)
            {
                var sb = new StringBuilder(result);
                // Keys match exactly and case-sensitively, so "[User_Name]" is left in place when
                // the key is "user_name".
                foreach (var pair in Properties)
                {
                    // Null values become empty so the token disappears.
                    sb.Replace($"[{pair.Key}]", EscapeJson(pair.Value) ?? String.Empty);
                }

                result = sb.ToString();
            }

            return result;
        }
    }
}
