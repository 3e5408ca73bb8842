/*
 * Forwards the AfterSaveAdhocAsForm notification of _ISVConnOfficeEvents5 to the stored delegate,
 * passing the source, grid and name arguments through unchanged. When no delegate is set, the
 * notification is ignored.
 */
using System.Runtime.InteropServices;

namespace Oracle.SmartView.Interop.SVRC
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _ISVConnOfficeEvents5_SinkHelper : _ISVConnOfficeEvents5
	{
		internal _ISVConnOfficeEvents5_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_AfterSaveAdhocAsFormDelegate = null;
		}

		public void AfterSaveAdhocAsForm(object source, SVGrid grid, string name)
		{
			if (m_AfterSaveAdhocAsFormDelegate != null)
			{
				m_AfterSaveAdhocAsFormDelegate(source, grid, name);
				return;
			}
		}
	}
}
