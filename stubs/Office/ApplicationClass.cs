// Stand-in for the Office object model (Excel application) for this build: an in-memory
// spreadsheet application with workbooks, the active objects and the application events.
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public partial class ApplicationClass : Application
    {
        private static ApplicationClass current;
        internal WorkbookClass activeWorkbook;
        internal object clipboard;
        private readonly WorkbooksClass workbooks;
        private readonly CommandBarsClass commandBars = new CommandBarsClass();
        private readonly FileDialogs fileDialogs = new FileDialogs();

        public ApplicationClass()
        {
            workbooks = new WorkbooksClass(this);
            if (current == null)
                current = this;
            DisplayAlerts = true;
            EnableEvents = true;
            ScreenUpdating = true;
            ReferenceStyle = XlReferenceStyle.xlA1;
            Cursor = XlMousePointer.xlDefault;
        }

        /// <summary>The application the add-in core and the host share: the first one created, else a new one with one empty workbook.</summary>
        public static ApplicationClass Current
        {
            get
            {
                if (current == null)
                    new ApplicationClass().Workbooks.Add();
                return current;
            }
        }

        public string _Default { get { return "Microsoft Excel"; } }
        public string Name { get { return "Microsoft Excel"; } }
        public string Version { get { return "16.0"; } }
        public bool DisplayAlerts { get; set; }
        public bool EnableEvents { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool ShowStartupDialog { get; set; }
        public bool Visible { get; set; }
        public object StatusBar { get; set; }
        public XlMousePointer Cursor { get; set; }
        public XlReferenceStyle ReferenceStyle { get; set; }
        public Workbooks Workbooks { get { return workbooks; } }
        public Workbook ActiveWorkbook { get { return activeWorkbook; } }
        public object ActiveSheet { get { return activeWorkbook == null ? null : activeWorkbook.activeSheet; } }
        public Sheets Sheets { get { return activeWorkbook == null ? null : activeWorkbook.Sheets; } }
        public Sheets Worksheets { get { return Sheets; } }
        public Range ActiveCell { get { return activeWorkbook == null ? null : activeWorkbook.activeSheet.activeCell; } }
        public object Selection { get { return activeWorkbook == null ? null : activeWorkbook.activeSheet.selection; } }
        public Range Cells { get { return activeWorkbook == null ? null : activeWorkbook.activeSheet.Cells; } }
        public CommandBars CommandBars { get { return commandBars; } }

        /// <summary>Application.FileDialog[type], reachable by name for late-bound callers too.</summary>
        public FileDialogs FileDialog { get { return fileDialogs; } }

        Microsoft.Office.Core.FileDialog _Application.this[MsoFileDialogType fileDialogType]
        {
            get { return fileDialogs[fileDialogType]; }
        }

        public event AppEvents_SheetActivateEventHandler SheetActivate;
        public event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
        public event AppEvents_SheetChangeEventHandler SheetChange;
        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;
        public event AppEvents_SheetBeforeDoubleClickEventHandler SheetBeforeDoubleClick;
        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_WindowActivateEventHandler WindowActivate;

        internal void OnSheetActivate(WorksheetClass oldSheet, WorksheetClass sheet)
        {
            if (oldSheet != null)
                Raise(SheetDeactivate, oldSheet);
            Raise(SheetActivate, sheet);
        }

        internal void OnWorkbookActivate(WorkbookClass workbook)
        {
            Raise(WorkbookActivate, workbook);
            Raise(WindowActivate, workbook, workbook.window);
        }

        internal void OnSheetChange(WorksheetClass sheet, Range target)
        {
            Raise(SheetChange, sheet, target);
        }

        internal void OnSheetSelectionChange(WorksheetClass sheet, Range target)
        {
            Raise(SheetSelectionChange, sheet, target);
        }

        /// <summary>Raises SheetBeforeDoubleClick on the target's sheet, as a double-click on a cell does; returns the Cancel flag.</summary>
        public bool DoubleClick(Range target)
        {
            target.Select();
            object[] args = { ((RangeClass)target).sheet, target, false };
            Raise(SheetBeforeDoubleClick, args);
            return (bool)args[2];
        }

        /// <summary>
        /// Calls each handler of an event (when EnableEvents is on) as a separate event sink: an
        /// exception in one handler goes back to the application, as through COM, and stops neither
        /// the other handlers nor the call that raised the event.
        /// </summary>
        private void Raise(Delegate handlers, params object[] args)
        {
            if (!EnableEvents || handlers == null)
                return;
            foreach (Delegate handler in handlers.GetInvocationList())
            {
                try
                {
                    handler.DynamicInvoke(args);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    System.Diagnostics.Trace.WriteLine("Excel event handler failed: " + e.InnerException);
                }
            }
        }

        /// <summary>Text of a raised error the way Excel raises it through COM.</summary>
        internal static COMException Error(string message)
        {
            return new COMException(message, unchecked((int)0x800A03EC));
        }

        internal static bool IsMissing(object value)
        {
            return value == null || value is System.Reflection.Missing;
        }
    }

    public partial class WindowClass : Window
    {
        internal WindowClass(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; set; }
    }
}
