using System.Threading;

namespace ZenmeBex.Contracts.HelperObjects
{
    /// <summary>
    /// A flag shared between threads; FalseToTrue lets exactly one caller switch it on.
    /// </summary>
    public class AtomicBoolean
    {
        private int _value;

        public bool Value
        {
            get { return Interlocked.CompareExchange(ref _value, 0, 0) == 1; }
            set { Interlocked.Exchange(ref _value, value ? 1 : 0); }
        }

        /// <summary>
        /// Sets the flag and returns true only when it was false before.
        /// </summary>
        public bool FalseToTrue()
        {
            return Interlocked.CompareExchange(ref _value, 1, 0) == 0;
        }
    }
}
