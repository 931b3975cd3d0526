/*
 * Serves /Remote/Print. It reads a form-encoded body and builds a Copy (device, user, job) and
 * PrintOptions from it. It then sends the spooled data file to the device by IPP, LPR or
 * JetDirect, chosen by the device's delivery type. A data file that is missing or resolves outside
 * the Spooler folder gives 404. Success returns a small XML body carrying the name IPP assigned;
 * an exception during delivery gives 500 with its message.
 */
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Ipp;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace ZenmeBex.PrintingNode.WebServer
{
    public class PrintHttpRequestHandler : IHttpRequestHandler
    {
        private NLog.Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised with the target device after every delivery attempt, including failed ones and
        /// unknown delivery types. It is not raised when the data file is missing.
        /// </summary>
        public event HandlerHelper.OnPrint DoOnPrint;

        public void Handle(HttpListenerContext context)
        {
            var response = context.Response;

            string requestString;
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding))
            {
                requestString = reader.ReadToEnd();
            }

            // The body is parsed with query-string rules, so keys look like "copy.Device.Ip" and
            // values are URL-decoded. The variable name json does not mean JSON parsing.
            NameValueCollection json = HttpUtility.ParseQueryString(requestString);

            // ReadCopy and ReadOptions run outside the try block, so a malformed required field
            // throws out of Handle instead of producing the 500 reply below.
            Copy copy = ReadCopy(json);
            PrintOptions options = ReadOptions(json);

            string spooler = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Spooler");
            // A null DataFile becomes a fixed placeholder so Path.Combine does not throw; the
            // existence check then rejects it unless such a file exists.
            string filename = Path.Combine(spooler, copy.Job.DataFile ?? "wtf");
            if (IsInside(spooler, filename) && File.Exists(filename))
            {
                // From here on the job carries the full spool path instead of the name the client
                // sent.
                copy.Job.DataFile = filename;
                DeliveryType deliveryType = copy.Device.DeliveryType;
                // Argument indexes: {2} is the user name and {3} is the delivery type.
                _log.Info("Remote printing of job {0} on device {1} ({3}) by user {2}", copy.Job.Title, copy.Device.Name, copy.User.UserName, deliveryType);
                try
                {
                    // Any delivery type that SupportsIpp accepts goes through IPP; only the
                    // remaining types reach the Lpr and JetDirect branches.
                    if (deliveryType.SupportsIpp())
                    {
                        // Only this branch assigns copy.Name. For LPR and JetDirect, the Id in the
                        // reply stays empty.
                        copy.Name = IppHelper.Print(copy, options, 5, true);
                    }
                    else if (deliveryType == DeliveryType.Lpr)
                    {
                        LprWrapper.Print(copy, options, true);
                    }
                    else if (deliveryType == DeliveryType.JetDirect)
                    {
                        JetDirect.Print(copy, options, true);
                    }
                    else
                    {
                        // An unknown delivery type is only logged, so the request still ends with
                        // 200 and an empty Id.
                        _log.Error("Unknown delivery type {0}", deliveryType);
                    }

                    response.StatusCode = 200;

                    // For example, copy.Name "job-17" produces
                    // <IdResponse><Id>job-17</Id></IdResponse>.
                    string responseString = $"<IdResponse><Id>{copy.Name ?? string.Empty}</Id></IdResponse>";
                    byte[] buffer = Encoding.Default.GetBytes(responseString);
                    response.OutputStream.Write(buffer, 0, buffer.Length);
                }
                catch (Exception ex)
                {
                    _log.Error("Cannot deliver job! {0}", ex.Message);
                    _log.Error("Detail: ", ex);
                    response.StatusCode = 500;
                    // The exception message is also sent to the client as the HTTP status
                    // description.
                    response.StatusDescription = ex.Message;
                }
                // Runs after both success and failure, so the device is recorded as used even when
                // delivery threw.
                DoOnPrint?.Invoke(copy.Device);
                if (DoOnPrint == null)
                {
                    _log.Warn("wtf? don't store last used printer..");
                }
            }
            else
            {
                _log.Warn("Job data wasn't found..");
                response.StatusCode = 404;
                response.StatusDescription = "Job data wasn't found.";
            }

            // A single Close ends every path; the 404 and 500 replies have no body.
            response.Close();
        }

        /// <summary>
        /// Sides, Color and Finishings keep their PrintOptions defaults when absent or not parsable
        /// by Enum.TryParse. Copies is read only when the key exists, and then must be an integer
        /// or int.Parse throws.
        /// </summary>
        private static PrintOptions ReadOptions(NameValueCollection queryString)
        {
            PrintOptions printOptions = new PrintOptions();
            var keys = queryString.AllKeys;

            SidesOption sides;
            if (Enum.TryParse(queryString["Sides"], out sides))
            {
                printOptions.Sides = sides;
            }

            ColorOption color;
            if (Enum.TryParse(queryString["Color"], out color))
            {
                printOptions.Color = color;
            }

            FinishingOption finishing;
            if (Enum.TryParse(queryString["Finishings"], out finishing))
            {
                printOptions.Finishings = finishing;
            }

            if (keys.Contains("Copies"))
            {
                printOptions.Copies = int.Parse(queryString["Copies"]);
            }

            return printOptions;
        }

        /// <summary>
        /// copy.User.Id and copy.Id must be numbers or parsing throws. Title and DataFile may be
        /// absent and then stay null. Device fields use the default "copy.Device." prefix.
        /// </summary>
        private static Copy ReadCopy(NameValueCollection queryString)
        {
            Device device = HandlerHelper.ReadDevice(queryString);
            User user = new User
            {
                Id = int.Parse(queryString["copy.User.Id"]),
                Name = queryString["copy.User.Name"],
                Surname = queryString["copy.User.Surname"]
            };

            Job job = new Job
            {
                Title = queryString["copy.Job.Title"],
                DataFile = queryString["copy.Job.DataFile"]
            };

            Copy copy = new Copy
            {
                Id = long.Parse(queryString["copy.Id"]),
                Device = device,
                Job = job,
                User = user
            };
            return copy;
        }

        public string GetName()
        {
            return "/Remote/Print";
        }

        /// <summary>
        /// The resolved full path must start with the Spooler path plus a separator, ignoring case.
        /// For example, "../x" fails and "a/b.pdf" passes.
        /// </summary>
        private static bool IsInside(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
