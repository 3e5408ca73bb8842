/*
 * Unhooks COM connection-point event sinks for six event-provider classes through one shared
 * helper. Each class's finalizer calls its private Cleanup, which takes the instance lock and
 * passes three things to EventProviderCleanup.Release: its connection point, its list of sink
 * helpers, and a lambda that casts a helper to the class's own type and reads m_dwCookie. Cleanup
 * then clears both fields, so any later Cleanup finds a null connection point and does nothing.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace SpreadingLib {
	// The cleanup that Dispose and the finalizer share: every advised sink is unadvised and the connection point is
	// released, so no event reaches a handler afterwards.
	internal static class EventProviderCleanup {
		/// <summary>
		/// Unadvise needs the connection point, so every cookie is handed back before the point
		/// itself is released.
		/// </summary>
		internal static void Release(IConnectionPoint connectionPoint, ArrayList sinkHelpers, Func<object, int> cookieOf) {
			// The field is null after an earlier Cleanup has cleared it, so a second call returns
			// here.
			if (connectionPoint == null)
				return;
			// Any exception from Unadvise, from the cast inside cookieOf or from ReleaseComObject
			// ends the work and is discarded, so Release never throws into its caller or a
			// finalizer.
			try {
				foreach (object sinkHelper in sinkHelpers)
					connectionPoint.Unadvise(cookieOf(sinkHelper));
				// Decrements the reference count of the runtime callable wrapper for the
				// connection point.
				Marshal.ReleaseComObject(connectionPoint);
			}
			catch (Exception) {
			}
		}
	}

	internal sealed partial class _ITPCtrlEvents_EventProvider {
		/// <summary>
		/// Runs on the finalizer thread, where an escaping exception would be harmful; Release
		/// swallows them.
		/// </summary>
		~_ITPCtrlEvents_EventProvider() {
			Cleanup();
		}

		private void Cleanup() {
			// The lock stops two concurrent Cleanup calls from unadvising the same cookies.
			lock (this) {
				EventProviderCleanup.Release(m_ConnectionPoint, m_aEventSinkHelpers, sinkHelper => ((_ITPCtrlEvents_SinkHelper)sinkHelper).m_dwCookie);
				// Cleared so a later Cleanup passes null and Release returns at once.
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class _IDataSourceManagerCtrlEvents_EventProvider {
		~_IDataSourceManagerCtrlEvents_EventProvider() {
			Cleanup();
		}

		private void Cleanup() {
			lock (this) {
				// Only the cast differs from class to class. A helper of any other type would
				// throw InvalidCastException, which Release discards.
				EventProviderCleanup.Release(m_ConnectionPoint, m_aEventSinkHelpers, sinkHelper => ((_IDataSourceManagerCtrlEvents_SinkHelper)sinkHelper).m_dwCookie);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class _ISliderContainerEvents_EventProvider {
		~_ISliderContainerEvents_EventProvider() {
			Cleanup();
		}

		private void Cleanup() {
			lock (this) {
				EventProviderCleanup.Release(m_ConnectionPoint, m_aEventSinkHelpers, sinkHelper => ((_ISliderContainerEvents_SinkHelper)sinkHelper).m_dwCookie);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class _ISliderATLEvents_EventProvider {
		~_ISliderATLEvents_EventProvider() {
			Cleanup();
		}

		private void Cleanup() {
			lock (this) {
				EventProviderCleanup.Release(m_ConnectionPoint, m_aEventSinkHelpers, sinkHelper => ((_ISliderATLEvents_SinkHelper)sinkHelper).m_dwCookie);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class _ISVSpreadSheetCtlEvents_EventProvider {
		~_ISVSpreadSheetCtlEvents_EventProvider() {
			Cleanup();
		}

		private void Cleanup() {
			lock (this) {
				EventProviderCleanup.Release(m_ConnectionPoint, m_aEventSinkHelpers, sinkHelper => ((_ISVSpreadSheetCtlEvents_SinkHelper)sinkHelper).m_dwCookie);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class _ISVEmbeddedBrowserCtlEvents_EventProvider {
		~_ISVEmbeddedBrowserCtlEvents_EventProvider() {
			Cleanup();
		}

		private void Cleanup() {
			lock (this) {
				EventProviderCleanup.Release(m_ConnectionPoint, m_aEventSinkHelpers, sinkHelper => ((_ISVEmbeddedBrowserCtlEvents_SinkHelper)sinkHelper).m_dwCookie);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}
}
