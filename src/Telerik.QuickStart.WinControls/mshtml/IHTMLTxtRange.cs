/*
 * Minimal COM declaration of the MSHTML text range, exposing only the range's read-only HTML
 * markup as a string.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("3050F220-98B5-11CF-BB82-00AA00BDCE0B"), TypeLibType(((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)))]
    public interface IHTMLTxtRange
    {

        [DispId(1003)]
        string htmlText
        { [return: MarshalAs(UnmanagedType.BStr)][DispId(1003)] get; }

    }
}
