// Stand-in for Ghostscript.NET: callbacks that receive the interpreter's standard streams.
namespace Ghostscript.NET.Viewer
{
    /// <summary>
    /// Each flag says whether that stream is passed to the callback; an unhandled stream is
    /// discarded. Standard input is never read, since devices run in batch mode.
    /// </summary>
    public abstract class GhostscriptStdIO
    {
        protected GhostscriptStdIO(bool handleStdIn, bool handleStdOut, bool handleStdErr)
        {
            HandlesStdIn = handleStdIn;
            HandlesStdOut = handleStdOut;
            HandlesStdErr = handleStdErr;
        }

        internal bool HandlesStdIn { get; private set; }

        internal bool HandlesStdOut { get; private set; }

        internal bool HandlesStdErr { get; private set; }

        public abstract void StdIn(out string input, int count);

        public abstract void StdOut(string output);

        public abstract void StdError(string error);
    }
}
