using System;
using System.Runtime.InteropServices;

// Note: HTML structures are specific to mshtml.dll, which contains
// the MSHTML html parser.
namespace mshtml
{
    /// <summary>
    /// The GUID and DispId must match the MSHTML type library, or COM binding fails.
    /// </summary>
    [ComImport, Guid("3050F25A-98B5-11CF-BB82-00AA00BDCE0B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IHTMLSelectionObject
    {
        /// <summary>
        /// The range comes back as a late-bound IDispatch object.
        /// </summary>
        [DispId(1001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object createRange();
    }
}
