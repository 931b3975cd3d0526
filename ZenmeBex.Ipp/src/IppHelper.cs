/*
 * Builds, sends and decodes IPP messages over HTTP for a Device: it submits print jobs, reads
 * printer attributes and reads one job's attributes. Each operation fills an IppData request and
 * opens a POST through CreateRequest. The BeginGetRequestStream callback then writes the encoded
 * message, passes the response stream to Parse and reports the result through a callback the
 * caller supplies. The public blocking overloads wrap those callback methods with an
 * AutoResetEvent and return whatever the callback stored before the wait ended.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Ipp
{
    public class IppHelper
    {
        /// <summary>
        /// Chunk size in bytes for copying the job file into the HTTP request stream.
        /// </summary>
        private const int BufferLength = 65536;
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Decodes an IPP message in this order: a two-byte version, a two-byte operation id (in a
        /// response this slot holds the status code), a four-byte request id, then a tagged
        /// attribute sequence. An unsupported version returns an empty IppData without reading
        /// further. If the stream ends early, the error is logged and the attributes read so far
        /// are returned.
        /// </summary>
        public static IppData Parse(Stream stream)
        {
            var ippMessage = new IppData();
            try
            {
                var reader = new IppReader(stream);
                var version = reader.ReadInt16();
                if (version != 0x0100 && version != 0x0101 && version != 0x0200)
                {
                    return ippMessage;
                }
                ippMessage.OperationId = reader.ReadInt16();
                ippMessage.RequestId = reader.ReadInt32();
                byte tag = 0;
                var group = IppAttributeGroup.Unassigned0;
                var lastName = string.Empty;
                do
                {
                    tag = reader.ReadByte();
                    // Tags below 0x10 are delimiters that start a new attribute group. The
                    // continue still evaluates the loop condition, so the end-of-attributes tag
                    // 0x03 stops the loop here.
                    if (tag < 0x10)
                    {
                        group = (IppAttributeGroup)tag;
                        continue;
                    }
                    var syntax = (IppAttributeSyntax)tag;
                    var value = ReadValue(reader, syntax);
                    // A zero-length name marks an additional value of the previous attribute, so
                    // that value is passed to AddAttribute under the last non-empty name.
                    lastName = string.IsNullOrEmpty(value.Key) ? lastName : value.Key;
                    ippMessage.AddAttribute(group, syntax, lastName, value.Value);
                } while (tag != 0x03);
            }
            catch (EndOfStreamException ex)
            {
                _log.Error<EndOfStreamException>("Error in stream while receiving data {0}.", ex);
            }
            return ippMessage;
        }

        /// <summary>
        /// Reads one attribute: a length-prefixed ASCII name, then a length-prefixed value.
        /// Boolean, Integer, Enum and RangeOfInteger values are read at fixed widths and turned
        /// into invariant-culture strings. Only the other syntaxes use the value length, and they
        /// are read as that many UTF-8 bytes.
        /// </summary>
        private static KeyValuePair<string, string> ReadValue(IppReader stream, IppAttributeSyntax syntax)
        {
            short length = stream.ReadInt16();
            var bytes = new byte[length];
            stream.Read(bytes, 0, bytes.Length);
            var name = Encoding.ASCII.GetString(bytes);
            length = stream.ReadInt16();
            string value;
            switch (syntax)
            {
                case IppAttributeSyntax.Boolean:
                    value = stream.ReadByte().ToString(CultureInfo.InvariantCulture);
                    break;

                case IppAttributeSyntax.Integer:
                case IppAttributeSyntax.Enum:
                    value = stream.ReadInt32().ToString(CultureInfo.InvariantCulture);
                    break;

                case IppAttributeSyntax.RangeOfInteger:
                    var from = stream.ReadInt32().ToString(CultureInfo.InvariantCulture);
                    var to = stream.ReadInt32().ToString(CultureInfo.InvariantCulture);
                    // A range is rendered as from-to, e.g. 1 and 5 give "1-5", the same form
                    // IppWriter splits on '-'.
                    value = $"{@from}-{to}";
                    break;

                default:
                    bytes = new byte[length];
                    stream.Read(bytes, 0, bytes.Length);
                    value = Encoding.UTF8.GetString(bytes);
                    break;
            }
            return new KeyValuePair<string, string>(name, value);
        }

        /// <summary>
        /// Prepares a POST to the device's IPP URI with the application/ipp content type and a 5000
        /// ms timeout; callers write the body themselves.
        /// </summary>
        public static HttpWebRequest CreateRequest(Device printer)
        {
            var request = (HttpWebRequest)WebRequest.Create(printer.IppUri());
            request.Method = "POST";
            request.UserAgent = "ZenmeBex IPP";
            request.ContentType = "application/ipp";
            request.Timeout = 5000;
            // The certificate callback is installed only for devices that prefer SSL or use
            // Spool3X delivery.
            if (printer.PreferSsl || printer.DeliveryType == DeliveryType.Spool3X)
            {
                request.ServerCertificateValidationCallback = delegate {
                    return true;
                };
            }
            return request;
        }

        /// <summary>
        /// Submits a Print-Job (operation 0x2). The body is the operation attributes, then job
        /// attributes for only the options that are set, then the raw document bytes streamed after
        /// the encoded IPP header. The method returns at once. The outcome arrives on onDelivery
        /// with the printer's job-id, or on onError with a message and the IPP status (0 when an
        /// exception occurred).
        /// </summary>
        public static void Print(Copy copy, Device printer, PrintOptions options = null, bool enableChanger = true, Action<string> onDelivery = null, Action<string, int> onError = null)
        {
            var request = CreateRequest(printer);
            var ipp = new IppData
            {
                OperationId = (short)0x2,
                RequestId = 2
            };
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Charset, "attributes-charset", "utf-8");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.NaturalLanguage, "attributes-natural-language", "en-us");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Uri, "printer-uri", printer.IppUri());
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.NameWithoutLanguage, "job-name", copy.Job.Title);
            // Falls back to UserName when Login() returns null or empty.
            var name = copy.User.Login();
            if (string.IsNullOrEmpty(name))
            {
                name = copy.User.UserName;
            }
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.NameWithoutLanguage, "requesting-user-name", name);
            if (options != null)
            {
                if (options.Sides != SidesOption.NotSelected)
                {
                    ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Keyword, "sides", options.Sides.ToIpp());
                }
                // Zero or negative values for copies and number-up are treated as not set and are
                // omitted.
                if (options.Copies > 0)
                {
                    ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Integer, "copies", string.Format("{0}", options.Copies));
                }
                if (options.Color != ColorOption.NotSelected)
                {
                    ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Keyword, "print-color-mode", options.Color.ToIpp());
                }
                if (options.Finishings != FinishingOption.NotSelected)
                {
                    ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Enum, "finishings", options.Finishings.ToIpp());
                }
                if (options.NumberUp > 0)
                {
                    ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.Integer, "number-up", string.Format("{0}", options.NumberUp));
                }
                if (!string.IsNullOrEmpty(options.Ranges))
                {
                    ipp.AddAttribute(IppAttributeGroup.Job, IppAttributeSyntax.RangeOfInteger, "page-ranges", options.Ranges);
                }
            }
            // When the device needs its job modified, PjlChanger writes a rewritten copy into a
            // temp file, and that file is sent instead of the original; the finally block later
            // deletes it by comparing its path with DataFile.
            var filename = copy.Job.DataFile;
            if (enableChanger && printer.NeedsJobModification() && printer.Vendor != Vendors.None)
            {
                filename = Path.GetTempFileName();
                using (var stream = File.Open(filename, FileMode.Create))
                {
                    var changer = new PjlChanger(stream);
                    changer.Process(copy, options);
                }
            }
            // Files over 10,000,000 bytes are sent chunked without buffering the whole body in
            // memory, except for ThinPrint delivery.
            if (new FileInfo(filename).Length > 10000000L && printer.DeliveryType != DeliveryType.ThinPrint)
            {
                request.AllowWriteStreamBuffering = false;
                request.SendChunked = true;
            }
            request.BeginGetRequestStream(
                result =>
                {
                    try
                    {
                        var stream = request.EndGetRequestStream(result);
                        // The encoded IPP message must come before the document bytes in the same
                        // body.
                        var buffer = ipp.Request();
                        stream.Write(buffer, 0, buffer.Length);
                        using (var r = new BinaryReader(File.Open(filename, FileMode.Open)))
                        {
                            var buf = new byte[BufferLength];
                            var read = r.Read(buf, 0, BufferLength);
                            while (read != 0)
                            {
                                stream.Write(buf, 0, read);
                                read = r.Read(buf, 0, BufferLength);
                            }
                        }
                        stream.Close();
                        // Raised after the upload so that GetResponse can wait far longer than the
                        // 5000 ms set in CreateRequest while the printer handles the job.
                        request.Timeout = 1000000000;
                        var response = (HttpWebResponse)request.GetResponse();
                        var responseData = Parse(response.GetResponseStream());
                        _log.Trace<string, long>("HTTP request completed, status {0} with length {1}", response.StatusDescription, response.ContentLength);
                        _log.Trace<short>("IPP response: status {0}", responseData.OperationId);
                        response.Close();
                        // Status codes 0x0000 to 0x0003 count as success. First throws if the
                        // response has no job-id; that exception lands in the catch and reports
                        // onError with code 0.
                        if (responseData.OperationId < 0x0004)
                        {
                            onDelivery?.Invoke(responseData.Headers.First(e => e.Name == "job-id").Values[0]);
                        }
                        else
                        {
                            _log.Warn("IPP response error: {0}", responseData);
                            onError?.Invoke($"IPP status: {responseData.OperationId}", responseData.OperationId);
                        }
                    }
                    catch (Exception e)
                    {
                        _log.Error("Error during printing: {0}", e);
                        onError?.Invoke(e.Message, 0);
                    }
                    finally
                    {
                        // Deletes only the temp file created for a modified job, never the job's
                        // own data file.
                        if (filename != copy.Job.DataFile)
                        {
                            File.Delete(filename);
                        }
                    }
                }, 
                null);
        }

        /// <summary>
        /// Sends Get-Printer-Attributes (0x0b) and passes the decoded response to onFinish as
        /// PrinterCapabilities. A WebException carrying a 404, 405 or 403 response yields
        /// PrinterCapabilities.Error, and any other failure yields Empty. This separates a device
        /// that rejects the request from one that could not be reached or read.
        /// </summary>
        private static void PrinterCapabilities(Device printer, Func<PrinterCapabilities, bool> onFinish)
        {
            var watch = new System.Diagnostics.Stopwatch();
            watch.Start();
            var request = CreateRequest(printer);
            var ipp = new IppData
            {
                OperationId = 0x0b,
                RequestId = 0x0b
            };
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Charset, "attributes-charset", "utf-8");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.NaturalLanguage, "attributes-natural-language", "en-us");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Uri, "printer-uri", printer.IppUri());
            request.BeginGetRequestStream(
                result =>
                {
                    try
                    {
                        var stream = request.EndGetRequestStream(result);
                        var toSend = ipp.Request();
                        stream.Write(toSend, 0, toSend.Length);
                        stream.Close();
                        var response = (HttpWebResponse)request.GetResponse();
                        var responseData = Parse(response.GetResponseStream());
                        _log.Trace<string, long>("HTTP request completed, status {0} with length {1}", response.StatusDescription, response.ContentLength);
                        _log.Trace<short>("IPP response: status {0}", responseData.OperationId);
                        response.Close();
                        onFinish?.Invoke(new PrinterCapabilities(responseData));
                    }
                    catch(WebException e) {
                        _log.Error<string, string, string>("Cannot get IPP info for device {0} ({1}). WebException: {2}", printer.Name, printer.Ip, e.Message);
                        if (onFinish !=null)
                        {
                            if (e.Response is HttpWebResponse && IsError((HttpWebResponse)e.Response))
                            {
                                onFinish(ZenmeBex.Ipp.PrinterCapabilities.Error);
                            }
                            else
                            {
                                onFinish(ZenmeBex.Ipp.PrinterCapabilities.Empty);
                            }
                            
                        }
                    }
                    catch (Exception e)
                    {
                        _log.Error<string, string, Exception>("Cannot get IPP info for device {0} ({1}). Exception {2}", printer.Name, printer.Ip, e);
                        onFinish?.Invoke(ZenmeBex.Ipp.PrinterCapabilities.Empty);
                    }
                    watch.Stop();
                    // Logs only the Seconds and Milliseconds components of the elapsed time.
                    _log.Trace<string, int, int>("Get printer capabilites on device {0} takes {1:00}.{2:000}s", printer.Ip, watch.Elapsed.Seconds, watch.Elapsed.Milliseconds);
                }, 
                null);
        }

        private static bool IsError(HttpWebResponse response)
        {
            return response.StatusCode == HttpStatusCode.NotFound || response.StatusCode == HttpStatusCode.MethodNotAllowed || response.StatusCode == HttpStatusCode.Forbidden;
        }

        /// <summary>
        /// Sends Get-Job-Attributes (0x09) for the job whose printer-side id is held in copy.Name,
        /// requesting all attributes. On any exception onFinish is not called, so the blocking
        /// overload waits out its full timeout and returns null.
        /// </summary>
        private static void JobInfo(Copy copy, Func<IppData, bool> onFinish)
        {
            var request = CreateRequest(copy.Device);
            var ipp = new IppData
            {
                OperationId = 0x09,
                RequestId = 0x09
            };
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Charset, "attributes-charset", "utf-8");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.NaturalLanguage, "attributes-natural-language", "en-us");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Uri, "printer-uri", copy.Device.IppUri());
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Integer, "job-id", copy.Name);
            // The job-uri is built from the device IP and the same id that is sent as job-id.
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Uri, "job-uri", $"ipp://{copy.Device.Ip}/{copy.Name}");
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.NameWithoutLanguage, "requesting-user-name", copy.User.UserName);
            ipp.AddAttribute(IppAttributeGroup.Operation, IppAttributeSyntax.Keyword, "requested-attributes", "all");
            request.BeginGetRequestStream(
                result =>
                {
                    try
                    {
                        var stream = request.EndGetRequestStream(result);
                        var buffer = ipp.Request();
                        stream.Write(buffer, 0, buffer.Length);
                        stream.Close();
                        var response = (HttpWebResponse)request.GetResponse();
                        var responseData = Parse(response.GetResponseStream());
                        _log.Trace<string, long>("HTTP request completed, status {0} with length {1}", response.StatusDescription, response.ContentLength);
                        _log.Trace<short>("IPP response: status {0}", responseData.OperationId);
                        response.Close();
                        onFinish?.Invoke(responseData);
                    }
                    catch (Exception e)
                    {
                        _log.Error("Cannot get job info for job {0}  on device {1} ({2}). Exception {3}", copy.Name, copy.Device.Name, copy.Device.Ip, e.Message);
                    }
                }, 
                null);
        }

        /// <summary>
        /// Blocks for up to timeout seconds; if the query has not finished by then, Empty is
        /// returned.
        /// </summary>
        public static PrinterCapabilities PrinterCapabilities(Device printer, int timeout = 5)
        {
            var result = ZenmeBex.Ipp.PrinterCapabilities.Empty;
            var waitHandle = new AutoResetEvent(false);
            PrinterCapabilities(printer, capabilities => { result = capabilities; waitHandle.Set(); return true; });
            waitHandle.WaitOne(TimeSpan.FromSeconds(timeout));
            return result;
        }

        /// <summary>
        /// Blocks for up to timeout seconds and returns null if no response was decoded in that
        /// time.
        /// </summary>
        public static IppData JobInfo(Copy copy, int timeout = 5)
        {
            IppData result = null;
            var waitHandle = new AutoResetEvent(false);
            JobInfo(copy, header => { result = header; waitHandle.Set(); return true; });
            waitHandle.WaitOne(TimeSpan.FromSeconds(timeout));
            return result;
        }

        public static bool IsIppEnabeld(Device device)
        {
            // Checks only that the port accepts connections: 443 when the device prefers SSL,
            // otherwise the IPP port 631.
            return NetworkUtils.HasPortEnabled(device.Ip, device.PreferSsl ? 443 : 631);
        }

        /// <summary>
        /// Blocks for up to timeout minutes, unlike the second-based wrappers. Returns the job-id
        /// on success and null on error or timeout, because the error callback only releases the
        /// wait.
        /// </summary>
        public static string Print(Copy copy, PrintOptions options, int timeout = 5, bool enableChanger = true)
        {
            string result = null;
            var waitHandle = new AutoResetEvent(false);
            Print(copy, copy.Device, options, enableChanger, id =>
            {
                result = id;
                waitHandle.Set();
            },
            (error, code) =>
            {
                waitHandle.Set();
            });
            if (!waitHandle.WaitOne(TimeSpan.FromMinutes(timeout)))
            {
                _log.Warn("Timeout ({1}m) during printing...  (copy id: {0})!", copy.Id, timeout);
            }
            return result;
        }
    }
}
