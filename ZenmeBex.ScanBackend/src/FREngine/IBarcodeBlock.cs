/*
 * Exposes a recognized barcode block through COM dispatch ids, adding its symbology and decoded
 * text to the IBlock members.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{
    [ComImport, TypeIdentifier, Guid("1200100A-0000-1056-976E-008048D53AE3")]
    public interface IBarcodeBlock : IBlock
    {
        [DispId(52)]
        BarcodeTypeEnum BarcodeType { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }
        /// <summary>
        /// Read-only; the decoded text arrives as a BSTR and is marshaled to a managed string.
        /// </summary>
        [DispId(56)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
