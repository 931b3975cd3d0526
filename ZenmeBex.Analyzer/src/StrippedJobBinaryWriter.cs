/*
 * Writes buffers to a new file while watching for the PjlConstants.PjlHeader byte sequence; once
 * Scan sees the whole sequence, _skip is set and later Write calls write nothing. _idx counts how
 * many sequence bytes have matched so far, which lets a match run across two Write calls, and
 * ResetState writes those held-back bytes out when the match breaks.
 */
using System;
using System.IO;
using ZenmeBex.Contracts.Utils;

namespace ZenmeBex.Analyzer
{
    internal class StrippedJobBinaryWriter : IDisposable
    {
        private bool _inSequence;
        private int _idx;
        private bool _skip;
        private BinaryWriter Writer { get; set; }

        public StrippedJobBinaryWriter(string filename)
        {
            Writer = new BinaryWriter(File.Open(filename, FileMode.Create));
        }

        public void Dispose()
        {
            Writer.Dispose();
        }

        public void Write(byte[] buffer, int offset, int length)
        {
            if (!_skip && Scan(buffer, offset, length))
            {
                Writer.Write(buffer, offset, length);
            }
        }

        private static byte[] GetSequence()
        {
            return PjlConstants.PjlHeader;
        }

        /// <summary>
        /// Returns true when no match start was found, letting Write copy the whole buffer; when a
        /// match starts inside it, Scan writes only the bytes before maxIndex itself and returns
        /// false.
        /// </summary>
        private bool Scan(byte[] buff, int offset, int length)
        {
            var maxIndex = offset + length;
            for (var i = offset; i < offset + length; i++)
            {
                if (buff[i] != GetSequence()[_idx])
                {
                    ResetState();
                    maxIndex = offset + length;
                    continue;
                }

                _inSequence = true;
                maxIndex = i;

                for (var j = 1; i + j < offset + length && _idx + j < GetSequence().Length; j++)
                {
                    if (buff[i + j] != GetSequence()[_idx + j])
                    {
                        ResetState();
                        j = GetSequence().Length;
                    }
                }

                if (maxIndex < offset + length && _inSequence)
                {

                    Writer.Write(buff, offset, maxIndex - offset);
                    // If fewer bytes remain after the match start than the sequence has, that
                    // remainder count is kept in _idx for the next call; otherwise the rest of the
                    // stream is skipped.
                    if (offset + length - maxIndex < GetSequence().Length)
                    {

                        _idx = offset + length - maxIndex;
                    }
                    else
                    {
                        _skip = true;
                        _idx = 0;
                        i = offset + length;
                    }

                    i += GetSequence().Length;
                }
            }

            return maxIndex == offset + length;
        }

        private void ResetState()
        {
            if (_idx > 0)
            {
                Writer.Write(GetSequence(), 0, _idx);
                _idx = 0;
            }

            _inSequence = false;
        }

    }
}
