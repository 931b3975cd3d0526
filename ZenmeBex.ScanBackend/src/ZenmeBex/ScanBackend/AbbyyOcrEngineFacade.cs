/*
 * Runs one OCR request through OCREngine, which is built from the request's flow, repositories,
 * parameters and user. The images are then inserted and processed into the temporary path under
 * the request filename, and the result is read before Unload. The finish handler passes volume and
 * time range to OcrVolumeNotify.Check.
 */
using ZenmeBex.Contracts.Entities;
using System.Collections.Generic;

namespace ZenmeBex.ScanBackend
{
    public class AbbyyOcrEngineFacade : IOcrEngine
    {
        private OcrRequest _request;

        public AbbyyOcrEngineFacade(OcrRequest request)
        {
            _request = request;
        }

        public IList<ScanBlock> Execute()
        {
            var engine = new OCREngine(_request.Descriptor.Flow, _request.FlowRepository, _request.ParameterRepository, _request.Descriptor.Parameters, _request.Descriptor.User);
            engine.DoOnFinish += (volume, start, end) =>
            {
                OcrVolumeNotify.Check(_request.Config.Mail, volume, start, end);
            };

            engine.InsertImage(_request.Files);
            engine.Process(_request.TemporaryPath, _request.Filename);
            var blocks = engine.Result;

            engine.Unload();

            return blocks;
        }
    }
}
