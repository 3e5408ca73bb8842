/*
 * Receives calls from two Smart View COM event interfaces and hands each one to a matching
 * delegate field, passing its arguments through unchanged. Any event whose delegate is null is
 * dropped without effect.
 */
namespace Oracle.SmartView.Interop.SVRC
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _ISVConnOfficeEvents2_SinkHelper : _ISVConnOfficeEvents2
    {
        // Methods
        internal _ISVConnOfficeEvents2_SinkHelper()
        {
            // A new sink starts with a zero cookie and no handlers, so nothing is forwarded until
            // a delegate is assigned.
            this.m_dwCookie = 0;
            this.m_ExcelWorkbookActivateDelegate = null;
            this.m_ExcelWorksheetActivateDelegate = null;
            this.m_SecureOperationDelegate = null;
            this.m_NewGridOperationDelegate = null;
        }

        public void ExcelWorkbookActivate(object workbook)
        {
            // The null check makes an unhandled event a silent no-op instead of throwing
            // NullReferenceException back to the caller.
            if (this.m_ExcelWorkbookActivateDelegate != null)
            {
                this.m_ExcelWorkbookActivateDelegate(workbook);
            }
        }

        public void ExcelWorksheetActivate(object worksheet)
        {
            if (this.m_ExcelWorksheetActivateDelegate != null)
            {
                this.m_ExcelWorksheetActivateDelegate(worksheet);
            }
        }

        public void NewGridOperation(object worksheet, object NewGrid)
        {
            if (this.m_NewGridOperationDelegate != null)
            {
                // Both arguments are forwarded in their received order.
                this.m_NewGridOperationDelegate(worksheet, NewGrid);
            }
        }

        public void SecureOperation(bool SecureAll)
        {
            if (this.m_SecureOperationDelegate != null)
            {
                // The flag is passed on as is.
                this.m_SecureOperationDelegate(SecureAll);
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _ISVConnOfficeEvents3_SinkHelper : _ISVConnOfficeEvents3
    {
        // Methods
        internal _ISVConnOfficeEvents3_SinkHelper()
        {
            // Same starting state as the first helper: zero cookie, no handler.
            this.m_dwCookie = 0;
            this.m_BeforeRefreshOperationDelegate = null;
        }

        public void BeforeRefreshOperation(bool fRefreshAll)
        {
            // As above, an unset delegate simply drops the call.
            if (this.m_BeforeRefreshOperationDelegate != null)
            {
                this.m_BeforeRefreshOperationDelegate(fRefreshAll);
            }
        }
    }
}
