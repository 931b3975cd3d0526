namespace ZenmeBex.ScanBackend
{
    using System.Collections.Generic;

    using ZenmeBex.Contracts;
    using ZenmeBex.Contracts.Configuration;

    /// <summary>
    /// Object for an OCR request - used by OCR thread pool.
    /// </summary>
    public class OcrRequest
    {
        /// <summary>
        /// Gets or sets the descriptor.
        /// </summary>
        public Descriptor Descriptor { get; set; }

        /// <summary>
        /// Gets or sets the flow repository.
        /// </summary>
        public IScanFlowRepository FlowRepository { get; set; }

        /// <summary>
        /// Gets or sets the parameter repository.
        /// </summary>
        public IScanParameterRepository ParameterRepository { get; set; }

        /// <summary>
        /// Gets or sets the list of files to process.
        /// </summary>
        public IList<string> Files { get; set; }

        /// <summary>
        /// Gets or sets the temporary path.
        /// </summary>
        public string TemporaryPath { get; set; }

        /// <summary>
        /// Gets or sets the destination filename on disk.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the ZenmeBex config.
        /// </summary>
        public Config Config { get; set; }
    }
}
