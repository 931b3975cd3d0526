/*
 * Turns one LEDM job record into a Copy accounting entry for the device identified by
 * serverContextId, or into null when the job is not accounted. Print jobs become Print entries, or
 * Copy entries when they come from the scanner with a copy-like or missing application;
 * DigitalSend and Mixed jobs from the scanner become Scan entries. Matching impression counters in
 * JobTotals are deserialized from XML and merged per paper format into the copy's Accountings. The
 * job state then decides whether the entry counts as printed.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Ledm;
using NLog;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;

namespace ZenmeBex.Web.hp
{
    public class LedmAccountingParser
    {
        /// <summary>
        /// Returns null for any other Info.Type, for a print job without Statistics, and for a
        /// DigitalSend or Mixed job that lacks Statistics or whose JobDataSource is not Scanner.
        /// </summary>
        public static Copy ParseJob(Job2 data, string serverContextId)
        {
            Copy copy = null;
            if (data.Info.Type == "Print" && data.Statistics != null)
            {
                copy = new Copy
                    {
                        Device = new Device { Ip = serverContextId },
                        Finished = data.Statistics.Processing.DateTimeAtCompleted,
                        Type = JobType.Print,
                    };
                if (data.Source != null)
                {
                    copy.Name = data.Source.Client.Application;
                    copy.Title = data.Source.FileName;
                }
                // A print job fed from the scanner counts as a copy when its application is
                // missing or contains "Copy"; other applications keep Print.
                if (data.JobDataSource == "Scanner")
                {
                    if (string.IsNullOrEmpty(data.Source?.Client?.Application) || data.Source.Client.Application.Contains("Copy"))
                    {
                        copy.Type = JobType.Copy;
                    }

                }
                // This tests data.Source for null, as the check above does; a print job
                // without Source gets no owner here.
                if (data.Source != null && data.Source.Client != null)
                {
                    copy.JobOwner = ParseUserNameFromClient(data.Source.Client);
                }

                // Only totals whose scale or target is "impressions" are read, and only the first
                // Any element of each is deserialized, so several matching totals add to the same
                // accountings.
                foreach (var counter in data.Statistics.Processing.JobTotals.Where(e => e.CounterScale == "impressions" || e.CounterTarget == "impressions"))
                {
                    var xs = new XmlSerializer(typeof (PrintTotals));
                    var printTotals = (PrintTotals)xs.Deserialize(new XmlNodeReader(counter.Any[0]));
                    AddSheetsToCopy(printTotals.SheetSets, copy);
                }
                
            }
            else if (data.Info.Type == "DigitalSend" || data.Info.Type == "Mixed")
            {
                if (data.JobDataSource == "Scanner" && data.Statistics != null)
                {
                    copy = new Copy
                    {
                        Device = new Device { Ip = serverContextId },
                        Finished = data.Statistics.Processing.DateTimeAtCompleted,
                        Type = JobType.Scan,
                    };
                    if (data.Source != null && data.Source.Client != null)
                    {
                        copy.JobOwner = ParseUserNameFromClient(data.Source.Client);
                    }
                    // Same merging as for print jobs, but with "scanImpressions" counters
                    // deserialized as ScanTotals.
                    foreach (var counter in data.Statistics.Processing.JobTotals.Where(
                        e => e.CounterScale == "scanImpressions" || e.CounterTarget == "scanImpressions"))
                    {
                        var xs = new XmlSerializer(typeof (ScanTotals));
                        var printTotals = (ScanTotals)xs.Deserialize(
                            new XmlNodeReader(counter.Any[0]));
                        AddSheetsToCopy(printTotals.SheetSets, copy);
                    }
                }
            }
            // "Completed" maps to Printed; any other state, including null, maps to Deleted.
            if (copy != null)
            {
                copy.State = ParseDoneStatus(data.Info.State);
            }

            return copy;
        }

        /// <summary>
        /// Adds each sheet set to the Accounting of its paper format, creating that entry the first
        /// time a format appears, so two A4 sets sum into one row. Example: Count "3",
        /// FrontImpression "color", BackImpression "monochrome" adds 3 sheets, 3 colour and 3
        /// black-and-white impressions. int.Parse throws on a non-numeric Count, and that exception
        /// leaves ParseJob.
        /// </summary>
        private static void AddSheetsToCopy(SheetSet[] sheetSets, Copy copy)
        {
            foreach (var sheetSet in sheetSets)
            {
                var format = ParseFormat(sheetSet.MediaSizeName);
                var accounting = copy.Accountings.FirstOrDefault(e => e.Format == format);
                if (accounting == null)
                {
                    accounting = new Accounting
                    {
                        Format = format,
                    };
                    copy.Accountings.Add(accounting);
                }

                var sheetsCount = int.Parse(sheetSet.Count);
                accounting.Sheets += sheetsCount;
                AddImpressions(accounting, sheetsCount, sheetSet.FrontImpression);
                AddImpressions(accounting, sheetsCount, sheetSet.BackImpression);
                // sometimes improssions are specified with counter, but implressions are not.
                if (!sheetSet.FrontImpressionSpecified && !sheetSet.BackImpressionSpecified)
                {
                    // we expecting that it's full color
                    accounting.StandardColourImpression += int.Parse(sheetSet.Count);

                }
            }
        }



        /// <summary>
        /// Adds sheetsCount to the counter chosen by ParseColor; blank, none, null and unknown
        /// values add nothing.
        /// </summary>
        private static void AddImpressions(Accounting acc, int sheetsCount, string frontImpression)
        {
            // monochrome, color, blank, none,
            switch (ParseColor(frontImpression))
            {
                case 1: acc.BlackwhiteImpression += sheetsCount; break;
                case 2: acc.StandardColourImpression += sheetsCount; break;
            }
        }

        private static int ParseColor(string colority)
        {
            switch (colority)
            {
                case "monochrome": return 1;
                case "color": return 2;
                case "blank": return 0;
                case "none": return 0;
            }
            return 0;
        }

        /// <summary>
        /// Unlisted media names give Unknown, while "any" counts as A4.
        /// </summary>
        private static PaperFormat ParseFormat(string mediaType)
        {
            switch (mediaType)
            {
                case "iso_a3_297x420mm": case "a3": case "iso-a3":return PaperFormat.A3;

                case "iso_a4_210x297mm":
                case "iso_a4-rot_210x297mm":
                case "a4": 
                case "iso-a4":
                case "any": 
                    return PaperFormat.A4;

                case "iso_a5-rot_148x210mm":
                case "iso_a5_148x210mm":
                case "a5": 
                case "iso-a5":return PaperFormat.A5;

                case "iso_a6_105x148mm":
                case "a6":
                case "iso-a6":return PaperFormat.A6;
                    
                case "na_legal_216x340mm":                              
                case "na_legal_8.5x13in":
                case "na_legal_8.5x14in":
                case "legal":
                case "na-legal":
                    return PaperFormat.Legal;

                case "na_letter-rot_8.5x11in":
                case "na_letter_8.5x11in":
                case "na_letter-plus_wide_8.5x11in":                 
                case "letter":
                case "na-letter":
                    return PaperFormat.Letter;           

            }
            return PaperFormat.Unknown;
        }

        /// <summary>
        /// Uses UserName unless it is empty or holds a space after its first character. In that
        /// case it looks for ExtendedUserInfo/UserInfo/UserName in the client's extra XML and
        /// returns that node's text. Example: "DOMAIN user" lets the XML value win, and a null Any
        /// falls back to the raw UserName. A missing node or a logged exception yields an empty
        /// string.
        /// </summary>
        private static string ParseUserNameFromClient(Client client)
        {
            string clientUserName = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(client.UserName) || client.UserName.IndexOf(' ') > 0)
                {
                    if (client.Any != null)
                    {
                        var extendedUserInfo =
                            client.Any.Any1.FirstOrDefault(e => e.LocalName == "ExtendedUserInfo");
                        if (extendedUserInfo != null)
                        {
                            var username = FindNode(extendedUserInfo, "UserInfo");
                            if (username != null)
                            {
                                var node = FindNode(username, "UserName");
                                if (node != null)
                                {
                                    clientUserName = node.InnerText;
                                }
                            }
                        }
                    }
                    else
                    {
                        clientUserName = client.UserName;
                    }
                }
                else
                {
                    clientUserName = client.UserName;
                }
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Warn("Error during parsing username.", e);
            }
            return clientUserName;
        }
        private static CopyState ParseDoneStatus(string state)
        {
            switch (state)
            {
                case "Completed": return CopyState.Printed;
                default:
                    return CopyState.Deleted;
            }
        }

        /// <summary>
        /// Searches only the direct children and returns the first whose local name matches,
        /// ignoring any namespace prefix; null when none does.
        /// </summary>
        public static XmlNode FindNode(XmlNode node, string name)
        {
            XmlNode result = null;
            foreach (XmlNode nodeChildNode in node.ChildNodes)
            {
                if (nodeChildNode.LocalName == name)
                {
                    result = nodeChildNode;
                    break;
                }
            }
            return result;
        }
    }
}
