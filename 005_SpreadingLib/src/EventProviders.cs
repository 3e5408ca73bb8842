/*
 * Adapts COM connection-point events to .NET events for several control event interfaces. Each
 * provider holds a weak reference to the COM object passed to its constructor. When a handler is
 * added and no connection point is held yet, Init asks that object for a connection point
 * identified by a fixed GUID. Every added handler gets its own sink helper, which is advised on
 * that connection point and stored in a list together with its cookie. Removing a handler
 * unadvises the matching sink; once the list empties, the connection point is released and both
 * fields return to null, so the next add starts over. Dispose runs Cleanup and then suppresses
 * finalization.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
#pragma warning disable 108

namespace SpreadingLib {
	internal sealed partial class _ITPCtrlEvents_EventProvider : _ITPCtrlEvents_Event, System.IDisposable {
		// Attributes

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per added handler, across every event of this provider; null until
		/// Init runs and again after the last handler is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// A null value marks the provider as not yet connected, and the event add accessors test
		/// it to decide whether Init must run first.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Builds the GUID from the byte table and looks up the matching connection point on the
		/// weakly held container. It then stores that point and starts a fresh, empty sink list;
		/// both fields are set together, which keeps them in step with the remove path that nulls
		/// them together.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			System.Guid g;
			// Guid(byte[]) accepts only an array of exactly 16 bytes.
			System.Byte[] pBytes = new System.Byte[16];
			pBytes[0] = 0xe3;
			pBytes[1] = 0xa8;
			pBytes[2] = 0x93;
			pBytes[3] = 0xa9;
			pBytes[4] = 0x2e;
			pBytes[5] = 0x35;
			pBytes[6] = 0xf4;
			pBytes[7] = 0x49;
			pBytes[8] = 0x85;
			pBytes[9] = 0xee;
			pBytes[10] = 0x5;
			pBytes[11] = 0x50;
			pBytes[12] = 0x7a;
			pBytes[13] = 0xc9;
			pBytes[14] = 0x64;
			pBytes[15] = 0x2e;
			g = new System.Guid(pBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// The cast throws InvalidCastException when the object does not implement
		/// IConnectionPointContainer, so a wrong object fails here rather than on the first
		/// subscription. The weak reference, with resurrection tracking off, does not keep the
		/// container alive, and no COM call happens until Init runs.
		/// </summary>
		public _ITPCtrlEvents_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Cleanup runs before SuppressFinalize, so finalization is only skipped after Cleanup has
		/// returned without throwing.
		/// </summary>
		public void Dispose() {
			Cleanup();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _IDataSourceManagerCtrlEvents_EventProvider : _IDataSourceManagerCtrlEvents_Event, System.IDisposable {
		// Attributes

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Shared by all events of this provider, one entry per added handler; null before Init and
		/// after the last removal.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Same lookup as the other providers, differing only in the 16 GUID bytes, which select
		/// this interface's connection point.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			System.Guid g;
			System.Byte[] pBytes = new System.Byte[16];
			pBytes[0] = 0x82;
			pBytes[1] = 0x5a;
			pBytes[2] = 0xc6;
			pBytes[3] = 0xd7;
			pBytes[4] = 0xc3;
			pBytes[5] = 0x2a;
			pBytes[6] = 0xb3;
			pBytes[7] = 0x42;
			pBytes[8] = 0xae;
			pBytes[9] = 0xee;
			pBytes[10] = 0x50;
			pBytes[11] = 0x8d;
			pBytes[12] = 0xfa;
			pBytes[13] = 0x93;
			pBytes[14] = 0x14;
			pBytes[15] = 0x50;
			g = new System.Guid(pBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// No COM call is made here; the container is only cast and weakly referenced until a
		/// handler is added.
		/// </summary>
		public _IDataSourceManagerCtrlEvents_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Cleanup runs first, and finalization is suppressed only once it has returned.
		/// </summary>
		public void Dispose() {
			Cleanup();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _ISliderContainerEvents_EventProvider : _ISliderContainerEvents_Event, System.IDisposable {
		// Attributes

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Entries are added per subscription; the list is replaced whenever Init runs again.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Resolves this provider's connection point from its own GUID bytes and resets the sink
		/// list to empty.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			System.Guid g;
			System.Byte[] pBytes = new System.Byte[16];
			pBytes[0] = 0xc8;
			pBytes[1] = 0xd9;
			pBytes[2] = 0x5a;
			pBytes[3] = 0x2a;
			pBytes[4] = 0xf4;
			pBytes[5] = 0x9d;
			pBytes[6] = 0xcf;
			pBytes[7] = 0x46;
			pBytes[8] = 0xa3;
			pBytes[9] = 0x30;
			pBytes[10] = 0xf8;
			pBytes[11] = 0xb4;
			pBytes[12] = 0x30;
			pBytes[13] = 0x1f;
			pBytes[14] = 0x4e;
			pBytes[15] = 0xd;
			g = new System.Guid(pBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Fails with InvalidCastException right away if the object lacks
		/// IConnectionPointContainer.
		/// </summary>
		public _ISliderContainerEvents_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}

		public void Dispose() {
			Cleanup();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _ISliderATLEvents_EventProvider : _ISliderATLEvents_Event, System.IDisposable {
		// Attributes

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Mixed list: a sink here may carry a Scroll delegate or a Change delegate, with the other
		/// left null.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs lazily from the add accessors whenever m_ConnectionPoint is null, including after a
		/// full unsubscribe.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			System.Guid g;
			System.Byte[] pBytes = new System.Byte[16];
			pBytes[0] = 0xc;
			pBytes[1] = 0xde;
			pBytes[2] = 0xf7;
			pBytes[3] = 0xea;
			pBytes[4] = 0x1c;
			pBytes[5] = 0x64;
			pBytes[6] = 0xad;
			pBytes[7] = 0x42;
			pBytes[8] = 0x95;
			pBytes[9] = 0x60;
			pBytes[10] = 0x3f;
			pBytes[11] = 0xda;
			pBytes[12] = 0xd;
			pBytes[13] = 0xbb;
			pBytes[14] = 0x17;
			pBytes[15] = 0x10;
			g = new System.Guid(pBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Synchronized accessors lock on this provider instance, so adds and removes of Scroll and
		/// Change serialize with each other.
		/// </summary>
		public event _ISliderATLEvents_ScrollEventHandler Scroll {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				if (m_ConnectionPoint == null)
					Init();

				// A new sink per add, even for a delegate already added: adding the same handler
				// twice gives two Advise calls and two cookies.
				_ISliderATLEvents_SinkHelper sinkHelper = new _ISliderATLEvents_SinkHelper();
				System.Int32 cookie = 0;
				// The cookie returned by Advise is kept on the sink because Unadvise needs it to
				// detach exactly this sink.
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ScrollDelegate = value;

				m_aEventSinkHelpers.Add(sinkHelper);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				// A null list means nothing was added or everything was removed, so the remove
				// does nothing.
				if (m_aEventSinkHelpers != null){
					// The count is read before removal; breaking right after RemoveAt keeps the
					// loop from indexing past the shortened list.
					System.Int32 numEventSinkHelpers = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEventSinkHelpers; i++) {
						_ISliderATLEvents_SinkHelper sinkHelper = (_ISliderATLEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Sinks created for Change have a null Scroll delegate and are skipped.
						// Delegate Equals matches on target and method, so an equivalent new
						// delegate also matches.
						if (null != sinkHelper.m_ScrollDelegate && sinkHelper.m_ScrollDelegate.Equals(value)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Compares the count from before removal, so a value of 1 means the
							// list is now empty. With one Scroll and one Change sink, removing
							// Scroll sees 2 and keeps the connection point for Change.
							if (numEventSinkHelpers <= 1){
								// ReleaseComObject applies only to a runtime callable wrapper,
								// hence the IsComObject check.
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint))
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Only the first matching sink is removed, so a handler added twice
							// needs two removes.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as Scroll, but the delegate is stored in m_ChangeDelegate; both events
		/// share one list and one connection point.
		/// </summary>
		public event _ISliderATLEvents_ChangeEventHandler Change {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				if (m_ConnectionPoint == null)
					Init();

				_ISliderATLEvents_SinkHelper sinkHelper = new _ISliderATLEvents_SinkHelper();
				System.Int32 cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ChangeDelegate = value;

				m_aEventSinkHelpers.Add(sinkHelper);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (m_aEventSinkHelpers != null){
					System.Int32 numEventSinkHelpers = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEventSinkHelpers; i++) {
						_ISliderATLEvents_SinkHelper sinkHelper = (_ISliderATLEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Scroll sinks have a null Change delegate and never match here.
						if (null != sinkHelper.m_ChangeDelegate && sinkHelper.m_ChangeDelegate.Equals(value)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// The connection point is dropped only when no sink of either event
							// remains.
							if (numEventSinkHelpers <= 1){
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint))
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The container is held weakly; the connection point is looked up on the first add.
		/// </summary>
		public _ISliderATLEvents_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Finalization is suppressed only after Cleanup has returned.
		/// </summary>
		public void Dispose() {
			Cleanup();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _ISVSpreadSheetCtlEvents_EventProvider : _ISVSpreadSheetCtlEvents_Event, System.IDisposable {
		// Attributes

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// One entry per ClickIn or ClickOut subscription, sharing a single connection point.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only when m_ConnectionPoint is null, so a live connection is not replaced while
		/// sinks are advised.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			System.Guid g;
			System.Byte[] pBytes = new System.Byte[16];
			pBytes[0] = 0x6;
			pBytes[1] = 0xee;
			pBytes[2] = 0x85;
			pBytes[3] = 0x28;
			pBytes[4] = 0x6b;
			pBytes[5] = 0xa2;
			pBytes[6] = 0xd1;
			pBytes[7] = 0x11;
			pBytes[8] = 0xb4;
			pBytes[9] = 0x9b;
			pBytes[10] = 0x0;
			pBytes[11] = 0xc0;
			pBytes[12] = 0x4f;
			pBytes[13] = 0x98;
			pBytes[14] = 0xef;
			pBytes[15] = 0xe0;
			g = new System.Guid(pBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Locks on the provider instance, as ClickOut does, so the shared list is not changed by
		/// two threads at once.
		/// </summary>
		public event _ISVSpreadSheetCtlEvents_ClickInEventHandler ClickIn {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				if (m_ConnectionPoint == null)
					Init();

				// Each add advises a separate sink, so one COM event reaches each subscribed
				// handler through its own sink.
				_ISVSpreadSheetCtlEvents_SinkHelper sinkHelper = new _ISVSpreadSheetCtlEvents_SinkHelper();
				System.Int32 cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ClickInDelegate = value;

				m_aEventSinkHelpers.Add(sinkHelper);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (m_aEventSinkHelpers != null){
					System.Int32 numEventSinkHelpers = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEventSinkHelpers; i++) {
						_ISVSpreadSheetCtlEvents_SinkHelper sinkHelper = (_ISVSpreadSheetCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						// ClickOut sinks carry a null ClickIn delegate and are passed over.
						if (null != sinkHelper.m_ClickInDelegate && sinkHelper.m_ClickInDelegate.Equals(value)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// With a single remaining sink, this removal empties the list, so the
							// connection point is released and the next add calls Init again.
							if (numEventSinkHelpers <= 1){
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint))
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add and remove pattern as ClickIn, storing into m_ClickOutDelegate on a sink of its
		/// own.
		/// </summary>
		public event _ISVSpreadSheetCtlEvents_ClickOutEventHandler ClickOut {
			[MethodImpl(MethodImplOptions.Synchronized)] add {
				if (m_ConnectionPoint == null)
					Init();

				_ISVSpreadSheetCtlEvents_SinkHelper sinkHelper = new _ISVSpreadSheetCtlEvents_SinkHelper();
				System.Int32 cookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ClickOutDelegate = value;

				m_aEventSinkHelpers.Add(sinkHelper);
			}
			[MethodImpl(MethodImplOptions.Synchronized)] remove {
				if (m_aEventSinkHelpers != null){
					System.Int32 numEventSinkHelpers = m_aEventSinkHelpers.Count;
					for (int i = 0; i < numEventSinkHelpers; i++) {
						_ISVSpreadSheetCtlEvents_SinkHelper sinkHelper = (_ISVSpreadSheetCtlEvents_SinkHelper)m_aEventSinkHelpers[i];
						// If no sink holds an equal ClickOut delegate, the loop ends and nothing
						// changes.
						if (null != sinkHelper.m_ClickOutDelegate && sinkHelper.m_ClickOutDelegate.Equals(value)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Uses the pre-removal count, so sinks still held for ClickIn keep the
							// connection point alive.
							if (numEventSinkHelpers <= 1){
								if (System.Runtime.InteropServices.Marshal.IsComObject(m_ConnectionPoint))
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Cast and weak reference only; the COM lookup waits for the first subscription.
		/// </summary>
		public _ISVSpreadSheetCtlEvents_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Cleanup runs before finalization is suppressed.
		/// </summary>
		public void Dispose() {
			Cleanup();
			System.GC.SuppressFinalize(this);
		}
	}

	internal sealed partial class _ISVEmbeddedBrowserCtlEvents_EventProvider : _ISVEmbeddedBrowserCtlEvents_Event, System.IDisposable {
		// Attributes

		private System.WeakReference m_wkConnectionPointContainer;
		/// <summary>
		/// Sink list for this interface; null until Init runs.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Resolves this interface's connection point from its GUID bytes and starts an empty sink
		/// list.
		/// </summary>
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
			System.Guid g;
			System.Byte[] pBytes = new System.Byte[16];
			pBytes[0] = 0xd1;
			pBytes[1] = 0xdc;
			pBytes[2] = 0xb6;
			pBytes[3] = 0xe9;
			pBytes[4] = 0x80;
			pBytes[5] = 0xd;
			pBytes[6] = 0xac;
			pBytes[7] = 0x41;
			pBytes[8] = 0xb5;
			pBytes[9] = 0x71;
			pBytes[10] = 0xc1;
			pBytes[11] = 0x9a;
			pBytes[12] = 0xd4;
			pBytes[13] = 0xc0;
			pBytes[14] = 0x61;
			pBytes[15] = 0x4a;
			g = new System.Guid(pBytes);
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out cp);
			m_ConnectionPoint = cp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// The cast rejects objects without IConnectionPointContainer before any event can be
		/// added.
		/// </summary>
		public _ISVEmbeddedBrowserCtlEvents_EventProvider(object container) {
			m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
		}

		/// <summary>
		/// Releases through Cleanup, then stops the finalizer from running for this provider.
		/// </summary>
		public void Dispose() {
			Cleanup();
			System.GC.SuppressFinalize(this);
		}
	}
}
