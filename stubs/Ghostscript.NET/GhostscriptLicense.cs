// Stand-in for Ghostscript.NET: the licence kinds a Ghostscript installation can have.
using System;

namespace Ghostscript.NET
{
    [Flags]
    public enum GhostscriptLicense
    {
        GPL = 1,
        AFPL = 2,
        Artifex = 4
    }
}
