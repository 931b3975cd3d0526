/*
 * Hands scan blocks to an external program named in the configuration. For each block, DoDelivery
 * copies the file, and its metadata file if any, to its final name next to the source. It
 * substitutes those paths into the argument template and runs the script, waiting for it to exit
 * before moving to the next block. DoReportDelivery runs the same script with only [filename]
 * substituted, pointing at the original path without copying.
 */
using System;
using Newtonsoft.Json;
using ZenmeBex.Contracts.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ZenmeBex.ScanBackend.Deliveries
{
    public class ScriptDelivery : BaseDelivery
    {
        public override bool CanDeliver()
        {
            return true;
        }

        public override void DoDelivery(IList<ScanBlock> blocks)
        {
            var conf = JsonConvert.DeserializeObject<ScriptConfiguration>(this.ConnectionString);
            foreach (var block in blocks)
            {
                var destinationDirectory = Path.GetDirectoryName(block.FilePath);
                var destination = Path.Combine(destinationDirectory, block.Filename);
                File.Copy(block.FilePath, destination, true);

                // Both [filename] and [file_name] are accepted. For example, the template
                // "[filename] [metadata]" with files in C:\scan becomes "C:\scan\doc.pdf
                // C:\scan\doc.xml". When a block has no metadata, [metadata] stays in the
                // arguments literally.
                var args = (conf.Arguments ?? String.Empty).Replace("[filename]", destination).Replace("[file_name]", destination);
                if (block.MetadataPath != null)
                {
                    var destinationMetadata = Path.Combine(destinationDirectory, block.MetadataFilename);
                    File.Copy(block.MetadataPath, destinationMetadata, true);
                    args = args.Replace("[metadata]", destinationMetadata);
                }

                Log.Trace("Executing {0} {1}...", conf.Script, args);

                var proc = Process.Start(conf.Script, args);
                // Process.Start can return null; that case is only logged, and the loop carries on
                // with the next block.
                if (proc != null)
                    proc.WaitForExit();
                else
                    Log.Error("Cannot execute script.");
            }
        }

        public override void DoReportDelivery(IList<ScanBlock> blocks)
        {
            var conf = JsonConvert.DeserializeObject<ScriptConfiguration>(this.ConnectionString);
            foreach (var block in blocks)
            {
                var args = (conf.Arguments ?? String.Empty).Replace("[filename]", block.FilePath);
                Log.Trace("Executing {0} {1}...", conf.Script, args);
                var proc = Process.Start(conf.Script, args);
                if (proc != null)
                    proc.WaitForExit();
                else
                    Log.Error("Cannot execute script.");
            }
        }
    }
}
