/*
 * A browser control that swallows the WM_IME_SETCONTEXT message, skipping base handling, and
 * raises CopyRequested in its place.
 */
using System;
using System.Windows.Forms;

namespace Telerik.QuickStart.WinControls
{
    public class CodePreviewWebBrowser : System.Windows.Forms.WebBrowser
    {
        public const int WM_IME_SETCONTEXT = 0x281;

        protected override void WndProc(ref Message m)
        {

            if (m.Msg == WM_IME_SETCONTEXT)
            {
                // The result is ignored, so the message is dropped even when no handler is
                // attached.
                OnCopyRequested();
            }
            else
                base.WndProc(ref m);
        }

        public event EventHandler CopyRequested;
        /// <summary>
        /// Returns true only if a handler was attached and invoked.
        /// </summary>
        public bool OnCopyRequested()
        {
            if (CopyRequested != null)
            {
                CopyRequested(this, EventArgs.Empty);
                return true;
            }
            return false;
        }
    }
}
