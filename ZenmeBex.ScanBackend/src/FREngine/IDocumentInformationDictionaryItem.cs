/*
 * Represents one metadata entry as a name and a value, both read and written as BSTR strings
 * through COM dispatch ids 2 and 3.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{
    [Guid("1200102C-0000-1056-976E-008048D53AE3"), TypeIdentifier, ComImport]
    public interface IDocumentInformationDictionaryItem
    {
        [DispId(2)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        /// <summary>
        /// Value is writable like Name, so an entry can be changed in place.
        /// </summary>
        [DispId(3)]
        string Value { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
    }
}
