// Stand-in declarations of the native grid/slider controls' type library (outside code that can't be had here):
// the coclass interfaces, the range/dependency objects and the event interfaces that SpreadingLib's own files use
// and no file holds. Declarations only, of the members the code uses.
using System.Runtime.InteropServices;

namespace SpreadingLib
{
    public interface CallbackInterface : ICallbackInterface { }
    public interface DataSourceManagerCtrl : IDataSourceManagerCtrl, _IDataSourceManagerCtrlEvents_Event { }
    public interface PlanningMemberSelection : IPlanningMemberSelection { }
    public interface SVEmbeddedBrowserCtl : ISVEmbeddedBrowserCtl, _ISVEmbeddedBrowserCtlEvents_Event { }
    public interface SVSpreadSheetCtl : ISVSpreadSheetCtl, _ISVSpreadSheetCtlEvents_Event { }
    public interface SliderATL : ISliderATL, _ISliderATLEvents_Event { }
    public interface SpreadingCell : ICell { }
    public interface SpreadingDataSource : ISLDataSource { }
    public interface TPCtrl : ITPCtrl, _ITPCtrlEvents_Event { }
    public interface SpreadingRange { }
    public interface SpreadingDependency { }

    // Outgoing (source) interfaces without methods, and their event interfaces.
    public interface _ITPCtrlEvents { }
    public interface _IDataSourceManagerCtrlEvents { }
    public interface _ISliderContainerEvents { }
    public interface _ISVEmbeddedBrowserCtlEvents { }

    [ComEventInterface(typeof(_ITPCtrlEvents), typeof(_ITPCtrlEvents_EventProvider))]
    public interface _ITPCtrlEvents_Event { }

    [ComEventInterface(typeof(_IDataSourceManagerCtrlEvents), typeof(_IDataSourceManagerCtrlEvents_EventProvider))]
    public interface _IDataSourceManagerCtrlEvents_Event { }

    [ComEventInterface(typeof(_ISliderContainerEvents), typeof(_ISliderContainerEvents_EventProvider))]
    public interface _ISliderContainerEvents_Event { }

    [ComEventInterface(typeof(_ISVEmbeddedBrowserCtlEvents), typeof(_ISVEmbeddedBrowserCtlEvents_EventProvider))]
    public interface _ISVEmbeddedBrowserCtlEvents_Event { }

    [ComEventInterface(typeof(_ISliderATLEvents), typeof(_ISliderATLEvents_EventProvider))]
    public interface _ISliderATLEvents_Event
    {
        event _ISliderATLEvents_ScrollEventHandler Scroll;
        event _ISliderATLEvents_ChangeEventHandler Change;
    }

    [ComEventInterface(typeof(_ISVSpreadSheetCtlEvents), typeof(_ISVSpreadSheetCtlEvents_EventProvider))]
    public interface _ISVSpreadSheetCtlEvents_Event
    {
        event _ISVSpreadSheetCtlEvents_ClickInEventHandler ClickIn;
        event _ISVSpreadSheetCtlEvents_ClickOutEventHandler ClickOut;
    }
}

namespace SpreadingLib
{
    // The controls' event members, which the runtime routes to the event providers.
    public partial class SVSpreadSheetCtlClass
    {
        public virtual extern event _ISVSpreadSheetCtlEvents_ClickInEventHandler ClickIn;
        public virtual extern event _ISVSpreadSheetCtlEvents_ClickOutEventHandler ClickOut;
    }

    public partial class SliderATLClass
    {
        public virtual extern event _ISliderATLEvents_ScrollEventHandler Scroll;
        public virtual extern event _ISliderATLEvents_ChangeEventHandler Change;
    }
}
