// Stand-in declarations for the add-in core's event interfaces (the type library's
// _ISVConnOfficeEvents* / _ISVConnectorEvents* source interfaces), their tlbimp-style
// delegates and _Event interfaces, and the field half of 009's partial sink helpers.
// DispIds follow the blocks 009 names (events 1-8, 9-12, 13, 14-15, 16, 17-23, 24, 25).
namespace Oracle.SmartView.Interop.SVRC
{
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _ISVConnOfficeEvents
    {
        [DispId(1)] void OfficeAppClosing();
        [DispId(2)] void Zoom(bool a, int b, int c, string d, string e);
        [DispId(3)] void RefreshOperation(bool a, string b, string c);
        [DispId(4)] void DoubleClick(bool a, object b);
        [DispId(5)] void WriteBack(string a, string b);
        [DispId(6)] void Pivot(string a, string b);
        [DispId(7)] void KeepOnly(string a, string b);
        [DispId(8)] void RemoveOnly(string a, string b);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _ISVConnOfficeEvents5
    {
        [DispId(16)] void AfterSaveAdhocAsForm(object source, SVGrid grid, string name);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _ISVConnOfficeEvents6
    {
        [DispId(17)] void AfterCommentThreadAdded(SVCommentThread thread);
        [DispId(18)] void BeforeCommentThreadDeleted(SVCommentThread thread);
        [DispId(19)] void AfterCommentAdded(SVComment comment);
        [DispId(20)] void AfterCommentModified(SVComment comment);
        [DispId(21)] void BeforeCommentDeleted(SVComment comment);
        [DispId(22)] void AfterCommentLocked(SVComment comment);
        [DispId(23)] void CommentPopupOpened(SVCommentThread thread, bool flag);
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _ISVConnectorEvents { }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _ISVConnectorEventsEx { }

    public partial interface SVComment { }
    public partial interface SVCommentThread { }

    public delegate void _ISVConnOfficeEvents_OfficeAppClosingEventHandler();
    public delegate void _ISVConnOfficeEvents_ZoomEventHandler(bool a, int b, int c, string d, string e);
    public delegate void _ISVConnOfficeEvents_RefreshOperationEventHandler(bool a, string b, string c);
    public delegate void _ISVConnOfficeEvents_DoubleClickEventHandler(bool a, object b);
    public delegate void _ISVConnOfficeEvents_WriteBackEventHandler(string a, string b);
    public delegate void _ISVConnOfficeEvents_PivotEventHandler(string a, string b);
    public delegate void _ISVConnOfficeEvents_KeepOnlyEventHandler(string a, string b);
    public delegate void _ISVConnOfficeEvents_RemoveOnlyEventHandler(string a, string b);
    public delegate void _ISVConnOfficeEvents2_ExcelWorkbookActivateEventHandler(object a);
    public delegate void _ISVConnOfficeEvents2_ExcelWorksheetActivateEventHandler(object a);
    public delegate void _ISVConnOfficeEvents2_SecureOperationEventHandler(bool a);
    public delegate void _ISVConnOfficeEvents2_NewGridOperationEventHandler(object a, object b);
    public delegate void _ISVConnOfficeEvents3_BeforeRefreshOperationEventHandler(bool a);
    public delegate void _ISVConnOfficeEvents4_PasteOperationEventHandler();
    public delegate void _ISVConnOfficeEvents4_CopyOperationEventHandler();
    public delegate void _ISVConnOfficeEvents5_AfterSaveAdhocAsFormEventHandler(object source, SVGrid grid, string name);
    public delegate void _ISVConnOfficeEvents6_CommentThreadEventHandler(SVCommentThread thread);
    public delegate void _ISVConnOfficeEvents6_CommentEventHandler(SVComment comment);
    public delegate void _ISVConnOfficeEvents6_CommentPopupOpenedEventHandler(SVCommentThread thread, bool flag);
    public delegate void _ISVConnOfficeEvents7_CreateContextMenusEventHandler();
    public delegate void _ISVConnOfficeEvents8_DisconnectEventHandler();

    public partial interface _ISVConnOfficeEvents2_Event
    {
        event _ISVConnOfficeEvents2_ExcelWorkbookActivateEventHandler ExcelWorkbookActivate;
        event _ISVConnOfficeEvents2_ExcelWorksheetActivateEventHandler ExcelWorksheetActivate;
        event _ISVConnOfficeEvents2_SecureOperationEventHandler SecureOperation;
        event _ISVConnOfficeEvents2_NewGridOperationEventHandler NewGridOperation;
    }

    public partial interface _ISVConnOfficeEvents_Event
    {
        event _ISVConnOfficeEvents_RefreshOperationEventHandler RefreshOperation;
        event _ISVConnOfficeEvents_WriteBackEventHandler WriteBack;
        event _ISVConnOfficeEvents_DoubleClickEventHandler DoubleClick;
    }

    public partial interface _ISVConnOfficeEvents4_Event
    {
        event _ISVConnOfficeEvents4_PasteOperationEventHandler PasteOperation;
        event _ISVConnOfficeEvents4_CopyOperationEventHandler CopyOperation;
    }

    public partial interface _ISVConnOfficeEvents5_Event
    {
        event _ISVConnOfficeEvents5_AfterSaveAdhocAsFormEventHandler AfterSaveAdhocAsForm;
    }

    public partial interface _ISVConnOfficeEvents7_Event
    {
        event _ISVConnOfficeEvents7_CreateContextMenusEventHandler CreateContextMenus;
    }

    public sealed partial class _ISVConnectorEvents_SinkHelper { public int m_dwCookie; }
    public sealed partial class _ISVConnectorEventsEx_SinkHelper { public int m_dwCookie; }

    public sealed partial class _ISVConnOfficeEvents_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents_OfficeAppClosingEventHandler m_OfficeAppClosingDelegate;
        public _ISVConnOfficeEvents_ZoomEventHandler m_ZoomDelegate;
        public _ISVConnOfficeEvents_RefreshOperationEventHandler m_RefreshOperationDelegate;
        public _ISVConnOfficeEvents_DoubleClickEventHandler m_DoubleClickDelegate;
        public _ISVConnOfficeEvents_WriteBackEventHandler m_WriteBackDelegate;
        public _ISVConnOfficeEvents_PivotEventHandler m_PivotDelegate;
        public _ISVConnOfficeEvents_KeepOnlyEventHandler m_KeepOnlyDelegate;
        public _ISVConnOfficeEvents_RemoveOnlyEventHandler m_RemoveOnlyDelegate;
    }

    public sealed partial class _ISVConnOfficeEvents2_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents2_ExcelWorkbookActivateEventHandler m_ExcelWorkbookActivateDelegate;
        public _ISVConnOfficeEvents2_ExcelWorksheetActivateEventHandler m_ExcelWorksheetActivateDelegate;
        public _ISVConnOfficeEvents2_SecureOperationEventHandler m_SecureOperationDelegate;
        public _ISVConnOfficeEvents2_NewGridOperationEventHandler m_NewGridOperationDelegate;
    }

    public sealed partial class _ISVConnOfficeEvents3_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents3_BeforeRefreshOperationEventHandler m_BeforeRefreshOperationDelegate;
    }

    public sealed partial class _ISVConnOfficeEvents4_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents4_PasteOperationEventHandler m_PasteOperationDelegate;
        public _ISVConnOfficeEvents4_CopyOperationEventHandler m_CopyOperationDelegate;
    }

    public sealed partial class _ISVConnOfficeEvents5_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents5_AfterSaveAdhocAsFormEventHandler m_AfterSaveAdhocAsFormDelegate;
    }

    public sealed partial class _ISVConnOfficeEvents6_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents6_CommentThreadEventHandler m_AfterCommentThreadAddedDelegate;
        public _ISVConnOfficeEvents6_CommentThreadEventHandler m_BeforeCommentThreadDeletedDelegate;
        public _ISVConnOfficeEvents6_CommentEventHandler m_AfterCommentAddedDelegate;
        public _ISVConnOfficeEvents6_CommentEventHandler m_AfterCommentModifiedDelegate;
        public _ISVConnOfficeEvents6_CommentEventHandler m_BeforeCommentDeletedDelegate;
        public _ISVConnOfficeEvents6_CommentEventHandler m_AfterCommentLockedDelegate;
        public _ISVConnOfficeEvents6_CommentPopupOpenedEventHandler m_CommentPopupOpenedDelegate;
    }

    public sealed partial class _ISVConnOfficeEvents7_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents7_CreateContextMenusEventHandler m_CreateContextMenusDelegate;
    }

    public sealed partial class _ISVConnOfficeEvents8_SinkHelper
    {
        public int m_dwCookie;
        public _ISVConnOfficeEvents8_DisconnectEventHandler m_DisconnectDelegate;
    }
}
