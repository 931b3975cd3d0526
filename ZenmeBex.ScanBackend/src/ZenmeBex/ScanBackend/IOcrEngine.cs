/*
 * Defines the contract for an OCR engine: Execute runs it and returns its output as a list of
 * ScanBlock items.
 */
using ZenmeBex.Contracts;
using ZenmeBex.Contracts.Dto;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Contracts.Enums;
using ZenmeBex.Ocr.Model;
using ZenmeBex.Storage;
using System.Collections.Generic;
using NLog;

namespace ZenmeBex.ScanBackend
{
    public interface IOcrEngine
    {
        IList<ScanBlock> Execute();
    }
}
