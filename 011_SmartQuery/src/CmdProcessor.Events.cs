using System;
using System.Runtime.InteropServices.ComTypes;
using Oracle.SmartView.Interop.SVRC;

namespace SmartQuery
{
    internal partial class CmdProcessor
    {
        // Advises the core's office events (workbook and sheet activation) to this processor's
        // sink; UnplugOfficeEvents undoes it with the cookie kept here.
        internal void PlugOfficeEvents()
        {
            if (_nSmartViewEvtCookie == 0)
            {
                IConnectionPointContainer connPointContainer = _svOffice as IConnectionPointContainer;
                if (connPointContainer != null)
                {
                    IConnectionPoint connPoint;
                    Guid riid = typeof(_ISVConnOfficeEvents2).GUID;
                    connPointContainer.FindConnectionPoint(ref riid, out connPoint);
                    connPoint.Advise(new ISVConnOfficeEvents2_Sink(this), out _nSmartViewEvtCookie);
                }
            }
        }
    }
}
