/*
 * Carries document metadata for the COM engine: author and creator strings plus a dictionary of
 * further name-value entries, all readable and writable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{
    [Guid("12001029-0000-1056-976E-008048D53AE3"), TypeIdentifier, ComImport]
    public interface IDocumentContentInfo
    {
        /// <summary>
        /// Both accessors marshal the dictionary as a COM interface pointer, not as a copy of its
        /// entries.
        /// </summary>
        [DispId(2)]
        IDocumentInformationDictionary DocumentInformationDictionary { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        /// <summary>
        /// Author and Creator cross as BSTR strings under dispatch ids 3 and 7.
        /// </summary>
        [DispId(3)]
        string Author { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(7)]
        string Creator { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
