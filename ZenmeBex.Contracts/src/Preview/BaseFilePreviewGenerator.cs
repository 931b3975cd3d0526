/*
 * Builds previews from files rendered on disk. Generate records the job, picks a per-job temp
 * folder when Output is unset, and renders only when that folder has no output yet. Before
 * rendering, a data file that starts with a CDCA header is unwrapped into a temporary file named
 * with the job's PDL extension, and that file is deleted afterwards. For low-resolution previews,
 * the chosen page's JPEG is then copied into the preview stream. In high-resolution mode only a
 * PDF is produced, and the preview returns with no image data.
 */
using System.IO;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.PrintData;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Contracts.Preview
{
    abstract class BaseFilePreviewGenerator : BasePreviewGenerator
    {
        private string _filename;

        public override Entities.Preview Generate(Job job, int page = 0)
        {
            Job = job;

            if (string.IsNullOrEmpty(Output))
                Output = Path.Combine(Path.GetTempPath(), "zenmebex", "preview", Job.Id.ToString()) + Path.DirectorySeparatorChar;
            
            var preview = new Entities.Preview(Job.Id);

            // Output already on disk works as a cache, so a job is rendered only once per folder.
            if (!PreviewExists())
            {
                Directory.CreateDirectory(Output);
                PrepareJobForPreview();

                GeneratePreviewImages();

                // Only a temporary unwrapped copy is deleted, never the job's own data file.
                if (Filename != Job.DataFile)
                    File.Delete(Filename);
            }

            if (PreviewExists() && !HighResolution)
            {
                // The page count comes from the number of JPEG files in the folder, and
                // CurrentPage is what SetPages settles on from the requested page and that count.
                preview.SetPages(page, Directory.GetFiles(Output, "*.jpg", SearchOption.TopDirectoryOnly).Length);

                // Page files are numbered from 1 (page1.jpg), so the zero-based CurrentPage is
                // shifted by one.
                using (var file = File.Open(string.Format("{0}page{1}.jpg", Output, preview.CurrentPage + 1), FileMode.Open))
                    file.CopyTo(preview.Stream);
            }

            return preview;
        }

        protected Job Job { get; set; }

        private void PrepareJobForPreview()
        {
            using (var stream = File.Open(Filename, FileMode.Open))
            {
                var buffer = new byte[4];
                // The first four bytes identify the format. Rewinding then lets CdcaReader start
                // at the first block header.
                stream.Read(buffer, 0, 4);
                stream.Seek(0, SeekOrigin.Begin);

                var header = MagicHeaderHelper.Parse(buffer);
                // A file that is not CDCA is rendered as it is, and Filename still points to the
                // job's data file.
                if (!(header == MagicHeader.Cdca))
                    return;

                // Setting Filename here sends the renderer to the unwrapped copy and marks that
                // copy for deletion after rendering.
                Filename = string.Format("{0}.{1}", Path.GetTempFileName(), Job.Pdl.ToExtension());

                using (var reader = new CdcaReader(stream))
                using (var destination = File.Open(Filename, FileMode.Create))
                {
                    CdcaBlock block;
                    do
                    {
                        block = reader.Read();
                        // Only data blocks are copied, without the first byte of their payload.
                        // The end block is read and its data written before the loop checks IsEnd.
                        if (block.DataHolder)
                            destination.Write(block.Data, 1, block.Length - 1);
                    } while (!block.IsEnd());
                }
            }
        }

        protected bool PreviewExists()
        {
            // High resolution needs the job's PDF by id; otherwise any file in Output counts as an
            // existing preview.
            return HighResolution ? File.Exists(Path.Combine(Output, string.Format("{0}.pdf", Job.Id))) :
                Directory.Exists(Output) && Directory.GetFiles(Output).Length != 0;
        }

        protected string Filename
        {
            // Until a CDCA unwrap sets a temp name, Filename is the job's data file.
            get { return _filename ?? Job.DataFile; }
            set { _filename = value; }
        }

        protected abstract void GeneratePreviewImages();
    }
}
