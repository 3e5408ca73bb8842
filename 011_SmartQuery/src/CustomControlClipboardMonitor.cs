using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Passes the clipboard contents that were read at the moment the change was reported.
    /// </summary>
    public class ClipboardChangedEventArgs : EventArgs
    {
        public readonly IDataObject DataObject;

        public ClipboardChangedEventArgs(IDataObject dataObject)
        {
            DataObject = dataObject;
        }
    }


    /// <summary>
    /// A hidden control that joins the Win32 clipboard viewer chain and raises ClipboardChanged.
    /// </summary>
    [DefaultEvent("ClipboardChanged")]
    public class CustomControlClipboardMonitor : Control
    {
        private IntPtr _nextClipboardViewer;
        private bool _fPluggedIn;
        public event EventHandler<ClipboardChangedEventArgs> ClipboardChanged;
        private System.ComponentModel.IContainer components;

        public CustomControlClipboardMonitor()
        {
            InitializeComponent();
            Visible = false;
            _nextClipboardViewer = (IntPtr) 0;
        }
        #region

        [DllImport("User32.dll")]
        private static extern int SetClipboardViewer(int hWndNewViewer);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        #endregion // Win32

        // plug into the clipboard chain upon first need
        //
        internal void PlugIn()
        {
            // Joins only once. SetClipboardViewer returns the next viewer in the chain, which is
            // zero when this window is the first viewer, so the join is kept in its own flag.
            if (!_fPluggedIn)
            {
                try
                {
                    _nextClipboardViewer = (IntPtr)SetClipboardViewer((int)this.Handle);
                    _fPluggedIn = true;
                }
                catch (EntryPointNotFoundException)
                {
                    // No user32 clipboard chain in this runtime: the pane works without clipboard notices.
                }
            }
        }

        private void Unplug()
        {
            try
            {
                // Leaves the chain only when a next viewer was recorded, so a window that was
                // first in the chain is never removed here.
                if (_nextClipboardViewer != System.IntPtr.Zero)
                {
                        ChangeClipboardChain(Handle, _nextClipboardViewer);
                        _nextClipboardViewer = System.IntPtr.Zero;
                        _fPluggedIn = false;
                }
            }
            catch (Exception)
            {
                // ignore
            }
	    }

        protected override void Dispose(bool disposing)
        {
            // Unplug runs before base.Dispose, because the handle it needs is destroyed there.
            Unplug();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnClipboardChanged()
        {
            // This method simply is a OnChange event wrapper                               
            try
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                if (ClipboardChanged != null)
                {
                    ClipboardChanged(this, new ClipboardChangedEventArgs(dataObject));
                }
            }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView(e.Message);
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x308: //(from WINUSER.H) WM_DRAWCLIPBOARD
                    OnClipboardChanged();
                    // The message must go on to the next viewer, or the windows later in the chain
                    // stop getting notices.
                    SendMessage(_nextClipboardViewer, m.Msg, m.WParam, m.LParam); 
                    break;

                // A viewer is leaving. If it is our next viewer, we link to its successor;
                // otherwise we pass the notice along.
                case 0x30D: //(from WINUSER.H) WM_CHANGECBCHAIN
                    // When another window is closed, it calls this function set a new _nextClipboardViewer
                    if (m.WParam == _nextClipboardViewer)
                    {
                        // If the next window is closing, update this window
                        _nextClipboardViewer = m.LParam;
                    }
                    else
                    {
                        // Otherwize, send the message to next chain
                        SendMessage(_nextClipboardViewer, m.Msg, m.WParam, m.LParam);
                    }
                    break;

                // Leave the chain before the handle is gone, so the chain does not keep a dead
                // window.
                case 0x2: // WM_DESTROY
                    // remove parent window from chain
                    Unplug();
                    base.WndProc(ref m);
                    break;

                default: // Let the base handle the
                    // message normally
                    base.WndProc(ref m);
                    break;
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
