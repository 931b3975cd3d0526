/*
 * Per-group permission contract: yes or no for copy, print, scan and colour, plus the scan flows
 * and connectors allowed.
 */
using System.Collections.Generic;
using ZenmeBex.Contracts.Entities;

namespace ZenmeBex.Contracts
{
    public interface IGroupEvaluate
    {
        bool ShouldCopy();

        bool ShouldPrint();

        bool ShouldScan();

        bool ShouldUseColor();

        IList<ScanFlow> ScanFlows();

        IList<Destination> Connectors();
    }
}
