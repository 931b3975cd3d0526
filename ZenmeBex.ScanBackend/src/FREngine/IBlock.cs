/*
 * Gives the common COM view of a layout block: its kind and layer, an editable name and
 * description, and conversions to the typed text or barcode interfaces.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{
    [ComImport, Guid("12001011-0000-1056-976E-008048D53AE3"), TypeIdentifier]
    public interface IBlock
    {
        [DispId(2)]
        BlockTypeEnum Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        /// <summary>
        /// Name and Description are read-write; each setter passes the managed string in as a BSTR,
        /// and each getter marshals a BSTR back.
        /// </summary>
        [DispId(6)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(7)]
        string Description { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        /// <summary>
        /// Read-only, unlike Name and Description.
        /// </summary>
        [DispId(8)]
        BlockLayerTypeEnum BlockLayerType { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Each conversion returns a typed interface marshaled as a COM interface pointer; Type
        /// shows which block kind the block is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ITextBlock GetAsTextBlock();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IBarcodeBlock GetAsBarcodeBlock();
    }
}
