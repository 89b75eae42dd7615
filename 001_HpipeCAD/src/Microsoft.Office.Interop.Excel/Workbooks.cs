/*
 * Declares the COM interface for Excel's collection of open workbooks, which can be walked through
 * IEnumerable and has an Add method that returns the new workbook as a Workbook interface.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Collection of all the Workbook objects currently open in Microsoft Excel.
    /// </summary>
    [ComImport, TypeIdentifier, DefaultMember("_Default"), Guid("000208DB-0000-0000-C000-000000000046")]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// LCIDConversion(1) makes the call pass a locale id as its second native argument, after
        /// Template.
        /// </summary>
        [LCIDConversion(1), DispId(0xb5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object Template);
    }
}
