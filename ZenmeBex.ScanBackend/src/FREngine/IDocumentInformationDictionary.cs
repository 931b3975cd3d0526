/*
 * Holds name-value metadata entries that can be counted, read by index through Item, created
 * through AddNew, and walked with foreach since the interface derives from IEnumerable.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{
    [DefaultMember("Value"), Guid("1200102B-0000-1056-976E-008048D53AE3"), ComImport, TypeIdentifier]
    public interface IDocumentInformationDictionary : IEnumerable
    {
        [DispId(3)]
        int Count { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        IDocumentInformationDictionaryItem Item([In] int Index);
        /// <summary>
        /// Returns an IDocumentInformationDictionaryItem whose Name and Value can then be set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        IDocumentInformationDictionaryItem AddNew();
    }
}
