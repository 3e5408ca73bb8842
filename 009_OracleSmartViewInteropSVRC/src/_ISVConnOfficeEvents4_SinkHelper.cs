/*
 * Receives the paste and copy notifications of _ISVConnOfficeEvents4 and forwards each one to its
 * own stored delegate. A notification with no delegate set is ignored.
 */
using System.Runtime.InteropServices;

namespace Oracle.SmartView.Interop.SVRC
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _ISVConnOfficeEvents4_SinkHelper : _ISVConnOfficeEvents4
	{
		internal _ISVConnOfficeEvents4_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_PasteOperationDelegate = null;
			this.m_CopyOperationDelegate = null;
		}

		public void PasteOperation()
		{
			// Checking for null lets a notification arrive before any handler is attached without
			// throwing.
			if (m_PasteOperationDelegate != null)
			{
				m_PasteOperationDelegate();
				return;
			}
		}

		public void CopyOperation()
		{
			if (m_CopyOperationDelegate != null)
			{
				m_CopyOperationDelegate();
				return;
			}
		}
	}
}
