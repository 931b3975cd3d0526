/*
 * Declares an internal contract that splits an IFRDocument into a list of ScanBlock entries.
 */
using System.Collections.Generic;
using FREngine;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.ScanBackend.DocumentSeparator
{
    internal interface ISeparator
    {
        List<ScanBlock> Separate(IFRDocument document);
    }
}
