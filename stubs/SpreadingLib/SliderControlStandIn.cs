// Stand-in for the native slider control (outside code that can't be had here): a managed connection point
// container. As the runtime does for the real control, its events are handed to SpreadingLib's own event provider,
// which advises one sink per handler on the control's connection point; RaiseScroll/RaiseChange fire the control's
// events to every advised sink.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace SpreadingLib
{
    public sealed class SliderControlStandIn : SliderATL, IConnectionPointContainer, IConnectionPoint, IDisposable
    {
        private static readonly Guid EventsIid = typeof(_ISliderATLEvents).GUID;
        private readonly Dictionary<int, _ISliderATLEvents> sinks = new Dictionary<int, _ISliderATLEvents>();
        private readonly _ISliderATLEvents_EventProvider provider;
        private int nextCookie = 1;

        public SliderControlStandIn()
        {
            provider = new _ISliderATLEvents_EventProvider(this);
        }

        public int AdvisedSinks { get { return sinks.Count; } }

        public void RaiseScroll(int position)
        {
            foreach (_ISliderATLEvents sink in new List<_ISliderATLEvents>(sinks.Values)) sink.Scroll(this, position);
        }

        public void RaiseChange(int position)
        {
            foreach (_ISliderATLEvents sink in new List<_ISliderATLEvents>(sinks.Values)) sink.Change(this, position);
        }

        public event _ISliderATLEvents_ScrollEventHandler Scroll
        {
            add { provider.Scroll += value; }
            remove { provider.Scroll -= value; }
        }

        public event _ISliderATLEvents_ChangeEventHandler Change
        {
            add { provider.Change += value; }
            remove { provider.Change -= value; }
        }

        public void Dispose()
        {
            provider.Dispose();
        }

        public void let_Font(stdole.IFontDisp ppFont) { }
        public void let_MouseIcon(stdole.IPictureDisp ppMouseIcon) { }
        public void let_Picture(stdole.IPictureDisp ppPicture) { }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// An interface ID other than the slider events gives a null connection point here with no
        /// error, whereas a standard COM container fails the call with CONNECT_E_NOCONNECTION.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == EventsIid ? this : null;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = EventsIid;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            sinks.Add(pdwCookie, (_ISliderATLEvents)pUnkSink);
        }

        /// <summary>
        /// An unknown cookie is silently ignored here, where a standard COM connection point
        /// reports CONNECT_E_NOCONNECTION.
        /// </summary>
        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
