/*
 * Two COM event sink classes, each implementing one event interface method by calling a stored
 * parameterless delegate, and doing nothing when no delegate is set.
 */
namespace Oracle.SmartView.Interop.SVRC
{
	using System.Runtime.InteropServices;

	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _ISVConnOfficeEvents7_SinkHelper :
		_ISVConnOfficeEvents7 // com event interface
	{
		public void CreateContextMenus() // com event interface method
		{
			// The null check lets the event arrive safely before a handler is assigned.
			if(m_CreateContextMenusDelegate != null)
				m_CreateContextMenusDelegate();
		}

		internal _ISVConnOfficeEvents7_SinkHelper()
		{
			m_dwCookie = 0;
			m_CreateContextMenusDelegate = null;
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _ISVConnOfficeEvents8_SinkHelper :
		_ISVConnOfficeEvents8 // com event interface
	{
		public void Disconnect() // com event interface method
		{
			if(m_DisconnectDelegate != null)
				m_DisconnectDelegate();
		}

		internal _ISVConnOfficeEvents8_SinkHelper()
		{
			// Starts with a zero cookie and no handler, so events are ignored until a delegate is
			// stored.
			m_dwCookie = 0;
			m_DisconnectDelegate = null;
		}
	}
}
