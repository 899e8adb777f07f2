using System.Runtime.InteropServices;

// Note: HTML structures are specific to mshtml.dll, which contains
// the MSHTML html parser.
namespace mshtml
{
    /// <summary>
    /// The GUID identifies the MSHTML document interface. Only the selection member is declared
    /// here, so it is bound through IDispatch by its DispId rather than by vtable slot.
    /// </summary>
    [ComImport]
    [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        /// <summary>
        /// Read through DispId 1017 and marshalled as an interface pointer.
        /// </summary>
        [DispId(1017)]
        IHTMLSelectionObject selection
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1017)]
            get;
        }
    }
}
