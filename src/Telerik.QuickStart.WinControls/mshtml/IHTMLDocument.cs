using System.Runtime.InteropServices;

// Note: HTML structures are specific to mshtml.dll, which contains
// the MSHTML html parser.
namespace mshtml
{
    /// <summary>
    /// The base MSHTML document interface that IHTMLDocument2 extends. Only its script member.
    /// </summary>
    [ComImport]
    [Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IHTMLDocument
    {
        [DispId(1001)]
        object Script
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(1001)]
            get;
        }
    }
}
